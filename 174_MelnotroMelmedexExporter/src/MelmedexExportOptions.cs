/*
 * Holds the export settings for a board design: thirteen values readable and writable through the
 * IMelmedexExportOptions getter and setter pairs, and saved to or loaded from an XML file. The
 * get/set methods and CopyFrom share the auto-properties as their only state, while XmlSerializer
 * only writes the public properties, never the methods. Loading deserializes a separate instance
 * and then pulls every value across with CopyFrom, so a new setting has to be added to the
 * property list, the interface accessors and CopyFrom, or it will not survive a save and load.
 */
using Melnotro.Melmedex.Exporter;
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Melnotro.Melmedex.Exporter
{
    /// <summary>
    /// Settings for exporting a board design, exposed through IMelmedexExportOptions accessors and
    /// saved as XML by XmlSerializer, which writes the public properties below.
    /// </summary>
    public class MelmedexExportOptions : IMelmedexExportOptions
    {
        // IMelmedexExportOptions interface implementation
        public string GetOutputFileName()
        {
            return OutputFileName;
        }

        public string GetResistorPrefixes()
        {
            return ResistorPrefixes;
        }

        public string GetCapacitorPrefixes()
        {
            return CapacitorPrefixes;
        }

        public string GetInductorPrefixes()
        {
            return InductorPrefixes;
        }

        public string GetInputOutputPrefixes()
        {
            return InputOutputPrefixes;
        }

        public string GetIntegratedCircuitsPrefixes()
        {
            return IntegratedCircuitsPrefixes;
        }

        public LengthUnit GetLengthUnits()
        {
            return Units;
        }

        public bool GetMergeNetTies()
        {
            return MergeNetTies;
        }

        public bool GetOverridePartNumber()
        {
            return OverridePartNumber;
        }

        public string GetOverrideParameterName()
        {
            return OverrideParameterName;
        }

        public string GetDefaultResistance()
        {
            return DefaultResistance;
        }

        public string GetDefaultInductance()
        {
            return DefaultInductance;
        }

        public string GetDefaultCapacitance()
        {
            return DefaultCapacitance;
        }

        public void SetOutputFileName(string fileName)
        {
            OutputFileName = fileName;
        }

        public void SetResistorPrefixes(string commaSeparatedPrefixes)
        {
            ResistorPrefixes = commaSeparatedPrefixes;
        }

        public void SetCapacitorPrefixes(string commaSeparatedPrefixes)
        {
            CapacitorPrefixes = commaSeparatedPrefixes;
        }

        public void SetInductorPrefixes(string commaSeparatedPrefixes)
        {
            InductorPrefixes = commaSeparatedPrefixes;
        }

        public void SetInputOutputPrefixes(string commaSeparatedPrefixes)
        {
            InputOutputPrefixes = commaSeparatedPrefixes;
        }

        public void SetIntegratedCircuitsPrefixes(string commaSeparatedPrefixes)
        {
            IntegratedCircuitsPrefixes = commaSeparatedPrefixes;
        }

        public void SetLengthUnits(LengthUnit unit)
        {
            Units = unit;
        }

        public void SetMergeNetTies(bool merge)
        {
            MergeNetTies = merge;
        }

        public void SetOverridePartNumber(bool overridePartNum)
        {
            OverridePartNumber = overridePartNum;
        }

        public void SetOverrideParameterName(string name)
        {
            OverrideParameterName = name;
        }

        public void SetDefaultResistance(string value)
        {
            DefaultResistance = value;
        }

        public void SetDefaultInductance(string value)
        {
            DefaultInductance = value;
        }

        public void SetDefaultCapacitance(string value)
        {
            DefaultCapacitance = value;
        }

        /// <summary>
        /// OutputFileName, OverrideParameterName and Units have no initializer, so a fresh instance
        /// starts with null strings and the enum's zero value. Every other property starts with the
        /// default shown. The prefix strings are stored exactly as given, with no splitting or
        /// checking here.
        /// </summary>
        public string OutputFileName { get; set; }
        public string ResistorPrefixes { get; set; } = "R, RA";
        public string CapacitorPrefixes { get; set; } = "C";
        public string InductorPrefixes { get; set; } = "L";
        public string IntegratedCircuitsPrefixes { get; set; } = "U";
        public string InputOutputPrefixes { get; set; } = "X, XS, P";
        public LengthUnit Units { get; set; }
        public bool MergeNetTies { get; set; } = true;
        public bool OverridePartNumber { get; set; }
        public string OverrideParameterName { get; set; }
        public string DefaultResistance { get; set; } = "50Ohm";
        public string DefaultInductance { get; set; } = "1pH";
        public string DefaultCapacitance { get; set; } = "1nF";

        // Copy settings from another interface instance
        public void CopyFrom(IMelmedexExportOptions sourceOptions)
        {
            OutputFileName = sourceOptions.GetOutputFileName();
            ResistorPrefixes = sourceOptions.GetResistorPrefixes();
            CapacitorPrefixes = sourceOptions.GetCapacitorPrefixes();
            InductorPrefixes = sourceOptions.GetInductorPrefixes();
            IntegratedCircuitsPrefixes = sourceOptions.GetIntegratedCircuitsPrefixes();
            InputOutputPrefixes = sourceOptions.GetInputOutputPrefixes();
            Units = sourceOptions.GetLengthUnits();
            MergeNetTies = sourceOptions.GetMergeNetTies();
            OverridePartNumber = sourceOptions.GetOverridePartNumber();
            OverrideParameterName = sourceOptions.GetOverrideParameterName();
            DefaultResistance = sourceOptions.GetDefaultResistance();
            DefaultInductance = sourceOptions.GetDefaultInductance();
            DefaultCapacitance = sourceOptions.GetDefaultCapacitance();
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
                    // Uses the runtime type, so a subclass is read back as that subclass.
                    // XmlSerializer builds a new object with its initializers, then applies only
                    // the elements found in the file. For example, a file without a
                    // ResistorPrefixes element loads as "R, RA", not as this instance's current
                    // value.
                    var serializer = new XmlSerializer(GetType());
                    var loaded = (IMelmedexExportOptions)serializer.Deserialize(reader);
                    // Copying onto this instance, rather than returning the new object, keeps
                    // existing references to these options valid.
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

                // These settings give two-space indented XML with CRLF line breaks, and they
                // convert newlines inside written values to CRLF as well.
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
                    // Null string properties are left out of the output, so on load they keep the
                    // deserialized instance's defaults.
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
