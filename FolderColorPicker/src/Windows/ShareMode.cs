namespace FolderColorPicker.Windows
{
    /// <summary>
    /// Where ShareWindow offers to share; the name forms the feature flag "Tweet_Tweet".
    /// </summary>
    public enum ShareMode
    {
        Tweet
    }
}
