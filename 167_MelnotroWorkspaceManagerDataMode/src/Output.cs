/*
 * Reads an output generator's description from an INI-style options reader: its name, module path,
 * document and project kinds, capabilities, license and server features, supported containers and
 * a list of predefined outputs. One constructor builds outputs from the numbered Output sections.
 * The other builds them from an exporter registry filtered by an allowed-names section, and then
 * overlays properties from the numbered sections. GetOutputGenerator resolves the generator on
 * demand, trying a managed class in the module first and then loading the module natively and
 * calling an exported entry point; the native handle is kept until Dispose frees it.
 * OutputPcbPrintPreferences carries one parameter string between parameter text and an INI key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro.WorkspaceManager.Core;
using DXP;
using ExporterRegistryInterface;
using RT_Build;
using RT_Dispatch;
using RT_ClientServerInterface;
using RT_Outputs;
using RT_PcbPrint;
using RT_PCBPrintModel;
using RT_Utils;
using RT_CoreClientServerInterface;
using WS_BasicDeclarations;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal partial class OutputModule : AbstractObject
    {
        public TStringList DocumentKinds { get; private set; }
        public TStringList ProjectKinds { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public string DefaultFolderName { get; private set; }
        public bool HideIfDisabled { get; private set; }
        public List<PredefinedOutput> Outputs { get; private set; }
        public string[] LicenseFeatures { get; private set; }
        public string[] ServerFeatures { get; private set; }

        /// <summary>
        /// Separators for LicenseFeatures, ServerFeatures and SupportedContainers; comma and
        /// semicolon both split and empty entries are dropped, so "A;;B," gives ["A","B"].
        /// </summary>
        private readonly string[] cDelimiters = new[] { ",", ";" };
        private const string ParamNameInBeta ="InBeta";
        private const string ParamNameHideIfDisabled = "HideIfDisabled";
        private const bool DefaultInBeta = false;
        private const bool DefaultHideIfDisabled = false;
        private const string SupportedContainers = "SupportedContainers";

        /// <summary>
        /// Filled through Include by ReadCapabilityFromIni; after ReadSection_OutputGenerator it
        /// holds at least document or project support.
        /// </summary>
        private TOutputCapabilitySet capabilities ;
        private string libraryFileName;
        private string fEntryClassName;
        private string fServerName;
        private bool fInBeta;
        /// <summary>
        /// Null means the INI had no SupportedContainers key, which ContainerSupportStatus reports
        /// as Undefined; an empty list instead reports NotSupported for every container.
        /// </summary>
        private List<string> fContainers;
        /// <summary>
        /// Native module handle, loaded the first time GetOutputGenerator reaches the native path,
        /// reused on later calls and freed in Dispose.
        /// </summary>
        private IntPtr libraryHandle;
        public OutputModule() : base(null)
        {
                capabilities = default;
            Name = string.Empty;
            Description = string.Empty;
            DefaultFolderName = string.Empty;
            fInBeta = DefaultInBeta;
            libraryFileName = string.Empty;
            Outputs = new List<PredefinedOutput>();

            // Both kind lists compare case-insensitively in lookups and split delimited text on
            // commas.
            DocumentKinds = new TStringList
            {
                CaseSensitive = false,
                Delimiter = ','
            };
            ProjectKinds = new TStringList
            {
                CaseSensitive = false,
                Delimiter = ','
            };
        }
        /// <summary>
        /// Reads the OutputGenerator section and then turns every OutputN section into a new
        /// predefined output.
        /// </summary>
        public OutputModule(IOptionsReader iniFile) : this()
        {
            Import_FromIniFile(iniFile);
        }
        /// <summary>
        /// Outputs come from the exporter registry; OutputN sections can only refine outputs that
        /// already exist, not add new ones.
        /// </summary>
        public OutputModule(IOptionsReader iniFile, IExporterRegistry exporterRegistry) : this()
        {
            SetAsAutoRegisteredExporter(iniFile, exporterRegistry);
        }
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                // Only a handle obtained by LoadLibrary in GetOutputGenerator is released.
                if (libraryHandle != IntPtr.Zero)
                {
                    WindowsAPI.FreeLibrary(libraryHandle);
                }
            }
            base.Dispose(aDisposing);
        }
        public bool Supports(TOutputCapability capability)
        {
            return capabilities.ContainsValue(capability);
        }
        private void Import_FromIniFile(IOptionsReader iniFile)
        {
            ReadSection_OutputGenerator(iniFile);
            ReadSection_AllOutputs(iniFile);
        }
        /// <summary>
        /// Order matters: registry outputs must exist before the override pass, because that pass
        /// updates only outputs FindOutputByName returns and ignores sections naming anything else.
        /// </summary>
        private void SetAsAutoRegisteredExporter(IOptionsReader iniFile, IExporterRegistry exporterRegistry)
        {
            ReadSection_OutputGenerator(iniFile);
            CreateOutputsFromExporterRegistry(GetAllowedOutputNames(iniFile), exporterRegistry);
            ReadSection_AllOutputsAndOverrideProperties(iniFile);
        }
        private void ReadSection_OutputGenerator(IOptionsReader iniFile)
        {
            // Cleared first so reading into the same object again does not append to kinds from a
            // previous read.
            DocumentKinds.Clear();
            ProjectKinds.Clear();

            // Unnull keeps every string property non-null even if the reader returns null.
            Name = StringUtils.Unnull(iniFile.ReadString("OutputGenerator", "Name", string.Empty));
            libraryFileName = StringUtils.Unnull(iniFile.ReadString("OutputGenerator", "Module", string.Empty));
            fEntryClassName = StringUtils.Unnull(iniFile.ReadString("OutputGenerator", "ClassName", string.Empty));
            fServerName = StringUtils.Unnull(iniFile.ReadString("OutputGenerator", "ServerName", string.Empty));

            Description = StringUtils.Unnull(iniFile.ReadString("OutputGenerator", "Description", string.Empty));
            DefaultFolderName = StringUtils.Unnull(iniFile.ReadString("OutputGenerator", "DefaultFolderName", string.Empty));
            // For example "A;B" gives ["A","B"]; a missing key gives an empty array, not null.
            LicenseFeatures = StringUtils
                .Unnull(iniFile.ReadString("OutputGenerator", "LicenseFeatures", string.Empty))
                .Split(cDelimiters, StringSplitOptions.RemoveEmptyEntries);
            ServerFeatures = StringUtils
                .Unnull(iniFile.ReadString("OutputGenerator", "ServerFeatures", string.Empty))
                .Split(cDelimiters, StringSplitOptions.RemoveEmptyEntries);
            fInBeta = OutputUtils.ReadBoolean(iniFile, "OutputGenerator", ParamNameInBeta, DefaultInBeta);
            HideIfDisabled = OutputUtils.ReadBoolean(iniFile, "OutputGenerator", ParamNameHideIfDisabled, DefaultHideIfDisabled);

            // The plural DocumentKinds key wins; the singular DocumentKind key is only read when
            // the plural one is empty or absent.
            var documentKindsText = StringUtils.Unnull(iniFile.ReadString("OutputGenerator", "DocumentKinds", string.Empty));
            if (!string.IsNullOrEmpty(documentKindsText))
            {
                DocumentKinds.DelimitedText = documentKindsText;
            }
            else
            {
                var singleDocKind = StringUtils.Unnull(iniFile.ReadString("OutputGenerator", "DocumentKind", string.Empty));
                if (!string.IsNullOrEmpty(singleDocKind))
                {
                    DocumentKinds.Add(singleDocKind);
                } 
            }

            // Same plural-then-singular rule as for document kinds.
            var projectKindsText = StringUtils.Unnull(iniFile.ReadString("OutputGenerator", "ProjectKinds", string.Empty));
            if (!string.IsNullOrEmpty(projectKindsText))
            {
                ProjectKinds.DelimitedText = projectKindsText;
            }
            else
            {
                var singleProjKind = StringUtils.Unnull(iniFile.ReadString("OutputGenerator", "ProjectKind", string.Empty));
                if (!string.IsNullOrEmpty(singleProjKind))
                {
                    ProjectKinds.Add(singleProjKind);
                }
            }

            string dirPath;
            // Only a case-insensitive "true" selects the system folder; any other value, including
            // a missing key, resolves the module next to the INI file itself.
            if (StringUtils.Unnull(iniFile.ReadString("OutputGenerator", "ModuleIsInSystemFolder", "False")).
                Equals("true", StringComparison.OrdinalIgnoreCase))
            {
                dirPath = GlobalVars.ClientAPI.SpecialFolder_MelnotroSystem();
            }
            else
            {
                dirPath = RtUtils.GetDirectoryName(iniFile.GetFileName());
            }

            // An empty module name stays empty instead of becoming the bare directory, which
            // GetOutputGenerator treats as having no module to load.
            if (!string.IsNullOrEmpty(libraryFileName))
            {
                libraryFileName = Path.Combine(dirPath, libraryFileName);
            }

            // Include is passed as the callback, so each capability listed in the section is added
            // to capabilities.
            OutputUtils.ReadCapabilityFromIni(iniFile, "OutputGenerator", Include);
            // A generator declaring neither document nor project support is treated as
            // document-level.
            if (!capabilities.ContainsValue(TOutputCapability.eCapability_SupportsDocument) &&
                !capabilities.ContainsValue(TOutputCapability.eCapability_SupportsProject))
            {
                capabilities.Set(TOutputCapability.eCapability_SupportsDocument);
            }
            // Runs last so fContainers is reset on every read, even when the key is now missing.
            ReadSupportedContainers(iniFile);
        }
        /// <summary>
        /// Scans Output1, Output2 and so on, stopping at the first section without a Name or after
        /// Output255, so a gap in the numbering hides every later section.
        /// </summary>
        private void ReadSection_AllOutputs(IOptionsReader iniFile)
        {
            string outputNameFromSection;
            int outputIndex = 1;
            const int inHouseSystemLimitPresetCount = 255;
            do
            {
                var section = "Output" + outputIndex.ToString();
                outputNameFromSection = StringUtils.Unnull(iniFile.ReadString(section, "Name", string.Empty));
                if (!string.IsNullOrEmpty(outputNameFromSection))
                {
                    var newOutput = new PredefinedOutput(this);
                    newOutput.Read_Properties(iniFile, section);
                    Outputs.Add(newOutput);
                }
                outputIndex++;
            }
            while (!string.IsNullOrEmpty(outputNameFromSection) && outputIndex <= inHouseSystemLimitPresetCount);
        }

        /// <summary>
        /// Returns null when the OutJobOutputNames section is absent, otherwise the section text
        /// split into one entry per line.
        /// </summary>
        private string[] GetAllowedOutputNames(IOptionsReader aIniFile)
        {
            if (!aIniFile.SectionExists("OutJobOutputNames"))
            {
                return null;
            }

            var sections = new TStringList();
            sections.Text = aIniFile.ReadSection("OutJobOutputNames");
            return sections.ToStringArray();

        }

        /// <summary>
        /// Same numbering and stopping rules as ReadSection_AllOutputs; each matching section is
        /// read into a temporary output whose non-default properties are copied onto the existing
        /// one.
        /// </summary>
        private void ReadSection_AllOutputsAndOverrideProperties(IOptionsReader iniFile)
        {
            string outputNameFromSection;
            int outputIndex = 1;
            const int inHouseSystemLimitPresetCount = 255;
            do
            {
                var section = "Output" + outputIndex.ToString();
                outputNameFromSection = StringUtils.Unnull(iniFile.ReadString(section, "Name", string.Empty));
                if (!string.IsNullOrEmpty(outputNameFromSection))
                {
                    var outputToUpdate = FindOutputByName(outputNameFromSection);
                    if (outputToUpdate != null)
                    {
                        var loadedOutput = new PredefinedOutput(this);
                        try
                        {
                            loadedOutput.Read_Properties(iniFile, section);

                            outputToUpdate.CopyNonDefaultPropertiesFrom(loadedOutput);
                        }
                        finally
                        {
                            loadedOutput = null;
                        }
                    }
                }
                outputIndex++;
            } while (!string.IsNullOrEmpty(outputNameFromSection) && outputIndex <= inHouseSystemLimitPresetCount);
        }

        public void Include(TOutputCapability capability)
        {
            capabilities.Set(capability);
        }
        /// <summary>
        /// Reset to null first so a reread without the key falls back to Undefined support.
        /// </summary>
        private void ReadSupportedContainers(IOptionsReader aIniFile)
        {
            fContainers = null;
            if (!aIniFile.ValueExists("OutputGenerator", SupportedContainers))
            {
                return;
            }
            var value = StringUtils.Unnull(aIniFile.ReadString("OutputGenerator", SupportedContainers, string.Empty));
            fContainers = new List<string>(value.Split(cDelimiters, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Case-sensitive ordinal comparison on SetName; if names repeat, the first match wins.
        /// </summary>
        private PredefinedOutput FindOutputByName(string aName)
        {
            for (int i = 0, count = Outputs.Count; i < count; i++)
            {
                var item = Outputs[i];
                if (string.Equals(item.SetName, aName))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Resolution order is managed class first; if that yields nothing and a module path is
        /// set, the native module is loaded once and asked through GetOutputGenerator, falling back
        /// to GetOutputGenerator_Plugin. Returns null when nothing resolves.
        /// </summary>
        public IOutputGenerator GetOutputGenerator(Connective data)
        {
            IOutputGenerator result = GetOutputGeneratorByClassName();
            if (result != null)
            {
                return result;
            }
            
            // With no module path there is nothing to load natively.
            if (StringUtils.SameText(libraryFileName, string.Empty))
            {
                return result;
            }

            // The handle is cached, so repeated calls do not load the module again.
            if (libraryHandle == IntPtr.Zero)
            {
                libraryHandle = WindowsAPI.LoadLibrary(libraryFileName);
            }

            if (libraryHandle != IntPtr.Zero)     
            {
                var procAddr = WindowsAPI.GetFunctionAddress(libraryHandle, "GetOutputGenerator", typeof(TGetOutputGenerator));
                if (procAddr != null)
                {
                    // A failing status from the export is raised as an exception rather than
                    // returned as a null result.
                    Utils.RaiseSafecallExceptionIfFailed(((TGetOutputGenerator)procAddr)(out result));
                }
                else
                {
                    procAddr = WindowsAPI.GetFunctionAddress(libraryHandle, "GetOutputGenerator_Plugin", typeof(TGetOutputGenerator_Plugin));
                    if (procAddr != null)
                    {
                        // The plugin export returns an IDispatch, which is converted to
                        // IOutputGenerator and also registered as the client's current output
                        // generator.
                        Utils.RaiseSafecallExceptionIfFailed(((TGetOutputGenerator_Plugin)procAddr)(out IDispatch pluginResult));
                        result = DxpSdkLibrary.GetHardInterfaceByDispatch<IOutputGenerator>(pluginResult);
                        GlobalVars.Client.GetClientAPI().SetCurrentOutputGenerator(result);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Needs both ClassName and Module. It instantiates the class from the module file with
        /// Activator.CreateInstanceFrom and calls InvokeOutputGenerator through dynamic binding, so
        /// any class exposing that method works. Every failure is traced and mapped to null, which
        /// lets GetOutputGenerator fall back to native loading.
        /// </summary>
        public IOutputGenerator GetOutputGeneratorByClassName()
        {
            if (string.IsNullOrEmpty(fEntryClassName) || string.IsNullOrEmpty(libraryFileName))
            {
                return null;
            }

            dynamic dotNetOutputPlugin;

            try
            {
                dotNetOutputPlugin =
                    Activator.CreateInstanceFrom(libraryFileName, fEntryClassName).Unwrap();
            }
            catch (Exception e)
            {
                Logger.Trace("Error on CreateDotNetPlugin in GetOutputGeneratorByClassName. {0} : {1}",
                    e.GetType().Name, e.Message);
                return null;
            }

            if (dotNetOutputPlugin == null)
            {
                return null;
            }

            try
            {
                var cObj = dotNetOutputPlugin.InvokeOutputGenerator();

                if (cObj == null)
                {
                    return null;
                }

                return DxpSdkLibrary.GetHardInterfaceByDispatch<IOutputGenerator>(cObj);
            }
            catch (Exception e)
            {
                Logger.Trace(
                    "Error on InvokeOutputGeneragor in GetOutputGeneratorByClassName. {0} : {1}",
                    e.GetType().Name, e.Message);

                return null;
            }
        }

        /// <summary>
        /// Signatures of the native exports looked up by GetFunctionAddress; the int return is the
        /// status checked by RaiseSafecallExceptionIfFailed, and the interface comes back through
        /// the out parameter.
        /// </summary>
        public delegate int TGetOutputGenerator([MarshalAs(UnmanagedType.Interface)] out IOutputGenerator result);
        public delegate int TGetOutputGenerator_Plugin([MarshalAs(UnmanagedType.Interface)] out IDispatch result);
     
        public bool IsSupportedDocumentKind(string aDocumentKind)
        {
            // The list is case-insensitive, so "PCB" matches a kind read as "Pcb".
            return DocumentKinds.IndexOf(aDocumentKind) >= 0;
        }

        /// <summary>
        /// Gives Undefined when the container type is empty or the INI never declared
        /// SupportedContainers; otherwise gives Supported or NotSupported from a TextComparer
        /// lookup.
        /// </summary>
        public OutputTypes.TSupportStatus ContainerSupportStatus(string aContainerType)
        {
            if (string.IsNullOrEmpty(aContainerType) || fContainers == null)
            {
                return OutputTypes.TSupportStatus.Undefined;
            }
            return fContainers.Contains(aContainerType, new TextComparer())
                ? OutputTypes.TSupportStatus.Supported
                : OutputTypes.TSupportStatus.NotSupported;
        }
    }

    /// <summary>
    /// Holds print preferences as one opaque parameter string stored under PcbPrintPreferences plus
    /// a suffix; for example, suffix "2" uses key PcbPrintPreferences2, so several sets can share
    /// one section.
    /// </summary>
    internal class OutputPcbPrintPreferences : IPcbPrintPreferences
    {
        private const string CBaseKeyName = "PcbPrintPreferences";
        private string fParameters;

        public OutputPcbPrintPreferences()
        {
            fParameters = string.Empty;
        }

        /// <summary>
        /// The return value reports whether there was anything to export; the ref argument is
        /// overwritten even when the stored string is empty.
        /// </summary>
        public bool Export_ToParameters(ref string argParameters)
        {
            argParameters = fParameters;
            return !string.IsNullOrEmpty(fParameters);
        }

        /// <summary>
        /// Stores the argument unchanged and returns false for null or empty input.
        /// </summary>
        public bool Import_FromParameters(string argParameters)
        {
            fParameters = argParameters;
            return !string.IsNullOrEmpty(fParameters);
        }

        public void Import_FromFile(IOptionsReader iniFile, string sectionId, string suffix)
        {
            // A missing key leaves an empty string, not null.
            fParameters =
                StringUtils.Unnull(iniFile.ReadString(sectionId, CBaseKeyName + suffix, string.Empty));
        }

        public void Export_ToFile(IOptionsWriter iniFile, string sectionId, string suffix)
        {
            iniFile.WriteString(sectionId, CBaseKeyName + suffix, fParameters);
        }
    }
}
