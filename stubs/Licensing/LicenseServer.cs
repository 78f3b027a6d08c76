// Stand-in for the licence server, which cannot be reached here: it refuses every activation.
using Common.Core.Logging;

namespace Licensing
{
    public static class LicenseServer
    {
        /// <summary>
        /// The kind of licence the key activates, or null when the activation is refused.
        /// </summary>
        public static string Activate(string licenseKey)
        {
            Logger.Log("Licence server stand-in: activation refused.");
            return null;
        }
    }
}
