using System;
using System.Configuration;
using System.Net;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using Common.Windows;
using UpdateWindowState = Common.Enums.UpdateWindowState;

namespace FolderColorPicker.Common
{
    /// <summary>
    /// The update check and the state UpdatesWindow shows.
    /// </summary>
    public sealed class UpdateViewModel : ViewModelBase
    {
        private UpdateWindowState m_state;
        private double m_heightSmooth = 140;

        public ImageSource Icon { get; set; }

        public UpdateWindowState State
        {
            get { return m_state; }
            set
            {
                m_state = value;
                OnPropertyChanged("State");
            }
        }

        /// <summary>
        /// The window's height, animated by the window.
        /// </summary>
        public double HeightSmooth
        {
            get { return m_heightSmooth; }
            set
            {
                m_heightSmooth = value;
                OnPropertyChanged("HeightSmooth");
            }
        }

        /// <summary>
        /// Reads the latest version from the feed in the background. A user's check shows the
        /// window at once; the quiet one shows it only when an update is available.
        /// </summary>
        public void CheckForUpdates(bool userInitiated)
        {
            State = UpdateWindowState.Checking;
            HeightSmooth = 140;
            if (userInitiated)
                ShowWindow();

            var fileVersion = ((App)Application.Current).AppInfo.FileVersion;
            Task.Run(() => ReadLatestVersion() > new Version(fileVersion))
                .ContinueWith(task => OnChecked(task, userInitiated), TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void OnChecked(Task<bool> check, bool userInitiated)
        {
            State = check.IsFaulted ? UpdateWindowState.ErrorOccurred
                : check.Result ? UpdateWindowState.UpdateAvailable : UpdateWindowState.NoUpdates;
            // The error grid holds the download link as well.
            HeightSmooth = State == UpdateWindowState.ErrorOccurred ? 180 : 140;
            if (!userInitiated && State == UpdateWindowState.UpdateAvailable)
                ShowWindow();
        }

        private void ShowWindow()
        {
            var window = UpdatesWindow.Current;
            window.DataContext = this;
            window.Show();
            window.Activate();
        }

        /// <summary>
        /// The version the feed at UpdateFeedUrl holds; a relative address is read from the
        /// program's folder.
        /// </summary>
        private static Version ReadLatestVersion()
        {
            var feed = new Uri(new Uri(AppDomain.CurrentDomain.BaseDirectory), ConfigurationManager.AppSettings["UpdateFeedUrl"]);
            using (var client = new WebClient())
                return new Version(client.DownloadString(feed).Trim());
        }
    }
}
