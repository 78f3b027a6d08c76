/*
 * Declares interop enums for upgrade popups, license kinds, update-window steps and update
 * progress.
 */
namespace App.Interop
{
    public enum AutoupgradePopupKind
        { FromSubscription, FromLifetime, UpdateAppAlreadyUl, UpdateApp }
    public enum LicenseKind
        { Subscription = 1, Lifetime }
    /// <summary>
    /// Numbering starts at 1, so Verifying is 6.
    /// </summary>
    public enum UpdateWindowStep
        { NoUpdates = 1, UpdateAvailable, UpdateAvailableUl, UpdateAvailableUlAlreadyUl, Downloading, Verifying }
    public enum UpdateStage
        { Idle, Started, Finished, Failed }
}
