using System;
using System.IO;
using System.Text.RegularExpressions;
using App.Interop;
using Xunit;

namespace Tests
{
    public class InteropTests
    {
        public class Sample
        {
            public string Name { get; set; }

            public int Count { get; set; }
        }

        [Fact]
        public void XmlFileStorageRoundTripsAnObject()
        {
            var path = Path.GetTempFileName();

            Assert.True(XmlFileStorage.WriteXmlFile(path, new Sample { Name = "blue", Count = 3 }, typeof(Sample)));
            // Another reader that shares the file only for reading, as a read-only file would (root
            // ignores the attribute here), must not keep it from being read.
            Sample read;
            using (new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                read = (Sample)XmlFileStorage.ReadXmlFile(path, typeof(Sample));

            Assert.Equal("blue", read.Name);
            Assert.Equal(3, read.Count);
        }

        [Fact]
        public void XmlFileStorageReportsAFailedWriteAndKeepsTheOldFile()
        {
            var path = Path.GetTempFileName();
            XmlFileStorage.WriteXmlFile(path, new Sample { Name = "blue" }, typeof(Sample));

            Assert.False(XmlFileStorage.WriteXmlFile(path, "not a sample", typeof(Sample)));
            Assert.Equal("blue", ((Sample)XmlFileStorage.ReadXmlFile(path, typeof(Sample))).Name);
            Assert.False(XmlFileStorage.WriteXmlFile(Path.Combine(path + ".missing", "Settings.dat"), new Sample(), typeof(Sample)));
        }

        [Fact]
        public void XmlFileStorageReadsNullForAMissingOrUnreadableFile()
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, "not xml");

            Assert.Null(XmlFileStorage.ReadXmlFile(path, typeof(Sample)));
            Assert.Null(XmlFileStorage.ReadXmlFile(path + ".missing", typeof(Sample)));
        }

        [Fact]
        public void HardwareProfileReadsThisMachine()
        {
            var profile = HardwareProfile.Instance;

            Assert.Equal(Environment.ProcessorCount.ToString(), profile.CpuCount);
            Assert.Matches(new Regex(@"^[1-9]\d* Mb$"), profile.RamSize);
            Assert.Equal(Environment.OSVersion.Platform.ToString(), profile.Platform);
            Assert.NotNull(profile.InstalledPrograms);
        }
    }
}
