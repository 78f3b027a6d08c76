/*
 * Five states of the activation window, valued zero to four in order.
 */
namespace FolderColorPicker.Windows
{
    public enum ActivationWindowState
    {
        Default = 0,
        Processing,
        ValidationError,
        Error,
        Success,
    }
}
