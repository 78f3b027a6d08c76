using System;
using System.Management;
using Microsoft.VisualBasic.Devices;

namespace App.Interop
{
    /// <summary>
    /// Facts about the running system, read through the framework.
    /// </summary>
    public static class PlatformInfo
    {
        public static PlatformID ProductType
        {
            get { return Environment.OSVersion.Platform; }
        }

        public static string Edition
        {
            get { return Environment.OSVersion.VersionString; }
        }

        /// <summary>
        /// False where the system cannot be asked, as on a framework without WMI.
        /// </summary>
        public static bool Hypervisor
        {
            get
            {
                try
                {
                    var searcher = new ManagementObjectSearcher("SELECT HypervisorPresent FROM Win32_ComputerSystem");
                    foreach (ManagementBaseObject mo in searcher.Get())
                        return Convert.ToBoolean(mo["HypervisorPresent"]);
                }
                catch
                {
                }

                return false;
            }
        }

        /// <summary>
        /// Total physical memory in bytes.
        /// </summary>
        public static ulong GetTotalPhysicalMemory()
        {
            return new ComputerInfo().TotalPhysicalMemory;
        }
    }
}
