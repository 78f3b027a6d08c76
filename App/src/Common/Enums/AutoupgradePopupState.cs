/*
 * Four autoupgrade popup states, in the same order as the interop AutoupgradePopupKind values.
 */
namespace Common.Enums
{
    public enum AutoupgradePopupState
    {
        FromSubscription,
        FromLifetime,
        UpdateAppAlreadyUl,
        UpdateApp
    }
}
