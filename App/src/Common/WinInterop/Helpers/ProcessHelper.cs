using System;
using System.Diagnostics;

namespace Common.WinInterop.Helpers
{
    public static class ProcessHelper
    {
        /// <summary>
        /// Opens the link in the default browser; false when it could not be started.
        /// </summary>
        public static bool SafeStartBrowserLink(string link)
        {
            try
            {
                Process.Start(new ProcessStartInfo(link) { UseShellExecute = true });
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
