/*
 * Saves and restores a project's settings as named sections of an options file, one section per
 * document, search path, device sheet folder, configuration, output group or suffix pair. Each
 * section name is a fixed prefix plus the caller's index, such as "SearchPath3", and each Import_
 * method reads back the keys its Export_ counterpart writes. Missing keys fall back to defaults,
 * and missing files are reported through the messages panel or a warning. Output jobs are kept one
 * per category in fOutputJobs and are created on first use by GetOrCreateOutputJob. Import code
 * creates them uninitialized so that entries read from the file come before the category's
 * predefined outputs are added.
 */
using System;
using System.IO;
using DXP;
using RT_Workspace;
using EDP;
using DXPInterfaces;
using VDTypes;
using EDP_CIS_Classes;
using BehManagerInterfaces;
using RT_ISG_BehaviouralManager;
using DesignSource;
using EDP_ALD_Utils;
using EDP_Alti_Formats;
using RT_ClientServerInterface;
using Rt_EDMS;
using BsddManager;
using EDMS_UtilitiesInterfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal partial class Project : Connective, EDMS_UtilitiesInterfaces.IVaultFileless, RT_ClientServerInterface.INotificationHandler
    {
        /// <summary>
        /// Writes one generated document as section "GeneratedDocument" + index, holding its save
        /// path and item revision GUID. A null document writes nothing, so that index simply has no
        /// section. Import_FromFileGeneratedDocument reads the same two keys back.
        /// </summary>
        public void Export_ToFileGeneratedDocument(int index, RT_ClientServerInterface.IOptionsWriter iniFile, SourceDocument document)
        {
            if (document == null)
            {
                return;
            }
            string sectionId = "GeneratedDocument" + index;
            // The full path goes through GetSavePathForDocument before it is stored. On import,
            // GetLoadPathForDocument turns it back into a load path.
            iniFile.WriteString(sectionId, "DocumentPath", GetSavePathForDocument(document.FullPath));
            iniFile.WriteString(sectionId, "DItemRevisionGUID", document.ItemRevisionGUID);
        }

        /// <summary>
        /// Writes one search path as "SearchPath" + index with its path and subfolder flag. A null
        /// entry is skipped.
        /// </summary>
        public void Export_ToFileSearchPath(int index, RT_ClientServerInterface.IOptionsWriter iniFile, SearchPath searchPath)
        {
            if (searchPath == null)
            {
                return;
            }
            string sectionId = "SearchPath" + index;
            iniFile.WriteString(sectionId, "Path", searchPath.Path);
            iniFile.WriteBoolean(sectionId, "IncludeSubFolders", searchPath.IncludeSubFolders);
        }

        /// <summary>
        /// Writes a device sheet folder as "DeviceSheetFolder" + index. The raw folder path is
        /// stored, not a resolved one, so import hands the same text back to AddDeviceSheetFolder.
        /// </summary>
        public void Export_ToFileDeviceSheetFolder(int index, RT_ClientServerInterface.IOptionsWriter iniFile, DeviceSheetFolder folder)
        {
            if (folder == null)
            {
                return;
            }
            string sectionId = "DeviceSheetFolder" + index;
            iniFile.WriteString(sectionId, "Path", folder.RawFolderPath);
            iniFile.WriteBoolean(sectionId, "IncludeSubFolders", folder.IncludeSubFolders);
        }

        /// <summary>
        /// The index is shifted down by one before it is passed on, with -1 as the second argument.
        /// Import_FromFileParameter applies the same shift, so a parameter written as index N is
        /// read back from the same place.
        /// </summary>
        public void Export_ToFileParameter(int index, RT_ClientServerInterface.IOptionsWriter iniFile, Parameter parameter)
        {
            Export_ToFileObjectParameter(index - 1, -1, iniFile, parameter);
        }

        /// <summary>
        /// Writes a device sheet's path and its class generation options as "DeviceSheet" + index.
        /// Import_FromDeviceSheet reads these keys back and uses the same defaults.
        /// </summary>
        public void Export_ToFileDeviceSheet(int index, RT_ClientServerInterface.IOptionsWriter iniFile, SourceDocument document)
        {
            if (document == null)
            {
                return;
            }
            string sectionId = "DeviceSheet" + index;
            iniFile.WriteString(sectionId, "DocumentPath", GetSavePathForDocument(document.FullPath));
            iniFile.WriteBoolean(sectionId, "ClassGenCCAutoEnabled", document.ClassGenerationOptions.CompClassAutoEnabled);
            iniFile.WriteBoolean(sectionId, "ClassGenCCAutoRoomEnabled", document.ClassGenerationOptions.CompClassAutoRoomEnabled);
            // The net class scope enum is stored as text by indexing DocAutoNetClassScopeStrings
            // with its numeric value. Import reverses this by searching that same table for the
            // stored string.
            iniFile.WriteString(sectionId, "ClassGenNCAutoScope", BasicDeclarations.DocAutoNetClassScopeStrings[(int)document.ClassGenerationOptions.NetClassAutoScope]);
            iniFile.WriteBoolean(sectionId, "GenerateClassCluster", document.ClassGenerationOptions.GenerateClassCluster);
        }

        /// <summary>
        /// Writes the positive and negative suffix strings of one differential pair suffix as
        /// "DiffPairSuffix" + index.
        /// </summary>
        public void Export_ToFileDiffPairSuffixes(int index, RT_ClientServerInterface.IOptionsWriter iniFile, WS_BasicDeclarations.TDiffPairSuffix diffPair)
        {
            string sectionId = "DiffPairSuffix" + index;
            iniFile.WriteString(sectionId, "Positive", diffPair.Positive);
            iniFile.WriteString(sectionId, "Negative", diffPair.Negative);
        }

        /// <summary>
        /// Writes only the configuration's name here. Everything else is written by the
        /// configuration itself into the same section, so the section name must be passed through
        /// unchanged.
        /// </summary>
        public void Export_ToFileConfiguration(int index, RT_ClientServerInterface.IOptionsWriter iniFile, Configuration configuration)
        {
            if (configuration == null)
            {
                return;
            }
            string sectionId = "Configuration" + index;
            iniFile.WriteString(sectionId, "Name", configuration.Name);
            configuration.Export_ToFile(iniFile, sectionId);
        }

        /// <summary>
        /// Writes each external parameter into a section named "Generic_" plus its own Section,
        /// keyed by its name. Several parameters can therefore share one section. The caller's
        /// index is not involved, and import rebuilds these by scanning for the "Generic_" prefix.
        /// </summary>
        public void Export_ToFileExternalParameters(RT_ClientServerInterface.IOptionsWriter iniFile)
        {
            for (int i = 0, iCount = ExternalParameters.Count; i < iCount; i++)
            {
                ExternalParameter externalParameter = (ExternalParameter)ExternalParameters[i];
                iniFile.WriteString("Generic_" + externalParameter.Section, externalParameter.Name, externalParameter.Value);
            }
        }

        /// <summary>
        /// Writes an output group as "OutputGroup" + index. The section holds the group's header
        /// keys (Name, Description, TargetPrinter, PrinterOptions), followed by a run of numbered
        /// keys for each view, counted from 1. Import_FromFileOutputGroup stops at the first number
        /// whose OutputName and OutputType are both empty.
        /// </summary>
        public void Export_ToFileOutputGroup(int index, RT_ClientServerInterface.IOptionsWriter iniFile, OutputGroup outputGroup)
        {
            // Uses the stored printer name if there is one, and otherwise the name of the
            // TargetPrinter object. The result is null or empty only when both are missing.
            string GetTargetPrinterName(OutputGroup aOutputGroup)
            {
                string result = aOutputGroup.TargetPrinterName;
                if (string.IsNullOrEmpty(result) && aOutputGroup.TargetPrinter != null)
                {
                    result = aOutputGroup.TargetPrinter.GetState_Name();
                }
                return result;
            }

            if (outputGroup == null)
            {
                return;
            }
            string sectionId = "OutputGroup" + index;
            // Builds the keys for one view parameter from a zero-based parameterIndex, so the
            // first parameter gets suffix 1. For example, the second view's first parameter is
            // written as "Configuration2_Name1" and "Configuration2_Item1", which matches the
            // numbering used on import.
            void WriteParameter(string name, int parameterIndex, Parameter parameter)
            {
                string parameterNumber = (parameterIndex + 1).ToString();
                iniFile.WriteString(sectionId, name + "_Name" + parameterNumber, parameter.Name);
                iniFile.WriteString(sectionId, name + "_Item" + parameterNumber, parameter.Value);
            }

            iniFile.WriteString(sectionId, "Name", outputGroup.Name);
            iniFile.WriteString(sectionId, "Description", outputGroup.Description);
            iniFile.WriteString(sectionId, "TargetPrinter", GetTargetPrinterName(outputGroup));
            // One string is used as the buffer for the printer options and then for each view's
            // page options. Each Export_ToParameters call refills it before it is written.
            string parameters = null;
            outputGroup.PrinterOptions.Export_ToParameters(ref parameters);
            iniFile.WriteString(sectionId, "PrinterOptions", parameters);
            for (int i = 0, iCount = outputGroup.ViewCount; i < iCount; i++)
            {
                OutputConfiguration outputConfiguration = outputGroup.Views(i);
                // Page options are exported for every view, but they are written only when the
                // view supports a preferences form. Import reads "PageOptionsN" under the same
                // capability check.
                outputConfiguration.PageOptions.Export_ToParameters(ref parameters);
                string outputNumber = (i + 1).ToString();
                iniFile.WriteString(sectionId, "OutputType" + outputNumber, outputConfiguration.PredefinedOutput.SetName);
                iniFile.WriteString(sectionId, "OutputName" + outputNumber, outputConfiguration.ViewName);
                iniFile.WriteString(sectionId, "OutputDocumentPath" + outputNumber, outputConfiguration.DocumentPath);
                iniFile.WriteString(sectionId, "OutputVariantName" + outputNumber, outputConfiguration.VariantName);
                iniFile.WriteBoolean(sectionId, "OutputDefault" + outputNumber, outputConfiguration.Default);
                if (outputConfiguration.Supports(WS_BasicDeclarations.TOutputCapability.eCapability_PreferencesForm))
                {
                    iniFile.WriteString(sectionId, "PageOptions" + outputNumber, parameters);
                }
                // A parameter whose name and value are both empty ends the list on import.
                // Parameters after such an entry are written here but will not be read back.
                for (int j = 0, jCount = outputConfiguration.Parameters.Count; j < jCount; j++)
                {
                    WriteParameter("Configuration" + outputNumber, j, (Parameter)outputConfiguration.Parameters[j]);
                }
            }
        }

        /// <summary>
        /// Returns the output job for a category from fOutputJobs, which is indexed by the enum's
        /// numeric value. A missing job is created empty and stored first. With initialize set, a
        /// job not yet marked Initialized is filled with the category's predefined outputs. Import
        /// paths pass false so that entries from the file are added before any defaults.
        /// </summary>
        private OutputGroup GetOrCreateOutputJob(TOutputCategory outputCategory, bool initialize)
        {
            OutputGroup outputGroup = fOutputJobs[(int)outputCategory];
            if (outputGroup == null)
            {
                outputGroup = new OutputGroup(this);
                fOutputJobs[(int)outputCategory] = outputGroup;
            }
            if (initialize && !outputGroup.Initialized)
            {
                InitOutputJob(outputCategory, outputGroup);
            }
            return outputGroup;
        }

        /// <summary>
        /// Public accessor that always asks for an initialized job. Every caller therefore sees at
        /// least the category's predefined outputs.
        /// </summary>
        public OutputGroup OutputJobs(TOutputCategory outputCategory)
        {
            return GetOrCreateOutputJob(outputCategory, initialize: true);
        }

        /// <summary>
        /// Marks the group initialized and gives it the name "&lt;category string&gt; Outputs". It
        /// then adds a configuration for each predefined output of the category, but only for those
        /// where FindOrCreateOutputView returns null. Because it sets Name unconditionally, any
        /// name applied earlier is replaced by the category default.
        /// </summary>
        private void InitOutputJob(TOutputCategory category, OutputGroup outputGroup)
        {
            ConnectiveList connectiveList = new ConnectiveList();
            if (outputGroup != null)
            {
                // The flag is set before the outputs are added. A later GetOrCreateOutputJob with
                // initialize set will then not run this setup a second time.
                outputGroup.Initialized = true;
                outputGroup.Name = OutputUtils.OutputCategoryStrings[(int)category] + " Outputs";
                OutputUtils.OutputManager.GetPredefinedOutputsForCategory(category, connectiveList);
                for (int i = 0, iCount = connectiveList.Count; i < iCount; i++)
                {
                    PredefinedOutput predefinedOutput = (PredefinedOutput)connectiveList[i];
                    if (FindOrCreateOutputView(predefinedOutput) == null)
                    {
                        string description = predefinedOutput.SetDescription;
                        // Each default output configuration is named after the predefined output's
                        // description.
                        OutputConfiguration aOutput = OutputUtils.CreateOutputConfiguration(outputGroup, description, predefinedOutput, aProjectConfiguration: true, string.Empty);
                        outputGroup.Add(aOutput);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the unique-ID mapping dictionary as "Mapping1", "Mapping2" and so on in a single
        /// section. Each value is a parameter list string that holds both the SchHandle key and its
        /// mapping.
        /// </summary>
        public void Export_ToFileUniqueIdsMappings(RT_ClientServerInterface.IOptionsWriter iniFile)
        {
            TStringList schHandles = new TStringList();
            foreach (string key in fUniqueIdsMappings.Keys)
            {
                schHandles.Add(key);
            }
            // The keys are sorted first so the file's order does not depend on the dictionary's
            // enumeration order. Saving the same mappings twice therefore produces the same text.
            schHandles.Sort();
            int mappingNumber = 0;
            string sectionId = "UniqueIdsMappings";
            for (int i = 0; i < schHandles.Count; i++)
            {
                string schHandle = schHandles[i];
                mappingNumber++;
                DXP.ParameterList parameterList = new DXP.ParameterList();
                parameterList.AddParameter("SchHandle", schHandle);
                parameterList.AddParameter("UniqueIdMapping", fUniqueIdsMappings[schHandle]);
                iniFile.WriteString(sectionId, "Mapping" + mappingNumber, parameterList.ToString());
            }
        }

        /// <summary>
        /// Returns the comparison option at a position in fComparisonOptions, with no range check
        /// here.
        /// </summary>
        public Comparators.Interfaces.IComparisonOption GetComparisonOptions(int index)
        {
            return fComparisonOptions[index];
        }

        /// <summary>
        /// Linear search by object kind that returns the first option whose GetObjectKind matches,
        /// or null if none does. AddComparisonOptionsForCMRelatedObjects relies on the null result
        /// to decide what to add.
        /// </summary>
        public Comparators.Interfaces.IComparisonOption GetComparisonOptions(TWorkspaceObjectId objectId)
        {
            for (int i = 0, count = fComparisonOptions.Count; i < count; i++)
            {
                if (fComparisonOptions[i].GetObjectKind() == objectId)
                {
                    return fComparisonOptions[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Rebuilds the single SmartPDF output configuration from the "SmartPDF" section. It is
        /// created as a "Composite" output named "PCB Prints" and aimed at the PDF publish medium.
        /// The result is kept in fSmartPDFConfiguration. Nothing happens if no predefined output is
        /// named "Composite".
        /// </summary>
        private void Import_FromFileSmartPDF(RT_ClientServerInterface.IOptionsReader iniFile)
        {
            string sectionId = "SmartPDF";
            // Reads the "Configuration_NameN" key. A missing key gives an empty string, and the
            // Unnull call also turns a null result into an empty string.
            string ReadParameterName(string name, int parameterIndex)
            {
                string keyId = name + "_Name" + parameterIndex.ToString();
                return StringUtils.Unnull(iniFile.ReadString(sectionId, keyId, string.Empty));
            }

            string ReadParameterValue(string name, int parameterIndex)
            {
                string keyId = name + "_Item" + parameterIndex.ToString();
                return StringUtils.Unnull(iniFile.ReadString(sectionId, keyId, string.Empty));
            }

            string configurationName = "PCB Prints";
            string outputTypeName = "Composite";
            PredefinedOutput predefinedOutput = OutputUtils.OutputManager.GetPredefinedOutputByName(outputTypeName);
            if (predefinedOutput != null)
            {
                // The job for the Composite output's category is fetched without initialization,
                // so reading the SmartPDF section does not fill that job with its predefined
                // outputs.
                OutputGroup outputJob = GetOrCreateOutputJob(predefinedOutput.SetCategory, initialize: false);
                if (outputJob != null)
                {
                    // Setting the job's target medium to PDF affects the whole job, not just this
                    // configuration.
                    outputJob.TargetOutputMedium = outputJob.GetPublishToPDFMedium();
                    OutputConfiguration outputConfiguration = OutputUtils.CreateOutputConfiguration(outputJob, configurationName, predefinedOutput, aProjectConfiguration: true, string.Empty);
                    outputConfiguration.Default = false;
                    outputConfiguration.DocumentPath = string.Empty;
                    if (outputConfiguration.Supports(WS_BasicDeclarations.TOutputCapability.eCapability_PreferencesForm))
                    {
                        string parametersString = StringUtils.Unnull(iniFile.ReadString(sectionId, "PageOptions", string.Empty));
                        // Page options are applied only when the key is present and non-empty, and
                        // only then is PageOptionDefaultHasBeenSet marked. An absent key leaves
                        // the configuration's own defaults in place.
                        if (!string.IsNullOrEmpty(parametersString))
                        {
                            outputConfiguration.PageOptions.Import_FromParameters(parametersString);
                            outputConfiguration.PageOptionDefaultHasBeenSet = true;
                        }
                    }
                    int parameterNumber = 1;
                    string parameterValue;
                    string parameterName;
                    // Reads parameter pairs from number 1 until both name and value are empty. A
                    // pair with a value but no name gets a generated name. For example, an empty
                    // "Configuration_Name2" with "Configuration_Item2"=5 becomes
                    // "OutputConfigurationParameter2"=5.
                    do
                    {
                        parameterValue = ReadParameterValue("Configuration", parameterNumber);
                        parameterName = ReadParameterName("Configuration", parameterNumber);
                        if (!string.IsNullOrEmpty(parameterName) || !string.IsNullOrEmpty(parameterValue))
                        {
                            if (string.IsNullOrEmpty(parameterName))
                            {
                                parameterName = "OutputConfigurationParameter" + parameterNumber;
                            }
                            outputConfiguration.AddParameter(parameterName, parameterValue);
                        }
                        parameterNumber++;
                    }
                    while (!string.IsNullOrEmpty(parameterValue) || !string.IsNullOrEmpty(parameterName));
                    // The configuration is stored only if the Composite output and its job were
                    // both found. Otherwise fSmartPDFConfiguration keeps its earlier value.
                    fSmartPDFConfiguration = outputConfiguration;
                }
            }
        }

        /// <summary>
        /// Writes the SmartPDF configuration's page options and parameters under "SmartPDF".
        /// Nothing is written when none was imported or created.
        /// </summary>
        private void Export_ToFileSmartPDF(RT_ClientServerInterface.IOptionsWriter iniFile)
        {
            if (fSmartPDFConfiguration == null)
            {
                return;
            }
            string sectionId = "SmartPDF";
            // Unlike the output group version, this receives a number that is already one-based.
            // The caller passes i + 1, so the first parameter again becomes "Configuration_Name1".
            void WriteParameter(string name, int parameterIndex, Parameter parameter)
            {
                string keyId = name + "_Name" + parameterIndex;
                iniFile.WriteString(sectionId, keyId, parameter.Name);
                keyId = name + "_Item" + parameterIndex;
                iniFile.WriteString(sectionId, keyId, parameter.Value);
            }
            OutputConfiguration configuration = this.fSmartPDFConfiguration;
            string parameters = null;
            configuration.PageOptions.Export_ToParameters(ref parameters);
            if (configuration.Supports(WS_BasicDeclarations.TOutputCapability.eCapability_PreferencesForm))
            {
                iniFile.WriteString(sectionId, "PageOptions", parameters);
            }
            for (int i = 0, iCount = configuration.Parameters.Count; i < iCount; i++)
            {
                WriteParameter("Configuration", i + 1, (Parameter)configuration.Parameters[i]);
            }
        }

        /// <summary>
        /// Creates a configuration from the "Name" key of "Configuration" + index and lets it read
        /// the rest of the same section. A missing name reaches AddConfiguration as an empty
        /// string.
        /// </summary>
        public void Import_FromFileConfiguration(int index, IOptionsReader iniFile, ref bool aIsModified)
        {
            string sectionId = "Configuration" + index;
            string aName = StringUtils.Unnull(iniFile.ReadString(sectionId, "Name", string.Empty));
            Configuration configuration = AddConfiguration(aName);
            configuration.Import_FromFile(iniFile, sectionId);
        }

        /// <summary>
        /// Adds one project document from "Document" + index. Variant BOM and variant manager files
        /// are skipped entirely. A file found in storage is added as a logical document. A file not
        /// found and not already listed as missing is added as a not-valid-in-storage document and
        /// reported. The caller's modified flag is set only when the missing file is reported as
        /// one to be removed.
        /// </summary>
        public virtual void Import_FromFileDocument(int index, IOptionsReader iniFile, ref bool aIsModified)
        {
            string errorMessage = string.Empty;
            string sectionId = "Document" + index;
            string documentPath = StringUtils.Unnull(iniFile.ReadString(sectionId, "DocumentPath", string.Empty));
            
            // Shows errorMessage in the messages panel with the document's file name as the
            // source. It reads errorMessage when called, so the text appended below is included.
            void ShowErrorInMessagePanel()
            {
                ShowMessage(showMessagesPanel: true, "[Error]", errorMessage, "Project", System.IO.Path.GetFileName(documentPath), 73);
            }

            // The stored path is converted before it is used. The extension test and the storage
            // check both work on the load path, not on the text in the file.
            documentPath = GetLoadPathForDocument(documentPath);
            string extension = System.IO.Path.GetExtension(documentPath);
            if (StringUtils.SameText(extension, ".VirtualBOM") || StringUtils.SameText(extension, ".VariantManager"))
            {
                return;
            }
            SourceDocument sourceDocument = null;
            if (DXP.RtUtils.DocumentIsValidInStorage(documentPath))
            {
                sourceDocument = AddAsLogicalDocument_IgnoringHarnessFiles(documentPath);
            }
            else if (!InMissingFiles(documentPath))
            {
                sourceDocument = AddAsNotValidInStorageDocument(documentPath);
                // errorMessage is still empty here, so it becomes just the file name, for example
                // "Board.PcbDoc". The text added below completes the sentence.
                errorMessage = ((!string.IsNullOrEmpty(errorMessage)) 
                    ? errorMessage + ", " + Path.GetFileName(documentPath) 
                    : Path.GetFileName(documentPath));
            }
            if (sourceDocument != null)
            {
                // Document-specific keys are read only when a document object exists. A document
                // added as not valid in storage also gets them.
                DoImportFromFileDocument(iniFile, sectionId, sourceDocument);
            }
            if (!string.IsNullOrEmpty(errorMessage))
            {
                // When missing files are managed, the warning names the project file and the
                // document stays in the project. The method returns without setting aIsModified.
                if (EDP.RtUtils.ManageMissingFiles())
                {
                    errorMessage += string.Format(DocMissingInStorageWarn, ProjectFileName());
                    ShowErrorInMessagePanel();
                    return;
                }
                errorMessage += " could not be found and will be removed from the project.";
                // In no-GUI mode the warning is raised directly because no messages panel is
                // available to show it. Otherwise it goes to the panel.
                if (ProductFeatures.IsNoGUIMode)
                {
                    DXP.Utils.ShowWarning(errorMessage);
                }
                else
                {
                    ShowErrorInMessagePanel();
                }
                // Reporting the file as one to be removed marks the project as modified, so the
                // caller knows the project should be saved again.
                aIsModified = true;
            }
        }

        /// <summary>
        /// Adds a device sheet from "DeviceSheet" + index and restores its class generation
        /// options. A sheet not valid in storage is ignored without any message, and aIsModified is
        /// never changed here.
        /// </summary>
        public void Import_FromDeviceSheet(int index, RT_ClientServerInterface.IOptionsReader iniFile, ref bool aIsModified)
        {
            string sectionId = "DeviceSheet" + index;
            string fileName = StringUtils.Unnull(iniFile.ReadString(sectionId, "DocumentPath", string.Empty));
            fileName = GetLoadPathForDocument(fileName);
            if (DXP.RtUtils.DocumentIsValidInStorage(fileName))
            {
                SourceDocument sourceDocument = AddAsDeviceSheet(fileName);
                if (sourceDocument == null)
                {
                    return;
                }
                // These defaults apply when a key is absent: component class auto generation is
                // on, while room generation and class clusters are off.
                sourceDocument.ClassGenerationOptions.CompClassAutoEnabled = iniFile.ReadBoolean(sectionId, "ClassGenCCAutoEnabled", true);
                sourceDocument.ClassGenerationOptions.CompClassAutoRoomEnabled = iniFile.ReadBoolean(sectionId, "ClassGenCCAutoRoomEnabled", false);
                sourceDocument.ClassGenerationOptions.GenerateClassCluster = iniFile.ReadBoolean(sectionId, "GenerateClassCluster", false);
                // An absent scope key defaults to the first entry of the scope string table, which
                // the loop below then matches to the first enum value.
                string value = StringUtils.Unnull(iniFile.ReadString(sectionId, "ClassGenNCAutoScope", BasicDeclarations.DocAutoNetClassScopeStrings[0]));
                // Walks the enum from None to LocalOnly and uses the first table entry equal to
                // the stored text, with an ordinal, case-sensitive comparison. Unrecognised text
                // leaves the sheet's existing scope unchanged.
                for (RT_Workspace.TDocAutoNetClassScope tDocAutoNetClassScope = RT_Workspace.TDocAutoNetClassScope.eDocAutoNetClassScope_None; tDocAutoNetClassScope <= RT_Workspace.TDocAutoNetClassScope.eDocAutoNetClassScope_LocalOnly; tDocAutoNetClassScope = (RT_Workspace.TDocAutoNetClassScope)((int)tDocAutoNetClassScope + 1))
                {
                    if (string.Equals(value, BasicDeclarations.DocAutoNetClassScopeStrings[(int)tDocAutoNetClassScope]))
                    {
                        sourceDocument.ClassGenerationOptions.NetClassAutoScope = tDocAutoNetClassScope;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a generated document from "GeneratedDocument" + index. A file in storage is added
        /// with its revision GUID. When missing files are managed, a missing file is still added,
        /// marked missing, and warned about. Otherwise the file is only warned about and the
        /// project is flagged as modified.
        /// </summary>
        public void Import_FromFileGeneratedDocument(int index, RT_ClientServerInterface.IOptionsReader iniFile, ref bool aIsModified)
        {
            string sectionId = "GeneratedDocument" + index;
            string path = StringUtils.Unnull(iniFile.ReadString(sectionId, "DocumentPath", string.Empty));
            // warnText is a format string whose {0} is replaced by the document's file name. The
            // same name is also passed as the message source.
            void ShowWarningInMessagePanel(string warnText)
            {
                string fileName = System.IO.Path.GetFileName(path);
                ShowMessage(showMessagesPanel: true, "[Warning]", string.Format(warnText, fileName), "Project", fileName, 72);
            }
            path = GetLoadPathForDocument(path);
            if (DXP.RtUtils.DocumentIsValidInStorage(path))
            {
                SourceDocument sourceDocument = AddAsGeneratedDocument(path);
                if (sourceDocument != null)
                {
                    sourceDocument.ItemRevisionGUID = StringUtils.Unnull(iniFile.ReadString(sectionId, "DItemRevisionGUID", string.Empty));
                }
            }
            else if (EDP.RtUtils.ManageMissingFiles())
            {
                // The document is kept even though it cannot be loaded, and IsMissingInStorage
                // records that state on it. No GUID is read in this branch.
                SourceDocument sourceDocument = AddAsGeneratedDocument(path);
                if (sourceDocument != null)
                {
                    sourceDocument.IsMissingInStorage = true;
                }
                // DocMissingInStorageWarn is formatted with the project file name first, and the
                // leading "{0}" is then filled with the document name by
                // ShowWarningInMessagePanel.
                ShowWarningInMessagePanel("{0}" + string.Format(DocMissingInStorageWarn, ProjectFileName()));
            }
            else
            {
                ShowWarningInMessagePanel("{0} could not be found and will be removed from the project.");
                aIsModified = true;
            }
        }

        /// <summary>
        /// Adds a search path from "SearchPath" + index when either its Path or its Filter key is
        /// non-empty. Only the path and the subfolder flag are copied onto the new entry, and the
        /// subfolder flag defaults to true.
        /// </summary>
        public void Import_FromFileSearchPath(int index, RT_ClientServerInterface.IOptionsReader iniFile, ref bool aIsModified)
        {
            string sectionId = "SearchPath" + index;
            string path = StringUtils.Unnull(iniFile.ReadString(sectionId, "Path", string.Empty));
            string filter = StringUtils.Unnull(iniFile.ReadString(sectionId, "Filter", string.Empty));
            bool includeSubFolders;
            includeSubFolders = iniFile.ReadBoolean(sectionId, "IncludeSubFolders", argDefault: true);
            if (!string.IsNullOrEmpty(path) || !string.IsNullOrEmpty(filter))
            {
                SearchPath searchPath = new SearchPath(this);
                // The entry is added to SearchPaths before its properties are set, so it is
                // already in the list when Path and IncludeSubFolders are assigned.
                SearchPaths.Add(searchPath);
                searchPath.Path = path;
                searchPath.IncludeSubFolders = includeSubFolders;
            }
        }

        /// <summary>
        /// Reads "DeviceSheetFolder" + index and adds the folder only if its path is non-empty.
        /// Subfolders are included when the key is absent.
        /// </summary>
        public void Import_FromFileDeviceSheetFolder(int index, RT_ClientServerInterface.IOptionsReader iniFile, ref bool aIsModified)
        {
            string sectionId = "DeviceSheetFolder" + index;
            string folderPath = StringUtils.Unnull(iniFile.ReadString(sectionId, "Path", string.Empty));
            bool includeSubFolders = iniFile.ReadBoolean(sectionId, "IncludeSubFolders", true);
            if (!string.IsNullOrEmpty(folderPath))
            {
                AddDeviceSheetFolder(folderPath, includeSubFolders);
            }
            // The project-structure notification is broadcast for every section index read, including
            // ones with an empty path that added nothing.
            DXP.GlobalVars.Client.BroadcastNotification(new DocumentNotification(DXP.NotificationCode.DocumentNotificationCode.ProjectStructureChanged, ServerDocument(), null));
        }

        /// <summary>
        /// Uses the same index shift as Export_ToFileParameter. The project itself is passed as the
        /// object whose parameters are read.
        /// </summary>
        public void Import_FromFileParameter(int index, RT_ClientServerInterface.IOptionsReader iniFile, ref bool aIsModified)
        {
            Import_FromFileObjectParameter(index - 1, -1, iniFile, this);
        }

        /// <summary>
        /// Rebuilds output jobs from "OutputGroup" + index. Each numbered entry goes into the job
        /// for its predefined output's category, so one section can fill several jobs. Header
        /// values from the section are applied to the jobs these entries land in. Afterwards, every
        /// existing job is initialized, and a job whose category matches the section's Name is
        /// created if it does not exist yet.
        /// </summary>
        public void Import_FromFileOutputGroup(int index, RT_ClientServerInterface.IOptionsReader iniFile, ref bool aIsModified)
        {
            OutputGroup outputGroup;
            string sectionId = "OutputGroup" + index;
            string groupName = StringUtils.Unnull(iniFile.ReadString(sectionId, "Name", string.Empty));
            string groupDescription = StringUtils.Unnull(iniFile.ReadString(sectionId, "Description", string.Empty));
            string printerName = StringUtils.Unnull(iniFile.ReadString(sectionId, "TargetPrinter", string.Empty));
            string printerOptionsString = StringUtils.Unnull(iniFile.ReadString(sectionId, "PrinterOptions", string.Empty));
            string ReadParameterName(string name, int parameterIndex)
            {
                string keyId = name + "_Name" + parameterIndex.ToString();
                return StringUtils.Unnull(iniFile.ReadString(sectionId, keyId, string.Empty));
            }
            string ReadParameterValue(string name, int parameterIndex)
            {
                string keyId = name + "_Item" + parameterIndex.ToString();
                return StringUtils.Unnull(iniFile.ReadString(sectionId, keyId, string.Empty));
            }
            // Applies the section's header values to the current outputGroup. Printer options,
            // name and description are cleared after their first use, so only the first job
            // reached receives them. The printer name is not cleared and is applied every time
            // this runs.
            void SetOutputGroupProperties()
            {
                if (!string.IsNullOrEmpty(printerOptionsString))
                {
                    outputGroup.PrinterOptions.Import_FromParameters(printerOptionsString);
                    printerOptionsString = string.Empty;
                }
                if (!string.IsNullOrEmpty(groupName))
                {
                    outputGroup.Name = groupName;
                    groupName = string.Empty;
                }
                if (!string.IsNullOrEmpty(groupDescription))
                {
                    outputGroup.Description = groupDescription;
                    groupDescription = string.Empty;
                }
                if (!string.IsNullOrEmpty(printerName))
                {
                    outputGroup.TargetPrinterName = printerName;
                }
            }
            bool foundOutputConfiguration;
            int outputNumber = 1;
            do
            {
                string outputName = StringUtils.Unnull(iniFile.ReadString(sectionId, "OutputName" + outputNumber, string.Empty));
                string outputTypeName = StringUtils.Unnull(iniFile.ReadString(sectionId, "OutputType" + outputNumber, string.Empty));
                string outputDocumentPath = StringUtils.Unnull(iniFile.ReadString(sectionId, "OutputDocumentPath" + outputNumber, string.Empty));
                bool @default = iniFile.ReadBoolean(sectionId, "OutputDefault" + outputNumber, argDefault: false);
                string outputVariantName = StringUtils.Unnull(iniFile.ReadString(sectionId, "OutputVariantName" + outputNumber, string.Empty));
                // An entry counts as present when it has a name or a type. The outer loop ends at
                // the first number lacking both, so a gap in the numbering hides every later
                // entry.
                foundOutputConfiguration = (!string.IsNullOrEmpty(outputName) || !string.IsNullOrEmpty(outputTypeName));
                if (foundOutputConfiguration)
                {
                    PredefinedOutput predefinedOutput = OutputUtils.OutputManager.GetPredefinedOutputByName(outputTypeName);
                    // An entry whose type is not a known predefined output is skipped, but reading
                    // still continues with the next number.
                    if (predefinedOutput != null)
                    {
                        outputGroup = GetOrCreateOutputJob(predefinedOutput.SetCategory, initialize: false);
                        // An entry whose type the group already holds is not added, and reading
                        // continues with the next entry.
                        bool typeAlreadyHeld = false;
                        for (int j = 0, jCount = outputGroup.ViewCount; j < jCount; j++)
                        {
                            if (string.Equals(outputGroup.Views(j).PredefinedOutput.SetName, outputTypeName))
                            {
                                typeAlreadyHeld = true;
                            }
                        }
                        if (!typeAlreadyHeld)
                        {
                            // The new configuration is added to the job before its default flag,
                            // document path and variant are set from the file.
                            OutputConfiguration outputConfiguration = OutputUtils.CreateOutputConfiguration(outputGroup, outputName, predefinedOutput, aProjectConfiguration: true, string.Empty);
                            outputGroup.Add(outputConfiguration);
                            outputConfiguration.Default = @default;
                            outputConfiguration.DocumentPath = outputDocumentPath;
                            outputConfiguration.VariantName = outputVariantName;
                            // Header values are applied only after a configuration is actually
                            // added. A section whose entries are all skipped leaves groupName set,
                            // which enables the category match after the loop.
                            SetOutputGroupProperties();
                            if (outputConfiguration.Supports(WS_BasicDeclarations.TOutputCapability.eCapability_PreferencesForm))
                            {
                                string parametersString = StringUtils.Unnull(iniFile.ReadString(sectionId, "PageOptions" + outputNumber, string.Empty));
                                if (!string.IsNullOrEmpty(parametersString))
                                {
                                    outputConfiguration.PageOptions.Import_FromParameters(parametersString);
                                    outputConfiguration.PageOptionDefaultHasBeenSet = true;
                                }
                            }
                            // Parameters use the same numbering and stop rule as the SmartPDF
                            // section, with keys prefixed by "Configuration" plus the entry
                            // number, for example "Configuration2_Item1".
                            int parameterNumber = 1;
                            string parameterValue;
                            string parameterName;
                            do
                            {
                                parameterValue = ReadParameterValue("Configuration" + outputNumber, parameterNumber);
                                parameterName = ReadParameterName("Configuration" + outputNumber, parameterNumber);
                                if (!string.IsNullOrEmpty(parameterName) || !string.IsNullOrEmpty(parameterValue))
                                {
                                    if (string.IsNullOrEmpty(parameterName))
                                    {
                                        parameterName = "OutputConfigurationParameter" + parameterNumber;
                                    }
                                    outputConfiguration.AddParameter(parameterName, parameterValue);
                                }
                                parameterNumber++;
                            }
                            while (!string.IsNullOrEmpty(parameterValue) || !string.IsNullOrEmpty(parameterName));
                        }
                    }
                }
                outputNumber++;
            }
            while (foundOutputConfiguration);
            // Runs over every category from Validation to Other. Each job that already exists is
            // initialized, which adds the category's predefined outputs after the imported ones
            // and sets the category default name.
            for (TOutputCategory category = TOutputCategory.eOutput_Validation; category <= TOutputCategory.eOutput_Other; category = (TOutputCategory)((int)category + 1))
            {
                outputGroup = fOutputJobs[(int)category];
                bool setProperties = false;
                // A job is created from the section's name alone when no job exists for a category
                // and the leftover groupName equals "<category string> Outputs". This lets a
                // section with no usable entries still create its job.
                if (outputGroup == null && string.Equals(groupName, OutputUtils.OutputCategoryStrings[(int)category] + " Outputs"))
                {
                    outputGroup = GetOrCreateOutputJob(category, initialize: false);
                    setProperties = true;
                }
                if (outputGroup != null)
                {
                    InitOutputJob(category, outputGroup);
                    // For a job created by name match, the header values are applied after
                    // InitOutputJob. The printer options and description from the file are
                    // therefore kept even though initialization reset the name.
                    if (setProperties)
                    {
                        SetOutputGroupProperties();
                    }
                }
            }
        }

        /// <summary>
        /// Appends one suffix pair from "DiffPairSuffix" + index. Missing keys become empty
        /// strings, and the pair is added even when both are empty.
        /// </summary>
        public void Import_FromFileDiffPairSuffixes(int index, RT_ClientServerInterface.IOptionsReader iniFile, ref bool aIsModified)
        {
            string sectionId = "DiffPairSuffix" + index;
            WS_BasicDeclarations.TDiffPairSuffix diffPair = new WS_BasicDeclarations.TDiffPairSuffix();
            diffPair.Positive = StringUtils.Unnull(iniFile.ReadString(sectionId, "Positive", string.Empty));
            diffPair.Negative = StringUtils.Unnull(iniFile.ReadString(sectionId, "Negative", string.Empty));
            DiffPairSuffixes.Add(diffPair);
        }

        /// <summary>
        /// Restores external parameters from every section whose name starts with "Generic_",
        /// compared case-insensitively. The prefix is removed to get the parameter's section, so
        /// "Generic_Foo" becomes "Foo".
        /// </summary>
        public void Import_FromFileExternalParameters(RT_ClientServerInterface.IOptionsReader iniFile)
        {
            RT_CommonInterfaces.IStrings sections = iniFile.GetSections(string.Empty);
            for (int i = 0, iCount = sections.GetCount(); i < iCount; i++)
            {
                string sectionName = sections.GetItem(i);
                if (sectionName.StartsWith("Generic_", StringComparison.OrdinalIgnoreCase))
                {
                    TStringList keys = new TStringList();
                    string section = sectionName.Substring("Generic_".Length, sectionName.Length - "Generic_".Length);
                    // ReadSection returns the section's key names as text. Assigning it to Text
                    // splits that text into one key per line.
                    keys.Text = iniFile.ReadSection(sectionName);
                    for (int j = 0, jCount = keys.Count; j < jCount; j++)
                    {
                        // An existing parameter with the same section and name is reused, and only
                        // its value is overwritten. Importing the same file twice therefore does
                        // not add duplicate entries.
                        ExternalParameter externalParameter = FindExternalParameter(section, keys[j]);
                        if (externalParameter == null)
                        {
                            externalParameter = new ExternalParameter(this);
                            externalParameter.Section = section;
                            externalParameter.Name = keys[j];
                            ExternalParameters.Add(externalParameter);
                        }
                        externalParameter.Value = StringUtils.Unnull(iniFile.ReadString(sectionName, keys[j], string.Empty));
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the unique-ID mappings with "Mapping1", "Mapping2" and so on, read until a
        /// number is missing. Missing Mapping3 stops the read even if Mapping4 exists.
        /// </summary>
        public void Import_FromFileUniqueIdsMappings(RT_ClientServerInterface.IOptionsReader iniFile)
        {
            fUniqueIdsMappings.Clear();
            int mappingNumber = 1;
            string sectionId = "UniqueIdsMappings";
            while (iniFile.ValueExists(sectionId, "Mapping" + mappingNumber))
            {
                DXP.ParameterList parameterList = new DXP.ParameterList(StringUtils.Unnull(iniFile.ReadString(sectionId, "Mapping" + mappingNumber, string.Empty)));
                string schHandle = null;
                string uniqueIdMapping = null;
                // An entry missing either the SchHandle or the UniqueIdMapping parameter is
                // skipped, but the count still advances. A repeated SchHandle keeps the value read
                // last.
                if (parameterList.GetParameterAsString("SchHandle", ref schHandle) && parameterList.GetParameterAsString("UniqueIdMapping", ref uniqueIdMapping))
                {
                    fUniqueIdsMappings[schHandle] = uniqueIdMapping;
                }
                mappingNumber++;
            }
        }

        /// <summary>
        /// Returns the simple type name "Configuration" by default. Derived project types can
        /// override it to report their own configuration class name.
        /// </summary>
        protected virtual string GetConfigurationClassName()
        {
            return typeof(Configuration).Name;
        }

        /// <summary>
        /// Returns the first configuration whose name matches by SameText, or null if none does.
        /// </summary>
        public Configuration GetConfigurationByName(string configurationName)
        {
            for (int i = 0, iCount = GetConfigurationCount(); i < iCount; i++)
            {
                if (StringUtils.SameText(configurationName, GetConfiguration(i).Name))
                {
                    return GetConfiguration(i);
                }
            }
            return null;
        }


        /// <summary>
        /// Fills in the vault GUID of a managed project that lacks one. It needs a managed project
        /// GUID, an empty VaultGUID, an available enterprise vault GUID, a signed-in user and a
        /// projects service. If the server does not know the project, nothing changes.
        /// </summary>
        public void FixMissingVaultGUID()
        {
            if (!string.IsNullOrEmpty(ManagedProjectGUID) && string.IsNullOrEmpty(VaultGUID) && !string.IsNullOrEmpty(WorkspaceUtils.EnterpriseVaultGUID()))
            {
                Rt_EDMS.IEDMS_DXPServerManager serverManager = Edms.GetDxpServerManager();
                if (serverManager?.GetUserInfo() == null)
                {
                    return;
                }
                IEDMS_ManagedProjectsService projectsService = serverManager.GetProjectsService();
                if (projectsService == null)
                {
                    return; 
                }
                string errorMessage;
                object managedProject = projectsService.GetProjectByGUID(ManagedProjectGUID, out errorMessage);
                if (managedProject != null)
                {
                    VaultGUID = WorkspaceUtils.EnterpriseVaultGUID();
                    ReleaseVaultName = WorkspaceUtils.EnterpriseVaultName();
                    // The project is saved to its own file right away so the new vault fields are
                    // stored, and the workspace is then notified of the change.
                    Export_ToFile(ProjectFullPath());
                    BasicUtils.TheWorkspace.NotifyWorkspace(RT_Workspace.TWorkspaceNotification.Floating, null);
                }
            }
        }

        /// <summary>
        /// Makes sure fComparisonOptions holds an option for each of these object kinds. Because
        /// every add is guarded by a lookup, calling this again does not add a second option of a
        /// kind already present.
        /// </summary>
        void AddComparisonOptionsForCMRelatedObjects()
        {
            ComparisonManager.Interfaces.IComparisonManager cm = Core.IoCProvider.Resolve<ComparisonManager.Interfaces.IComparisonManager>();
            if (GetComparisonOptions(TWorkspaceObjectId.eIdDocumentIntegratedLib) == null)
            {
                fComparisonOptions.Add(cm.CreateComparisonOption(TWorkspaceObjectId.eIdDocumentIntegratedLib));
            }
            if (GetComparisonOptions(TWorkspaceObjectId.eIdFullComponent) == null)
            {
                fComparisonOptions.Add(cm.CreateComparisonOption(TWorkspaceObjectId.eIdFullComponent));
            }
            if (GetComparisonOptions(TWorkspaceObjectId.eIdParameter) == null)
            {
                fComparisonOptions.Add(cm.CreateComparisonOption(TWorkspaceObjectId.eIdParameter));
            }
            if (GetComparisonOptions(TWorkspaceObjectId.eIdPart) == null)
            {
                fComparisonOptions.Add(cm.CreateComparisonOption(TWorkspaceObjectId.eIdPart));
            }
            if (GetComparisonOptions(TWorkspaceObjectId.eIdFullComponent) == null)
            {
                fComparisonOptions.Add(cm.CreateComparisonOption(TWorkspaceObjectId.eIdFullComponent));
            }
        }

        /// <summary>
        /// Compares each logical document's full path with documentPath through SameText. Only
        /// logical documents are searched, not generated or missing ones.
        /// </summary>
        public bool HasLogicalDocument(string documentPath)
        {
            for (int i = 0, iCount = LogicalDocuments.Count; i < iCount; i++)
            {
                if (StringUtils.SameText(LogicalDocuments[i].FullPath, documentPath))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Gives each project variant a description that is unique within the project. Every
        /// variant's current description is passed to GetNextUniqueString together with one shared
        /// list, so each later variant is checked against the same list as the earlier ones.
        /// </summary>
        public void SetUniqueProjectVariantDescriptions()
        {
            TSortedUniqueStringList usedDescriptions = new TSortedUniqueStringList();
            for (int i = 0, iCount = VariantManager.DM_VariantCount(); i < iCount; i++)
            {
                IProjectVariant variant = VariantManager.DM_Variant(i);
                variant.DM_SetDescription(DXP.RtUtils.GetNextUniqueString(usedDescriptions, variant.DM_Description(), true));
            }
        }

        /// <summary>
        /// Normalises the relative output and log folder paths. A path equal to its default becomes
        /// blank, as the CleanRelativePathOrBlankIfDefault name says. The properties are written
        /// back only when either value changed, and the return value reports whether they were.
        /// </summary>
        public bool CleanUpProjectOptions()
        {
            string outputPath = CleanRelativePathOrBlankIfDefault(RelativeOutputPath, RelativeOutputPathDefault());
            string logFolderPath = CleanRelativePathOrBlankIfDefault(RelativeLogFolderPath, RelativeLogFolderPathDefault());
            bool result = !string.Equals(RelativeOutputPath, outputPath) || !string.Equals(RelativeLogFolderPath, logFolderPath);
            if (result)
            {
                RelativeOutputPath = outputPath;
                RelativeLogFolderPath = logFolderPath;
            }
            return result;
        }

        /// <summary>
        /// Returns the suffix "s" for counts above one and an empty string otherwise. For example,
        /// 2 gives "s", while 1, 0 and negative counts give "".
        /// </summary>
        static string Plural(int aNumber)
        {
            if (aNumber > 1)
            {
                return "s";
            }
            return string.Empty;
        }

        /// <summary>
        /// Finds a document by file name, not by full path, searching logical, generated, control
        /// panel and missing documents in that order. The first match wins, so a logical document
        /// hides a generated one with the same file name.
        /// </summary>
        public SourceDocument GetDocumentFromName(string documentName)
        {
            for (int i = 0, iCount = LogicalDocuments.Count; i < iCount; i++)
            {
                SourceDocument sourceDocument = LogicalDocuments[i];
                if (StringUtils.SameText(sourceDocument.FileName, documentName))
                {
                    return sourceDocument;
                }
            }
            for (int j = 0, jCount = GeneratedDocuments.Count; j < jCount; j++)
            {
                SourceDocument sourceDocument = (SourceDocument)GeneratedDocuments[j];
                if (StringUtils.SameText(sourceDocument.FileName, documentName))
                {
                    return sourceDocument;
                }
            }
            for (int k = 0, kCount = ControlPanelDocuments.Count; k < kCount; k++)
            {
                SourceDocument sourceDocument = (SourceDocument)ControlPanelDocuments[k];
                if (StringUtils.SameText(sourceDocument.FileName, documentName))
                {
                    return sourceDocument;
                }
            }
            for (int l = 0, lCount = MissingFiles.Count; l < lCount; l++)
            {
                SourceDocument sourceDocument = (SourceDocument)MissingFiles[l];
                if (StringUtils.SameText(sourceDocument.FileName, documentName))
                {
                    return sourceDocument;
                }
            }
            return null;
        }
    }
}
