using System.IO;
using FolderColorPicker.Common;
using FolderColorPicker.Windows;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    [Collection("AppData")]
    public class TrialTests
    {
        private const string UserKey = "SOFTWARE\\Folder Colorizer 2";
        private readonly string m_tokenFile;

        /// <summary>
        /// A fresh install: no InstallId, no token file, and Settings.dat written as the start's
        /// Refresh writes it before the trial check.
        /// </summary>
        public TrialTests()
        {
            TrialGuard.CommonAppDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            m_tokenFile = Path.Combine(TrialGuard.CommonAppDataPath, "Dratedex", "Folder Colorizer 2", "UpdateToken.dat");
            Registry.CurrentUser.DeleteSubKeyTree(UserKey, false);
            TrialState.Current.SetUsageCount(0);
            TrialState.Current.Save();
        }

        private static string InstallId => (string)Registry.CurrentUser.OpenSubKey(UserKey).GetValue("InstallId");

        [Fact]
        public void FirstRunRecordsTheInstallationOnce()
        {
            new TrialGuard().RecordInstallation();
            var token = File.ReadAllText(m_tokenFile);

            Assert.True(TokenHasher.Verify("0", InstallId));
            Assert.True(TokenHasher.Verify(0 + TokenSeed.Derive(null), token));

            TrialState.Current.SetUsageCount(1);
            new TrialGuard().RecordInstallation();

            Assert.Equal(token, File.ReadAllText(m_tokenFile));
            Assert.True(TokenHasher.Verify("0", InstallId));
        }

        [Fact]
        public void EachUseRaisesTheCountAndRewritesBothTokens()
        {
            new TrialGuard().RecordInstallation();
            new TrialGuard().RefreshInstallToken();

            Assert.Equal(1, TrialState.Load().GetUsageCount());
            Assert.True(TokenHasher.Verify("1", InstallId));
            Assert.True(TokenHasher.Verify(1 + TokenSeed.Derive(null), File.ReadAllText(m_tokenFile)));
            Assert.Equal(1, new ActivationManager().TrialLeftCount);
        }

        [Fact]
        public void TrialStateCountsSurviveANewLoadAndAMissingFileReadsAsZero()
        {
            TrialState.Current.SetUsageCount(1);
            TrialState.Current.UpdateTotalLaunches(3);

            var loaded = TrialState.Load();
            Assert.Equal(1, loaded.GetUsageCount());
            Assert.Equal(3, loaded.GetTotalLaunches());

            TrialGuard.CommonAppDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var missing = TrialState.Load();
            Assert.Equal(0, missing.GetUsageCount());
            Assert.Equal(0, missing.GetTotalLaunches());
        }

        [Fact]
        public void AnEmptyOrRefusedKeyLeavesTheProgramUnlicensed()
        {
            var activation = new ActivationManager();

            activation.TryToActivateCommandAction(true);
            Assert.Equal(ActivationWindowState.ValidationError, activation.State);

            TrialState.Current.LicenseKey = "ABCD-EFGH";
            activation.TryToActivateCommandAction(false);
            Assert.Equal(ActivationWindowState.Error, activation.State);
            Assert.False(activation.ActivatedSubscribedVersion());
            TrialState.Current.LicenseKey = null;
        }
    }
}
