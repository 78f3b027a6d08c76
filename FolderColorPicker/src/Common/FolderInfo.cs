using System.Drawing;

namespace FolderColorPicker.Common
{
    /// <summary>
    /// A folder, the colour it is given and the icon made in that colour.
    /// </summary>
    public sealed class FolderInfo
    {
        public string Path { get; set; }

        public Color Color { get; set; }

        public Icon Icon { get; set; }
    }
}
