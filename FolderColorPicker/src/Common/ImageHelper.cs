using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace FolderColorPicker.Common
{
    public static class ImageHelper
    {
        /// <summary>
        /// A new bitmap of the given size holding the whole image.
        /// </summary>
        public static Bitmap ResizeTo(Bitmap bitmap, int width, int height)
        {
            var result = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            using (var graphics = Graphics.FromImage(result))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(bitmap, 0, 0, width, height);
            }

            return result;
        }
    }
}
