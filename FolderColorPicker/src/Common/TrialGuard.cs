/*
 * Tracks an application trial through a usage count, a hashed id in the current user's registry,
 * and a hashed token file under the shared app-data folder. RecordInstallation creates the id and
 * the token once, on a first run, and RefreshInstallToken raises the count and rewrites both to
 * match it. ValidateLicense returns early for an active subscription. Otherwise it ends the trial
 * if the settings file is missing, if the id or token is absent, if the count is above one, or if
 * either hash fails against the install key and count.
 */
using System;
using System.IO;
using Common.WinInterop.Helpers;
using Microsoft.Win32;

namespace FolderColorPicker.Common
{
	public sealed class TrialGuard
	{
		/// <summary>
		/// Public and writable; TokenFilePath reads it on every access, so changing it also moves
		/// the token file.
		/// </summary>
		public static string CommonAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
			
		private static string TokenFilePath => Path.Combine(CommonAppDataPath, "Dratedex\\Folder Colorizer 2\\UpdateToken.dat");

		/// <summary>
		/// Writes the id only when none exists and the token file only when it is missing, so a
		/// repeat call keeps the first values. A null install key adds nothing to the hashed text:
		/// with no key and a count of 0, the id is the hash of "0".
		/// </summary>
		internal void RecordInstallation()
		{
				try
				{
					var str2 = RegistryHelper.SafeGetValue(RegistryHelper.SafeOpenSubKey(Registry.LocalMachine, "SOFTWARE\\Dratedex\\FC2"), "InstallKey", null);
					var str3 = str2?.ToString();
					var key = RegistryHelper.SafeOpenSubKey(Registry.CurrentUser, "SOFTWARE\\Folder Colorizer 2", true);
					if (key != null && RegistryHelper.SafeGetValue(RegistryHelper.SafeOpenSubKey(Registry.CurrentUser, "SOFTWARE\\Folder Colorizer 2"), "InstallId", null) == null)
					{
						RegistryHelper.SafeSetValue(key, "InstallId", TokenHasher.Hash(str3 + TrialState.Current.GetUsageCount()));
					}
					var tokenFilePath = TokenFilePath;
					if (File.Exists(tokenFilePath))
					{
						return;
					}
					using (var streamWriter = new StreamWriter(tokenFilePath, false))
					{
						streamWriter.Write(TokenHasher.Hash(TrialState.Current.GetUsageCount() + TokenSeed.Derive(str3)));
					}
				}
				catch (Exception)
				{
					ErrorLogger.Current.Log();
				}
			}

		/// <summary>
		/// Overwrites the token file (append is false) and the id on every call, so both keep pace
		/// with the raised count that ValidateLicense later checks them against.
		/// </summary>
		public void RefreshInstallToken()
		{
			try
			{
				var flag = TrialState.Current.SetUsageCount(TrialState.Current.GetUsageCount() + 1);
				var flag2 = TrialState.Current.Save();
				var str = RegistryHelper.SafeGetValue(RegistryHelper.SafeOpenSubKey(Registry.LocalMachine, "SOFTWARE\\Dratedex\\FC2"), "InstallKey", null);
				var str2 = str?.ToString();
				var key = RegistryHelper.SafeOpenSubKey(Registry.CurrentUser, "SOFTWARE\\Folder Colorizer 2", true);
				if (key != null)
				{
					RegistryHelper.SafeSetValue(key, "InstallId", TokenHasher.Hash(str2 + TrialState.Current.GetUsageCount()));
				}
				var tokenFilePath = TokenFilePath;
				using (var streamWriter = new StreamWriter(tokenFilePath, false))
				{
					streamWriter.Write(TokenHasher.Hash(TrialState.Current.GetUsageCount() + TokenSeed.Derive(str2)));
				}
			}
			catch (Exception)
			{
			}
		}

		public void ValidateLicense()
		{
			MainViewModel.Current.Activation.UpdateSubscriptionMessage(false);
			if (MainViewModel.Current.Activation.ActivatedSubscribedVersion())
			{
				return;
			}
			var num = TrialState.Current.GetUsageCount();
			var str = RegistryHelper.SafeGetValue(RegistryHelper.SafeOpenSubKey(Registry.CurrentUser, "SOFTWARE\\Folder Colorizer 2"), "InstallId", null)?.ToString();
			// Records the installation only on a true first run, with no id, zero usage and no
			// token.
			if (string.IsNullOrEmpty(str) && num == 0 && !File.Exists(TokenFilePath))
			{
				RecordInstallation();
			}
			var path = CommonAppDataPath + "\\Dratedex\\Folder Colorizer 2\\Settings.dat";
			if (!File.Exists(path))
			{
				SetProAndTrialStatus();
				return;
			}
			try
			{
				var str2 = RegistryHelper.SafeGetValue(RegistryHelper.SafeOpenSubKey(Registry.LocalMachine, "SOFTWARE\\Dratedex\\FC2"), "InstallKey", null)?.ToString();
				str = RegistryHelper.SafeGetValue(RegistryHelper.SafeOpenSubKey(Registry.CurrentUser, "SOFTWARE\\Folder Colorizer 2"), "InstallId", null)?.ToString();
				// A missing id or token, or a count above one, falls through to the else branch
				// and expires the trial.
				if (!string.IsNullOrEmpty(str) && File.Exists(TokenFilePath) && TrialState.Current.GetUsageCount() <= 1)
				{
					if (TokenHasher.Verify(str2 + TrialState.Current.GetUsageCount(), str))
					{
						// Checks the token against num, the count read before this block, while
						// the id check above uses the count read now.
						if (!TokenHasher.Verify(num + TokenSeed.Derive(str2), File.ReadAllText(TokenFilePath)))
						{
							SetProAndTrialStatus();
						}
					}
					else
					{
						SetProAndTrialStatus();
					}
				}
				else
				{
					var flag = TrialState.Current.SetUsageCount(2);
					var flag2 = TrialState.Current.Save();
					MainViewModel.Current.Activation.TrialLeftCount = Convert.ToInt32(TrialUsage.Expired);
					MainViewModel.Current.Activation.UpdateSettings();
				}
			}
			catch (Exception)
			{
				// Any failure while reading or verifying leaves the trial expired rather than
				// open.
				SetInitValues();
				MainViewModel.Current.Activation.UpdateSettings();
			}
		}

		/// <summary>
		/// Forces the count to 2 and the trials left to 0, then saves and refreshes settings;
		/// SetInitValues does the same except the refresh, which its caller does.
		/// </summary>
		private static void SetProAndTrialStatus()
		{
			var flag = TrialState.Current.SetUsageCount(2);
			MainViewModel.Current.Activation.TrialLeftCount = 0;
			var flag2 = TrialState.Current.Save();
			MainViewModel.Current.Activation.UpdateSettings();
		}

		private static void SetInitValues()
		{
			var flag = TrialState.Current.SetUsageCount(2);
			var flag2 = TrialState.Current.Save();
			MainViewModel.Current.Activation.TrialLeftCount = 0;
		}

		/// <summary>
		/// Only Expired is read here, as the zero trials-left value.
		/// </summary>
		public enum TrialUsage
		{
			Expired = 0,
			OneLeft = 1,
			TwoLeft = 2,
			ThreeLeft = 3,
			FourLeft = 4,
			FiveLeft = 5,
			SixLeft = 6,
			SevenLeft = 7
		}
	}
}
