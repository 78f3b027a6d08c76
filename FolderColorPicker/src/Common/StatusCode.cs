/*
 * Three outcome states, success, still pending or failed, valued zero to two.
 */
namespace FolderColorPicker.Common
{
    public enum StatusCode
    {
        Ok = 0,
        Pending = 1,
        Failed = 2,
    }
}
