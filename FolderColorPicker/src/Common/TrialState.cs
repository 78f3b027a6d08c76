using System;
using System.IO;
using App.Interop;

namespace FolderColorPicker.Common
{
    /// <summary>
    /// The trial's counts and the licence key of a successful activation, kept in Settings.dat
    /// beside the token file.
    /// </summary>
    public sealed class TrialState
    {
        private static TrialState m_current;

        /// <summary>
        /// Loaded from the file on first access; a missing or unreadable file gives zero counts.
        /// </summary>
        public static TrialState Current => m_current ?? (m_current = Load());

        public int UsageCount { get; set; }

        public int TotalLaunches { get; set; }

        public string LicenseKey { get; set; }

        internal static string FolderPath => Path.Combine(TrialGuard.CommonAppDataPath, "Dratedex", "Folder Colorizer 2");

        private static string FilePath => Path.Combine(FolderPath, "Settings.dat");

        internal static TrialState Load()
        {
            return XmlFileStorage.ReadXmlFile(FilePath, typeof(TrialState)) as TrialState ?? new TrialState();
        }

        public int GetUsageCount()
        {
            return UsageCount;
        }

        /// <summary>
        /// True when the count changed. Nothing is written until Save.
        /// </summary>
        public bool SetUsageCount(int count)
        {
            var changed = UsageCount != count;
            UsageCount = count;
            return changed;
        }

        /// <summary>
        /// Each use that RefreshInstallToken counts is one the trial allows no more.
        /// </summary>
        public int GetTotalFailures()
        {
            return UsageCount;
        }

        public int GetTotalLaunches()
        {
            return TotalLaunches;
        }

        /// <summary>
        /// Sets the launch total and saves it.
        /// </summary>
        public bool UpdateTotalLaunches(int count)
        {
            TotalLaunches = count;
            return Save();
        }

        public bool IsFirstRun()
        {
            return TotalLaunches <= 1;
        }

        /// <summary>
        /// Creates the folder when missing; false when the file could not be written.
        /// </summary>
        public bool Save()
        {
            try
            {
                Directory.CreateDirectory(FolderPath);
            }
            catch (Exception)
            {
                return false;
            }

            XmlFileStorage.WriteXmlFile(FilePath, this, typeof(TrialState));
            return File.Exists(FilePath);
        }
    }
}
