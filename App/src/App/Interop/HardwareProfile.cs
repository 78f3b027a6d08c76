using System;
using System.Collections.Generic;
using System.Globalization;
using System.Management;
using Microsoft.Win32;

namespace App.Interop
{
    public sealed class HardwareProfile
    {
        private static HardwareProfile _instance;

        private String _language;
        private String _platform;
        private String _cpuCount;
        private String _cpuSpeed;
        private String _cpuType;
        private String _ramSize;
        private String _videoCard;
        private String _videoMemorySize;
        private String _osVersion;
        private String _systemVirtualization;
        private List<String> _installedPrograms;

        private HardwareProfile()
        {
            // Any failure here leaves this and all later fields null, while fields set before it
            // keep their values.
            try
            {
                Platform = PlatformInfo.ProductType.ToString();
                OsVersion = PlatformInfo.Edition;

                SystemVirtualization = PlatformInfo.Hypervisor.ToString();

                CpuCount = System.Environment.ProcessorCount.ToString();
                // Bytes to megabytes, rounded up: 8589934592 bytes gives "8192 Mb".
                double ram = PlatformInfo.GetTotalPhysicalMemory() / 1024.0 / 1024;
                RamSize = Math.Ceiling(ram) + " Mb";
                Language = CultureInfo.CurrentUICulture.Name;

                RegistryKey processorKey = null;
                // A separate try so that a registry failure still lets the video card query run;
                // the key is closed on both paths.
                try
                {
                    processorKey = Registry.LocalMachine.OpenSubKey("HARDWARE\\DESCRIPTION\\System\\CentralProcessor\\0");

                    if (processorKey != null)
                    {
                        CpuSpeed = processorKey.GetValue("~MHz") + " MHz";
                        // If this value is missing, the exception leaves CpuType null while
                        // CpuSpeed stays set.
                        CpuType = processorKey.GetValue("ProcessorNameString").ToString();
                        processorKey.Close();
                    }
                }
                catch
                {
                    if (processorKey != null)
                        processorKey.Close();
                }

                var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_VideoController");
                foreach (ManagementBaseObject mo in searcher.Get())
                {
                    VideoCard = mo["Caption"].ToString();

                    // AdapterRAM in bytes: 268435456 gives "256 Mb".
                    var vram = Convert.ToUInt32(mo["AdapterRAM"])/1024.0/1024;
                    VideoMemorySize = Math.Ceiling(vram) + " Mb";

                    // Keep scanning adapters until one reports nonzero memory; each pass
                    // overwrites both fields, so if none does, the last adapter's values remain.
                    if (vram > 0)
                        break;
                }
            }
            catch
            {
                
            }

            // Set outside the try, so the list always exists.
            InstalledPrograms = new List<string>();
        }

        public static HardwareProfile Instance
        {
            // The snapshot is taken on first access; every later read returns those same values.
            get { return _instance ?? (_instance = new HardwareProfile()); }
        }

        public String Language
        {
            get { return _language; }
            set { _language = value; }
        }

        public String Platform
        {
            get { return _platform; }
            set { _platform = value; }
        }

        public String CpuCount
        {
            get { return _cpuCount; }
            set { _cpuCount = value; }
        }

        public String CpuSpeed
        {
            get { return _cpuSpeed; }
            set { _cpuSpeed = value; }
        }

        public String CpuType
        {
            get { return _cpuType; }
            set { _cpuType = value; }
        }

        public String RamSize
        {
            get { return _ramSize; }
            set { _ramSize = value; }
        }

        public String VideoCard
        {
            get { return _videoCard; }
            set { _videoCard = value; }
        }

        public String VideoMemorySize
        {
            get { return _videoMemorySize; }
            set { _videoMemorySize = value; }
        }

        public String OsVersion
        {
            get { return _osVersion; }
            set { _osVersion = value; }
        }

        public String SystemVirtualization
        {
            get { return _systemVirtualization; }
            set { _systemVirtualization = value; }
        }

        public List<String> InstalledPrograms
        {
            get { return _installedPrograms; }
            set { _installedPrograms = value; }
        }
    }
}
