using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace App.Interop
{
    /// <summary>
    /// Static helpers that round-trip an object through an XML file; neither method throws: a failed
    /// read gives null and a failed write false.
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
                    fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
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

        public static bool WriteXmlFile(string filePath, object value, Type objectType)
        {
            FileStream fs = null;
            try
            {
                XmlSerializer xmlSr = new XmlSerializer(objectType);
                // The object is serialized before FileMode.Create truncates the file, so a
                // serialization failure leaves the existing file as it was.
                var buffer = new MemoryStream();
                xmlSr.Serialize(buffer, value);
                fs = new FileStream(filePath, FileMode.Create);
                buffer.WriteTo(fs);
                return true;
            }
            catch
            {
                return false;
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
