using Common.WinInterop.Helpers;

namespace FolderColorPicker.Common
{
    public static class BrowserLauncher
    {
        /// <summary>
        /// Opens the page in the default browser; false when it could not be started.
        /// </summary>
        public static bool LaunchUrl(string url)
        {
            return ProcessHelper.SafeStartBrowserLink(url);
        }
    }
}
