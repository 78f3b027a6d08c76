// Stand-in for the settings class of the DevMate framework, a third-party licensing and update
// framework that is not available here. It only holds what the program sets at start.
namespace DevMateKit.DMFramework
{
    public static class DMFrameworkSettings
    {
        public static string CompanyName { get; set; }

        public static string ApplicationName { get; set; }

        public static string ApplicationBundleId { get; set; }

        public static string ApplicationVersion { get; set; }

        public static string Localization { get; set; }

        public static bool IsFirstRun { get; set; }

        public static bool IsBeta { get; set; }

        public static string PublicRSAKey { get; set; }
    }
}
