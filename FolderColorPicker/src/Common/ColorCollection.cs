using System.Collections.ObjectModel;

namespace FolderColorPicker.Common
{
    /// <summary>
    /// The colour library; the panels follow its changes.
    /// </summary>
    public sealed class ColorCollection : ObservableCollection<ColorData>
    {
    }
}
