using System;
using System.Drawing;
using System.Windows.Media;
using Color = System.Drawing.Color;
using PixelFormat = System.Drawing.Imaging.PixelFormat;

namespace FolderColorPicker.Common
{
    public static class BitmapEx
    {
        /// <summary>
        /// A new bitmap whose pixels take the colour at their own brightness and keep their alpha.
        /// </summary>
        public static Bitmap Colorize(Bitmap bitmap, Color color)
        {
            var result = new Bitmap(bitmap.Width, bitmap.Height, PixelFormat.Format32bppArgb);
            for (var y = 0; y < bitmap.Height; y++)
            {
                for (var x = 0; x < bitmap.Width; x++)
                {
                    var pixel = bitmap.GetPixel(x, y);
                    var brightness = (pixel.R * 0.299 + pixel.G * 0.587 + pixel.B * 0.114) / 255;
                    result.SetPixel(x, y, Color.FromArgb(pixel.A, (int)(color.R * brightness), (int)(color.G * brightness), (int)(color.B * brightness)));
                }
            }

            return result;
        }

        /// <summary>
        /// The WPF pixel format with the same memory layout.
        /// </summary>
        public static System.Windows.Media.PixelFormat ConvertPixelFormat(PixelFormat format)
        {
            switch (format)
            {
                case PixelFormat.Format32bppArgb:
                    return PixelFormats.Bgra32;
                case PixelFormat.Format32bppPArgb:
                    return PixelFormats.Pbgra32;
                case PixelFormat.Format32bppRgb:
                    return PixelFormats.Bgr32;
                case PixelFormat.Format24bppRgb:
                    return PixelFormats.Bgr24;
                default:
                    throw new NotSupportedException("No WPF pixel format for " + format);
            }
        }
    }
}
