using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using FolderColorPicker.Common;
using Xunit;

namespace Tests
{
    [Collection("AppData")]
    public class FolderColorTests
    {
        private readonly string m_folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        private readonly List<string> m_events = new List<string>();

        public FolderColorTests()
        {
            TrialGuard.CommonAppDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        }

        private void Apply(Color color)
        {
            Action<string> colorized = path => m_events.Add("colorized " + path);
            Action<string> restored = path => m_events.Add("restored " + path);
            Action<string> refused = path => m_events.Add("refused " + path);
            FolderColorService.FolderColorized += colorized;
            FolderColorService.FolderRestored += restored;
            FolderColorService.PermissionError += refused;
            FolderColorService.SelectedColor = color;
            FolderColorService.ApplyColorToFolder(m_folder);
            FolderColorService.FolderColorized -= colorized;
            FolderColorService.FolderRestored -= restored;
            FolderColorService.PermissionError -= refused;
        }

        [Fact]
        public void ColouringAFolderWritesItsIconAndTheTransparentColourRestoresIt()
        {
            Apply(Color.Red);

            Assert.Equal(new[] { "colorized " + m_folder }, m_events);
            Assert.Contains("[.ShellClassInfo]\r\nIconResource=FolderColor.ico,0", File.ReadAllText(Path.Combine(m_folder, "desktop.ini")));
            using (var icon = new Icon(Path.Combine(m_folder, "FolderColor.ico"), 128, 128))
            using (var bitmap = icon.ToBitmap())
                Assert.Equal(Color.FromArgb(255, 211, 0, 0), bitmap.GetPixel(64, 64));

            Apply(Color.Transparent);

            Assert.Equal("restored " + m_folder, m_events.Last());
            Assert.Empty(Directory.GetFileSystemEntries(m_folder));
        }

        [Fact]
        public void AFolderThatCannotBeWrittenRaisesPermissionError()
        {
            Directory.CreateDirectory(Path.Combine(m_folder, "FolderColor.ico"));

            Apply(Color.Red);

            Assert.Equal(new[] { "refused " + m_folder }, m_events);
        }

        [Fact]
        public void GenerateIconColoursTheBaseImageAndKeepsItsTransparency()
        {
            var folderInfo = FolderColorService.GenerateIcon(new FolderInfo { Color = Color.Blue });

            using (var bitmap = folderInfo.Icon.ToBitmap())
            {
                Assert.Equal(0, bitmap.GetPixel(0, 0).A);
                Assert.Equal(Color.FromArgb(255, 0, 0, 211), bitmap.GetPixel(64, 64));
            }
        }

        [Fact]
        public void ADeletedColourIsGoneAfterAFreshLoad()
        {
            var changes = new List<FolderInfo>();
            Action<FolderInfo> changed = changes.Add;
            FolderColorService.CustomColorsChanged += changed;
            var colors = FolderColorService.LoadColors();
            colors.Remove(colors.First(c => c.Name == "Red"));
            FolderColorService.CustomColorsChanged -= changed;

            Assert.Equal(2, changes.Count);
            Assert.All(changes, folderInfo => Assert.Equal(0, folderInfo.Color.A));
            var reloaded = FolderColorService.LoadColors();
            Assert.DoesNotContain(reloaded, c => c.Name == "Red");
            Assert.Equal(0, reloaded.Single(c => c.Name == "Default").AssignedColor.A);
        }
    }
}
