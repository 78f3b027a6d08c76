using System.Diagnostics;
using System.Reflection;
using System.Windows;
using Analytics;
using FolderColorPicker.Common;
using FolderColorPicker.Windows;

namespace FolderColorPicker
{
    public partial class App : Application
    {
        /// <summary>
        /// The executable's version information.
        /// </summary>
        public FileVersionInfo AppInfo { get; private set; }

        public GoogleTracker GoogleTracker { get; private set; }

        /// <summary>
        /// The arguments are the folders to colour, as Explorer's context menu passes them.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            AppInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            GoogleTracker = new GoogleTracker();

            // Refresh writes Settings.dat, whose absence the trial check takes as expiry, so it
            // runs first.
            MainViewModel.Current.Refresh();
            new TrialGuard().ValidateLicense();

            MainWindow = new MainWindow(e.Args);
            MainWindow.Show();
        }
    }
}
