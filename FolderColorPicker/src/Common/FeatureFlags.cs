using System.Configuration;

namespace FolderColorPicker.Common
{
    public static class FeatureFlags
    {
        /// <summary>
        /// True when App.config's appSettings hold "true" for the name.
        /// </summary>
        public static bool IsActionAvailable(string name)
        {
            bool available;
            return bool.TryParse(ConfigurationManager.AppSettings[name], out available) && available;
        }
    }
}
