/*
 * Runs a batch of folder colour, restore or permission outcomes that FolderColorService reports
 * through events. It counts them until every folder has reported, then, on the UI dispatcher,
 * shows either a share window with a delayed shutdown or an access-denied dialog. The single
 * instance behind Current subscribes to those events in its private constructor, and
 * ProcessFolders resets the counters before asking the service for work. When programStarted is
 * set, the main window is hidden and the application shuts down once the batch ends. It also keeps
 * preview bitmaps rebuilt when custom colours change, and a menu command for activation, updates,
 * help links and quit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Threading;
using Common.Core.Logging;
using FolderColorPicker.Enums;
using FolderColorPicker.Windows;
using Common.UI.Commands;
using DMFrameworkSettings = DevMateKit.DMFramework.DMFrameworkSettings;

namespace FolderColorPicker.Common
{
    public sealed class MainViewModel : ViewModelBase
    {
        /// <summary>
        /// Used as TrialLeftCount = MaxTrialFailures minus recorded failures, so one recorded
        /// failure leaves 1.
        /// </summary>
        private const int MaxTrialFailures = 2;

        private static MainViewModel m_instance;
        private readonly RelayCommand<BurgerParameter> m_burgerCommand;
        private readonly UpdateViewModel m_updateVm;
        private readonly ActivationManager m_activationVm;

        /// <summary>
        /// The first read builds the instance, and its constructor attaches the service event
        /// handlers, so no batch results are handled until Current has been read once.
        /// </summary>
        public static MainViewModel Current => m_instance ?? (m_instance = new MainViewModel());

        public RelayCommand<BurgerParameter> BurgerCommand => m_burgerCommand;
        public UpdateViewModel UpdateVm => m_updateVm;
        public ActivationManager Activation => m_activationVm;

        private Bitmap m_folderPreviewBitmap;

        public Bitmap FolderPreviewBitmap
        {
            get { return m_folderPreviewBitmap; }
            set
            {
                // A null assignment is ignored: the old bitmap stays and no change is raised,
                // which SetupColorsPreview relies on when it disposes the replaced values.
                if (value == null)
                    return;
                m_folderPreviewBitmap = value;
                OnPropertyChanged("FolderPreviewBitmap");
            }
        }

        private Bitmap m_colorsLibraryPreviewBitmap;

        public Bitmap ColorsLibraryPreviewBitmap
        {
            get { return m_colorsLibraryPreviewBitmap; }
            set
            {
                if (value == null)
                    return;
                m_colorsLibraryPreviewBitmap = value;
                OnPropertyChanged("ColorsLibraryPreviewBitmap");
            }
        }

        public void Refresh()
        {
            // The launch count is raised before the framework settings are filled, and those
            // settings derive IsFirstRun from that same count.
            var IsTrialAfter = TrialState.Current.UpdateTotalLaunches(TrialState.Current.GetTotalLaunches() + 1);
            var isForceRestart = TrialState.Current.IsFirstRun();

            InitializeDevMateFramework();
            UpdateVm.CheckForUpdates(false);
        }

        private void OnProcessingFinished()
        {
            // One-shot timer, since AutoReset is false, so Elapsed fires once after 1200 ms on a
            // pool thread; that is why shutdown from it goes through the Dispatcher.
            var delayTimer = new Timer() { Interval = 1200, AutoReset = false };
            var timerElapsed = false;

            if (m_programStarted)
                Application.Current.MainWindow?.Hide();
            else
                Application.Current.MainWindow?.Show();

            // ShareMode.Tweet.ToString() gives "Tweet", so the flag checked is "Tweet_Tweet", and
            // a main window must also exist.
            var shareEnabled = FeatureFlags.IsActionAvailable(ShareMode.Tweet.ToString() + "_Tweet") &&
                               Application.Current.MainWindow != null;

            if (shareEnabled)
            {
                m_shareWindow =
                    new ShareWindow(ShareMode.Tweet, ((App)Application.Current).AppInfo,
                        ((App)Application.Current).GoogleTracker);
                // If the window closes before the timer fires, this handler stops logging and
                // disposes the timer itself; with programStarted set, closing the window is what
                // shuts the application down.
                m_shareWindow.Closed += delegate
                {
                    if (!timerElapsed)
                    {
                        Housekeeping.StopLogging();
                        delayTimer.Stop();
                        delayTimer.Dispose();
                    }
                    if (m_programStarted)
                    {
                        Application.Current.Dispatcher?.Invoke(DispatcherPriority.Normal, new Action(() => { Application.Current.Shutdown(); }));
                    }
                };

                m_shareWindow.Show();
            }

            delayTimer.Elapsed += (sender, args) =>
            {
                Housekeeping.StopLogging();
                timerElapsed = true;
                delayTimer.Stop();
                delayTimer.Dispose();
                // Shutdown happens here only when no share window was shown, because otherwise
                // that window's Closed handler owns it.
                if (m_programStarted && !shareEnabled)
                {
                    Application.Current.Dispatcher?.Invoke(DispatcherPriority.Normal, new Action(() => { Application.Current.Shutdown(); }));
                }
            };

            delayTimer.Start();
        }

        private static void InitializeDevMateFramework()
        {
            DMFrameworkSettings.CompanyName = "Dratedex";
            DMFrameworkSettings.ApplicationName = "Folder Colorizer 2";
            DMFrameworkSettings.ApplicationBundleId = "<DEVMATE_BUNDLE_ID>";
            // The version is read from the running App's file version, so App.AppInfo must be set
            // before Refresh runs.
            DMFrameworkSettings.ApplicationVersion = ((App)Application.Current).AppInfo.FileVersion;
            DMFrameworkSettings.Localization = "en";
            DMFrameworkSettings.IsFirstRun = TrialState.Current.GetTotalLaunches().Equals(0);
            DMFrameworkSettings.IsBeta = false;

            DMFrameworkSettings.PublicRSAKey =
                "-----BEGIN PUBLIC KEY-----\n<DEVMATE_PUBLIC_RSA_KEY>\n-----END PUBLIC KEY-----";
        }

        private void ShowAccessDenied()
        {
            if (m_programStarted)
                Application.Current.MainWindow?.Hide();
            else
                Application.Current.MainWindow?.Show();

            var accessDeniedWindow = new AccessDeniedWindow();
            // ShowDialog blocks until the dialog closes, and only then may the application shut
            // down.
            accessDeniedWindow.ShowDialog();

            if (m_programStarted)
                Application.Current.Shutdown();
        }

        private void OnCheckForUpdates()
        {
            UpdateVm.CheckForUpdates(true);
        }

        private MainViewModel()
        {
            // The predicate always returns true, so the menu command is never disabled.
            m_burgerCommand = new RelayCommand<BurgerParameter>(HandleBurgerCommand, o => true);

            FolderColorService.FolderColorized += OnColored;
            FolderColorService.FolderRestored += OnRestored;
            FolderColorService.PermissionError += OnPermissionError;
            FolderColorService.CustomColorsChanged += SetupColorsPreview;

            m_activationVm = new ActivationManager();
            Activation.TryToActivateCommandAction(false);

            m_updateVm = new UpdateViewModel
            {
                Icon =
                    new System.Windows.Media.Imaging.BitmapImage(
                        new Uri(@"pack://application:,,,/Images/icon_256.png", UriKind.RelativeOrAbsolute))
            };
        }

        private ShareWindow m_shareWindow;
        private int m_foldersCount;
        private int m_foldersDone;
        private bool m_programStarted;

        /// <summary>
        /// A null or empty list returns at once and leaves the previous batch's counters and share
        /// window untouched.
        /// </summary>
        public void ProcessFolders(IList<string> folders, bool programStarted)
        {
            if (folders == null || !folders.Any())
                return;

            // Closes any prompt left from an earlier batch. The shell flag is cleared first, as its
            // Closed handler reads it, so that handler cannot shut down the new run.
            m_programStarted = false;
            m_shareWindow?.Close();

            // Each Colorized, Restored or PermissionError event adds one to m_foldersDone, so
            // these values must be reset before any folder is sent.
            m_foldersCount = folders.Count;
            m_foldersDone = 0;
            m_programStarted = programStarted;

            // Results arrive only through the event handlers; this loop does not wait for them.
            foreach (var f in folders)
                FolderColorService.ApplyColorToFolder(f);
        }

        private void OnColored(string folderName)
        {
            Logger.Log("Colored: " + folderName);
            m_foldersDone++;

            // For any license type other than Stack or Wrap, each finished folder starts
            // verification and refreshes the trial count shown.
            if (Activation.LicenseType != ViewLayout.Stack &&
                Activation.LicenseType != ViewLayout.Wrap)
            {
                Activation.InitiateVerification();
                Activation.TrialLeftCount = MaxTrialFailures - TrialState.Current.GetTotalFailures();
            }

            // Only the event that brings the done count up to the total finishes the batch; with 3
            // folders, the first two events return here and the third invokes
            // OnProcessingFinished.
            if (m_foldersDone < m_foldersCount)
                return;

            Application.Current.Dispatcher?.Invoke(DispatcherPriority.Normal, new Action(OnProcessingFinished));
        }

        private void OnRestored(string folderName)
        {
            Logger.Log("Restored: " + folderName);
            m_foldersDone++;

            if (Activation.LicenseType != ViewLayout.Stack && Activation.LicenseType != ViewLayout.Wrap)
            {
                Activation.InitiateVerification();
                Activation.TrialLeftCount = MaxTrialFailures - TrialState.Current.GetTotalFailures();
            }

            if (m_foldersDone < m_foldersCount)
                return;

            Application.Current.Dispatcher?.Invoke(DispatcherPriority.Normal, new Action(OnProcessingFinished));
        }

        /// <summary>
        /// Permission errors count toward the batch as well, but if this is the last event of a
        /// batch, the access-denied path runs in place of the share path.
        /// </summary>
        private void OnPermissionError(string folderName)
        {
            Logger.Log("Permission error: " + folderName);
            m_foldersDone++;

            if (m_foldersDone < m_foldersCount)
                return;

            Application.Current.Dispatcher?.Invoke(DispatcherPriority.Normal, new Action(ShowAccessDenied));
        }

        private void SetupColorsPreview(FolderInfo folderInfo)
        {
            // A null icon leaves both previews unchanged.
            var libIcon = FolderColorService.GenerateIcon(folderInfo);
            if (libIcon == null)
                return;

            var bitmap = libIcon.Icon.ToBitmap();
            // The icon is disposed once its bitmap copy exists.
            libIcon.Icon.Dispose();
            var previousLibraryBitmap = ColorsLibraryPreviewBitmap;
            var previousFolderBitmap = FolderPreviewBitmap;
            // A 64-pixel-wide bitmap is used as-is for both properties; wider ones get a resized
            // 64×64 copy for the library preview. With a 64-wide bitmap, both properties later
            // hold the same object, hence the check below that disposes it only once.
            ColorsLibraryPreviewBitmap = bitmap.Width == 64 ? bitmap : ImageHelper.ResizeTo(bitmap, 64, 64);
            FolderPreviewBitmap = bitmap;
            // The controls keep their own clones, so the replaced bitmaps are released here.
            previousLibraryBitmap?.Dispose();
            if (previousFolderBitmap != previousLibraryBitmap)
                previousFolderBitmap?.Dispose();
        }

        public void HandleBurgerCommand(BurgerParameter param)
        {
            switch (param)
            {
                case BurgerParameter.Register:
                    Activation.RegisterExecuted();
                    break;
                case BurgerParameter.CheckUpdates:
                    // A check started from the menu passes true, where Refresh passes false.
                    Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Normal, new Action(OnCheckForUpdates));
                    break;
                case BurgerParameter.Faq:
                    BrowserLauncher.LaunchUrl(@"https://dratedex.com/faq/foldercolorizer2/");
                    break;
                case BurgerParameter.Support:
                    BrowserLauncher.LaunchUrl(@"https://dratedex.com/support");
                    break;
                case BurgerParameter.Privacy:
                    BrowserLauncher.LaunchUrl(@"https://dratedex.com/privacy-policy");
                    break;
                case BurgerParameter.Quit:
                    // When a dispatcher exists, its InvokeShutdown is used; Application.Shutdown
                    // is only the path taken without one.
                    if (Application.Current.Dispatcher != null)
                    {
                        Application.Current.Dispatcher.InvokeShutdown();
                        break;
                    }

                    Application.Current.Shutdown();
                    break;
            }
        }
    }
}
