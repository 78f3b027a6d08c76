using System;
using System.Diagnostics;
using System.Windows;
using Analytics;
using FolderColorPicker.Common;

namespace FolderColorPicker.Windows
{
    public sealed partial class ShareWindow
    {
        private readonly ShareMode m_mode;
        private readonly FileVersionInfo m_appInfo;
        private readonly GoogleTracker m_tracker;

        public ShareWindow(ShareMode mode, FileVersionInfo appInfo, GoogleTracker tracker)
        {
            m_mode = mode;
            m_appInfo = appInfo;
            m_tracker = tracker;
            InitializeComponent();
        }

        /// <summary>
        /// Opens a tweet naming the product and its version, tracks the share and closes.
        /// </summary>
        private void OnTweetClick(object sender, RoutedEventArgs e)
        {
            var text = "My folders have their colours, thanks to " + AppInfo.ProductName + " " + m_appInfo.FileVersion;
            BrowserLauncher.LaunchUrl("https://twitter.com/intent/tweet?text=" + Uri.EscapeDataString(text));
            m_tracker.TrackEvent("Share", m_mode.ToString(), m_appInfo.FileVersion);
            Close();
        }

        private void OnCloseClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
