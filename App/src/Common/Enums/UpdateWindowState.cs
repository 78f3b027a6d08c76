/*
 * Update window states numbered from zero, with Checking and ErrorOccurred beyond those in
 * UpdateWindowStep.
 */
namespace Common.Enums
{
    public enum UpdateWindowState
    {
        Checking,
        NoUpdates,
        UpdateAvailable,
        UpdateAvailableUl,
        UpdateAvailableUlAlreadyUl,
        Downloading,
        Verifying,
        ErrorOccurred,
    }
}
