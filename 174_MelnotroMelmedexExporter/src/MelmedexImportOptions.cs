/*
 * Holds the single import setting, the input file name, and saves or loads it as XML. It uses the
 * same pattern as the export settings: a separate instance is deserialized from the file and then
 * copied in through CopyFrom, with failures reported as a false result instead of an exception.
 */
using Melnotro.Melmedex.Exporter;
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Melnotro.Melmedex.Exporter
{
    public class MelmedexImportOptions : IMelmedexImportOptions
    {
        // IMelmedexImportOptions interface implementation
        public string InputFileName { get; set; }

        public string GetInputFileName()
        {
            return InputFileName;
        }

        public void SetInputFileName(string fileName)
        {
            InputFileName = fileName;
        }

        // Copy settings from another interface instance
        public void CopyFrom(IMelmedexImportOptions sourceOptions)
        {
            // This is the only value copied. Any property added later also needs a line here to
            // survive LoadFromXML.
            InputFileName = sourceOptions.GetInputFileName();
        }

        // XML file loading method
        public bool LoadFromXML(string fileName)
        {
            if (!File.Exists(fileName))
                return false;

            try
            {
                using (var reader = new StreamReader(fileName))
                {
                    var serializer = new XmlSerializer(GetType());
                    var loaded = (IMelmedexImportOptions)serializer.Deserialize(reader);
                    CopyFrom(loaded);
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        // XML file saving method
        public bool SaveToXML(string fileName)
        {
            try
            {
                // Ensure directory exists
                FileUtils.CreateFolderIfNotExist(Path.GetDirectoryName(fileName));

                var settings = new XmlWriterSettings
                {
                    Indent = true,
                    IndentChars = "  ",
                    NewLineChars = "\r\n",
                    NewLineHandling = NewLineHandling.Replace
                };

                using (var writer = XmlWriter.Create(fileName, settings))
                {
                    var serializer = new XmlSerializer(GetType());
                    serializer.Serialize(writer, this);
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
