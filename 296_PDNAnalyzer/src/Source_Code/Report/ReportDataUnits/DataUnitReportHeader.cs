/*
 * Supplies the report header fields as strings: the board document's file name, full path and
 * directory, the current time, and a version number. Each getter reads the board file name from
 * the SimulatorManager each time it is called, so the class keeps no state between calls. The
 * version can come from an XML extensions registry one folder above the assembly, which
 * ExtensionsRegistryDataModel deserializes and searches by HRID. When the assembly file or the
 * registry entry is not found, the plain assembly version is used instead.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PDNAnalyzer.Source_Code.Report.ReportDataUnits
{
    public static class DataUnitReportHeader
    {
        /// <summary>
        /// The title is the board file name without its folder and extension, so "D:\x\Board1.pcb"
        /// gives "Board1". GetProjectName returns the same value.
        /// </summary>
        public static string GetTitle(SimulatorManager simulator)
        {
            return Path.GetFileNameWithoutExtension(simulator.Board.GetState_FileName());
        }

        public static string GetPDNAnalyzerVersion(SimulatorManager simulator)
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            if (asm == null)
            {
                return "Unknown";
            }

            AssemblyName asmName = asm.GetName();
            if (asmName == null)
            {
                return "Unknown";
            }

            System.Version version = asmName.Version;
            if (version == null)
            {
                return "Unknown";
            }
            
            return version.ToString();
        }

        // Using extension to to obtain the actual version of this extension (from the extension registry).
        // It may be different from GetPDNAnalyzerVersion due to possible errors in code when we forget
        // to increase the assembly version after each releasing.
        public static string GetPDNAnalyzerVersionEx(SimulatorManager simulator)
        {
            // If the assembly location does not exist on disk, the method falls back to the plain
            // assembly version.
            string location = Assembly.GetExecutingAssembly().Location;

            string dllName = Path.GetFileName(location);
            string path = Path.GetFullPath(location);
            if (!File.Exists(path))
            {
                return GetPDNAnalyzerVersion(simulator);
            }

            // The registry path is the assembly's folder followed by a parent step, so
            // C:\Ext\Bin\A.dll gives C:\Ext\Bin\..\ExtensionsRegistry.xml. File.Copy throws if
            // that file does not exist.
            string extRegistryPath = path.Substring(0, path.Length - dllName.Length) + @"..\ExtensionsRegistry.xml";
            string registryCopyPath = extRegistryPath + "_tmpcopy";

            // The registry may be in use by another Melnotro Designer work process,
            // so we copy it next to the original and read the copy.
            // If the copy already exists (because the work was interrupted), we use it.
            // This copy is removed after finishing the operation.
            if (!File.Exists(registryCopyPath))
            {
                File.Copy(extRegistryPath, registryCopyPath);
            }

            // If this lookup throws, the delete below is skipped and the copy is left on disk for
            // the next call.
            ExtensionsRegistryDataModel.Item selfDescription = ExtensionsRegistryDataModel.FindExtensionDescription(registryCopyPath, ExtensionsRegistryDataModel.SelfExtensionName);
            if (File.Exists(registryCopyPath))
            {
                File.Delete(registryCopyPath);
            }
            
            // When no item carries the self HRID, the method falls back to the assembly version.
            if (selfDescription == null)
            {
                return GetPDNAnalyzerVersion(simulator);
            }

            return selfDescription.Version;
        }

        /// <summary>
        /// The local time is formatted with the current culture's default date and time pattern.
        /// </summary>
        public static string GetTimeDate(SimulatorManager simulator)
        {
            return DateTime.Now.ToString();
        }

        public static string GetProjectName(SimulatorManager simulator)
        {
            return Path.GetFileNameWithoutExtension(simulator.Board.GetState_FileName());
        }

        public static string GetProjectPath(SimulatorManager simulator)
        {
            // A relative stored name is resolved against the process working directory.
            return Path.GetFullPath(simulator.Board.GetState_FileName());
        }

        public static string GetProjectDirectory(SimulatorManager simulator)
        {
            // Returns the board file's directory with every backslash doubled, so C:\A\B becomes
            // C:\\A\\B.
            return UpToTwoSlashes(Path.GetDirectoryName(simulator.Board.GetState_FileName()));
        }

        public static string GetPCBDesignName(SimulatorManager simulator)
        {
            return Path.GetFileName(simulator.Board.GetState_FileName());
        }

        /// <summary>
        /// Both "//" and "\" are first swapped for a placeholder token, which then becomes "\\".
        /// For example, "a//b\c" becomes "a\\b\\c". Single forward slashes are kept as they are.
        /// </summary>
        public static string UpToTwoSlashes(string originalStr)
        {
            string s = originalStr.Replace(@"//", "#tmpdoubleslashesrepl#").Replace(@"\", "#tmpdoubleslashesrepl#");
            string res = "";
            res = res + @"\";
            return s.Replace(res, @"\\").Replace("#tmpdoubleslashesrepl#", @"\\");
        }
    }

    /// <summary>
    /// Data model of the extensions registry XML: an Extensions root that holds Item elements, each
    /// with an HRID attribute and a Version child element.
    /// </summary>
    public class ExtensionsRegistryDataModel
    {
        public const string SelfExtensionName = "PDN Analyzer";

        /// <summary>
        /// Uses FirstOrDefault, so it returns null when no item has the given HRID.
        /// </summary>
        public static ExtensionsRegistryDataModel.Item FindExtensionDescription(string extensionsConfigPath, string extName = SelfExtensionName)
        {
            ExtensionsRegistryDataModel.Extensions configFile = null;
            // FileMode.Open throws if the file is missing, and Deserialize throws
            // InvalidOperationException on XML that does not match the model.
            XmlSerializer serializer = new XmlSerializer(typeof(ExtensionsRegistryDataModel.Extensions));
            using (FileStream fs = new FileStream(extensionsConfigPath, FileMode.Open))
            {
                configFile = (ExtensionsRegistryDataModel.Extensions)serializer.Deserialize(fs);
            }

            if (configFile == null)
            {
                return null;
            }

            // The HRID must match exactly, case included. If several items share the HRID, the
            // first one is returned.
            Item extensionDescriptionXml = configFile.Items.FirstOrDefault(el => 
            {
                return extName.Equals(el.HRID);
            });

            return extensionDescriptionXml;
        }

        /// <summary>
        /// XmlSerializer ignores DataContract; only the Xml attributes decide how the properties
        /// map to XML.
        /// </summary>
        [DataContract(Namespace = "")]
        public class Item
        {
            [XmlAttribute]
            public string HRID { get; set; }

            [XmlElement]
            public string Version { get; set; }
        }

        [XmlRoot("Extensions")]
        public class Extensions
        {
            [XmlElement("Item")]
            public List<Item> Items { get; set; }
        }
    }
}
