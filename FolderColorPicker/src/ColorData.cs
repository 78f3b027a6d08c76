using System.Drawing;
using System.Xml.Serialization;

namespace FolderColorPicker
{
    /// <summary>
    /// A named colour of the library. The XML keeps the colour as its ARGB value.
    /// </summary>
    public sealed class ColorData
    {
        public string Name { get; set; }

        [XmlIgnore]
        public Color AssignedColor { get; set; }

        public int Argb
        {
            get { return AssignedColor.ToArgb(); }
            set { AssignedColor = Color.FromArgb(value); }
        }
    }
}
