using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace App.Interop
{
    /// <summary>
    /// Static helpers that round-trip an object through an XML file; neither method throws, so
    /// callers cannot tell a failed read or write from success except by a null result.
    /// </summary>
    public sealed class XmlFileStorage
    {
        public static object ReadXmlFile(string filePath, Type objectType)
        {
            object result = null;
            if (File.Exists(filePath))
            {
                FileStream fs = null;
                try
                {
                    XmlSerializer xmlSr = new XmlSerializer(objectType);
                    fs = new FileStream(filePath, FileMode.Open);
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // DTDs are skipped and no resolver is set, so the file cannot pull in external
                    // entities or documents while being read.
                    settings.DtdProcessing = DtdProcessing.Ignore;
                    settings.XmlResolver = null;
                    using (XmlReader reader = XmlReader.Create(fs, settings))
                    {
                        // Any exception, including a type mismatch with objectType, is swallowed
                        // and null is returned.
                        result = xmlSr.Deserialize(reader);
                    }
                }
                catch
                {
                }
                finally
                {
                    if (fs != null)
                    {
                        fs.Close();
                    }
                }
            }

            return result;
        }

        public static void WriteXmlFile(string filePath, object value, Type objectType)
        {
            FileStream fs = null;
            try
            {
                XmlSerializer xmlSr = new XmlSerializer(objectType);
                // FileMode.Create truncates an existing file first, so a serialization failure can
                // leave it partially written.
                fs = new FileStream(filePath, FileMode.Create);
                xmlSr.Serialize(fs, value);
            }
            catch
            {
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }
    }
}
