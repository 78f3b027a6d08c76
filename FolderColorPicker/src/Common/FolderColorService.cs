using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using App.Interop;

namespace FolderColorPicker.Common
{
    /// <summary>
    /// Colours and restores folders, and keeps the library of colours beside Settings.dat.
    /// </summary>
    public static class FolderColorService
    {
        private const string IconFileName = "FolderColor.ico";
        private const string BaseImageName = "FolderColorPicker.Images.folder_base.png";

        private static ColorCollection m_customColors;

        public static event Action<string> FolderColorized;

        public static event Action<string> FolderRestored;

        public static event Action<string> PermissionError;

        /// <summary>
        /// Raised after the library is loaded and after each change, with the uncoloured base
        /// icon's folder info.
        /// </summary>
        public static event Action<FolderInfo> CustomColorsChanged;

        /// <summary>
        /// The colour ApplyColorToFolder gives; a transparent one restores the folder's own look.
        /// </summary>
        public static Color SelectedColor { get; set; }

        /// <summary>
        /// Loaded once; each change is saved at once, and a failed save is logged.
        /// </summary>
        public static ColorCollection CustomColors => m_customColors ?? (m_customColors = LoadColors());

        private static string ColorsFilePath => Path.Combine(TrialState.FolderPath, "Colors.dat");

        /// <summary>
        /// The saved library, or a few named colours and a transparent "Default" when none is saved.
        /// </summary>
        internal static ColorCollection LoadColors()
        {
            var colors = XmlFileStorage.ReadXmlFile(ColorsFilePath, typeof(ColorCollection)) as ColorCollection;
            if (colors == null)
            {
                colors = new ColorCollection();
                foreach (var color in new[] { Color.Transparent, Color.Red, Color.Orange, Color.Gold, Color.Green, Color.DodgerBlue, Color.Purple })
                    colors.Add(new ColorData { Name = color.A == 0 ? "Default" : color.Name, AssignedColor = color });
            }

            colors.CollectionChanged += (sender, args) =>
            {
                Directory.CreateDirectory(TrialState.FolderPath);
                if (!XmlFileStorage.WriteXmlFile(ColorsFilePath, colors, typeof(ColorCollection)))
                    ErrorLogger.Current.Log();
                RaiseCustomColorsChanged();
            };
            RaiseCustomColorsChanged();
            return colors;
        }

        private static void RaiseCustomColorsChanged()
        {
            var handler = CustomColorsChanged;
            if (handler != null)
                handler(new FolderInfo { Color = Color.Transparent });
        }

        /// <summary>
        /// Gives the folder the icon of SelectedColor through desktop.ini, or restores it when the
        /// colour is transparent, then raises the matching event; PermissionError when refused.
        /// </summary>
        public static void ApplyColorToFolder(string path)
        {
            var iniPath = Path.Combine(path, "desktop.ini");
            var iconPath = Path.Combine(path, IconFileName);
            var folder = new DirectoryInfo(path);
            try
            {
                // Hidden and system files cannot be overwritten or deleted as they are.
                ClearAttributes(iniPath);
                ClearAttributes(iconPath);
                if (SelectedColor.A == 0)
                {
                    File.Delete(iniPath);
                    File.Delete(iconPath);
                    folder.Attributes &= ~FileAttributes.ReadOnly;
                    NotifyShell(path);
                    RaiseFolderEvent(FolderRestored, path);
                    return;
                }

                var folderInfo = GenerateIcon(new FolderInfo { Path = path, Color = SelectedColor });
                using (var stream = File.Create(iconPath))
                    folderInfo.Icon.Save(stream);
                File.WriteAllText(iniPath, "[.ShellClassInfo]\r\nIconResource=" + IconFileName + ",0\r\n");
                File.SetAttributes(iniPath, FileAttributes.Hidden | FileAttributes.System);
                File.SetAttributes(iconPath, FileAttributes.Hidden | FileAttributes.System);
                // Explorer reads desktop.ini only in a read-only or system folder.
                folder.Attributes |= FileAttributes.ReadOnly;
                NotifyShell(path);
                RaiseFolderEvent(FolderColorized, path);
            }
            catch (UnauthorizedAccessException)
            {
                RaiseFolderEvent(PermissionError, path);
            }
        }

        private static void ClearAttributes(string filePath)
        {
            if (File.Exists(filePath))
                File.SetAttributes(filePath, FileAttributes.Normal);
        }

        private static void RaiseFolderEvent(Action<string> handler, string path)
        {
            if (handler != null)
                handler(path);
        }

        /// <summary>
        /// The folder info with its Icon made from the base image in its colour; the transparent
        /// colour leaves the image as it is. Null when the base image cannot be read.
        /// </summary>
        public static FolderInfo GenerateIcon(FolderInfo folderInfo)
        {
            using (var stream = typeof(FolderColorService).Assembly.GetManifestResourceStream(BaseImageName))
            {
                if (stream == null)
                    return null;

                using (var baseImage = new Bitmap(stream))
                using (var image = folderInfo.Color.A == 0 ? new Bitmap(baseImage) : BitmapEx.Colorize(baseImage, folderInfo.Color))
                    folderInfo.Icon = ToIcon(image);
            }

            return folderInfo;
        }

        /// <summary>
        /// Wraps the image in a one-image icon: a 32-bit bottom-up DIB whose alpha gives the
        /// transparency, followed by an all-clear AND mask.
        /// </summary>
        private static Icon ToIcon(Bitmap image)
        {
            var maskSize = (image.Width + 31) / 32 * 4 * image.Height;
            var imageSize = 40 + image.Width * image.Height * 4 + maskSize;
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            // ICONDIR: reserved, type 1 (icon), one image.
            writer.Write((short)0);
            writer.Write((short)1);
            writer.Write((short)1);
            // ICONDIRENTRY: width and height, no palette, reserved, planes,
            // bits per pixel, image size, image offset.
            writer.Write((byte)image.Width);
            writer.Write((byte)image.Height);
            writer.Write((short)0);
            writer.Write((short)1);
            writer.Write((short)32);
            writer.Write(imageSize);
            writer.Write(22);
            // BITMAPINFOHEADER; its height counts the image and the mask.
            writer.Write(40);
            writer.Write(image.Width);
            writer.Write(image.Height * 2);
            writer.Write((short)1);
            writer.Write((short)32);
            writer.Write(0);
            writer.Write(imageSize - 40);
            writer.Write(new byte[16]);
            for (var y = image.Height - 1; y >= 0; y--)
            {
                for (var x = 0; x < image.Width; x++)
                    writer.Write(image.GetPixel(x, y).ToArgb());
            }

            writer.Write(new byte[maskSize]);
            stream.Position = 0;
            return new Icon(stream, image.Width, image.Height);
        }

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern void SHChangeNotify(int eventId, uint flags, string item1, IntPtr item2);

        /// <summary>
        /// Tells Explorer the folder changed (SHCNE_UPDATEITEM, SHCNF_PATHW); skipped where there
        /// is no shell32.
        /// </summary>
        private static void NotifyShell(string path)
        {
            try
            {
                SHChangeNotify(0x2000, 0x0005, path, IntPtr.Zero);
            }
            catch (DllNotFoundException)
            {
            }
        }
    }
}
