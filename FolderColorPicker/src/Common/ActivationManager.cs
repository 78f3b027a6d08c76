using System;
using System.Threading.Tasks;
using FolderColorPicker.Windows;
using Licensing;

namespace FolderColorPicker.Common
{
    /// <summary>
    /// The licence and the trial's uses left, as MainWindow and ActivationWindow show them.
    /// </summary>
    public sealed class ActivationManager : ViewModelBase
    {
        /// <summary>
        /// This is the number of trial failures allowed before no uses remain.
        /// </summary>
        private const int MaxTrialFailures = 2;

        private int m_trialLeftCount = MaxTrialFailures - TrialState.Current.GetTotalFailures();
        private ViewLayout m_licenseType;
        private ActivationWindowState m_state;
        private string m_subscriptionMessage;

        /// <summary>
        /// The key typed into ActivationWindow.
        /// </summary>
        public string LicenseKey { get; set; }

        public ActivationWindowState State
        {
            get { return m_state; }
            private set
            {
                m_state = value;
                OnPropertyChanged("State");
            }
        }

        /// <summary>
        /// Stack and Wrap are the paid kinds; Grid, the default, is no licence.
        /// </summary>
        public ViewLayout LicenseType
        {
            get { return m_licenseType; }
            private set
            {
                m_licenseType = value;
                OnPropertyChanged("LicenseType");
            }
        }

        public int TrialLeftCount
        {
            get { return m_trialLeftCount; }
            set
            {
                m_trialLeftCount = value;
                OnPropertyChanged("TrialLeftCount");
                UpdateSubscriptionMessage(false);
            }
        }

        /// <summary>
        /// The licence or trial notice MainWindow shows.
        /// </summary>
        public string SubscriptionMessage
        {
            get { return m_subscriptionMessage; }
            private set
            {
                m_subscriptionMessage = value;
                OnPropertyChanged("SubscriptionMessage");
            }
        }

        /// <summary>
        /// Sends the typed key, or at start the key stored after an earlier success, to the
        /// licence server. A user's activation waits for the server in the background.
        /// </summary>
        public async void TryToActivateCommandAction(bool userInitiated)
        {
            var key = userInitiated ? LicenseKey : TrialState.Current.LicenseKey;
            if (string.IsNullOrWhiteSpace(key))
            {
                if (userInitiated)
                    State = ActivationWindowState.ValidationError;
                return;
            }

            State = ActivationWindowState.Processing;
            var licenseKind = userInitiated ? await Task.Run(() => LicenseServer.Activate(key)) : LicenseServer.Activate(key);
            if (licenseKind == null)
            {
                State = ActivationWindowState.Error;
                return;
            }

            LicenseType = (ViewLayout)Enum.Parse(typeof(ViewLayout), licenseKind);
            TrialState.Current.LicenseKey = key;
            UpdateSettings();
            State = ActivationWindowState.Success;
            UpdateSubscriptionMessage(true);
        }

        public bool ActivatedSubscribedVersion()
        {
            return LicenseType == ViewLayout.Stack || LicenseType == ViewLayout.Wrap;
        }

        /// <summary>
        /// Thanks the user right after an activation; otherwise tells the licence or the trial's
        /// uses left.
        /// </summary>
        public void UpdateSubscriptionMessage(bool justActivated)
        {
            if (ActivatedSubscribedVersion())
                SubscriptionMessage = justActivated ? "Thank you! Your licence is active." : "Licensed version";
            else
                SubscriptionMessage = TrialLeftCount > 0
                    ? "Trial version: " + TrialLeftCount + " uses left"
                    : "Your trial has ended. Register to colour more folders.";
        }

        public void UpdateSettings()
        {
            TrialState.Current.Save();
        }

        /// <summary>
        /// Counts one use of the trial.
        /// </summary>
        public void InitiateVerification()
        {
            new TrialGuard().RefreshInstallToken();
        }

        public void RegisterExecuted()
        {
            if (State != ActivationWindowState.Success)
                State = ActivationWindowState.Default;
            new ActivationWindow { DataContext = this }.ShowDialog();
        }
    }
}
