/*
 * Presents an output configuration to the workspace interfaces as an outputer, forwarding nearly
 * every call to the adapted OutputConfiguration object and converting between interface and class
 * types at the boundary. Interface arguments such as mediums, configurations, jobs and documents
 * are turned into their classes with Adapters.ToClass, with null passed on as null. Class results
 * are turned back into interfaces with BasicUtils.ObjectSupports. Text that callers pass in a
 * StringBuilder is copied into a ref string and copied back after the call. Variant and print
 * settings are written through to the owning OutputGroup and to the page options, and the
 * generation steps are exposed as separate calls that the caller sequences: BeginOutputGeneration,
 * PreProcess, Generate_MetaPages, PostProcess and FinishOutputGeneration.
 */
using System;
using System.Text;
using DXP;
using System.Runtime.CompilerServices;

using System.Resources;



namespace Melnotro.WorkspaceManager.DataModel
{

    /// <summary>
    /// Base adapter for the output configuration kinds in this namespace: the PCB and schematic
    /// print adapters derive from it and add their type-specific members on top of this shared
    /// outputer surface.
    /// </summary>
    internal class OutputConfigurationAdapter : ConnectiveAdapter, RT_Workspace.IOutputer, RT_Workspace.IDMObject, WS_Interfaces.IWSM_Outputer
    {
        public OutputConfigurationAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject)
        {
        }

        /// <summary>
        /// Fetched through GetAdaptedObject on each access, so this adapter keeps no reference of
        /// its own to the configuration.
        /// </summary>
        private OutputConfiguration AdaptedObject
        {
            get { return GetAdaptedObject<OutputConfiguration>(); }
        }

        public void DM_AddParameter(string argName, string argValue)
        {
            // Adding goes through DM_AddParameterBase from the base adapter rather than touching
            // AdaptedObject.Parameters directly, unlike the clear and delete methods below.
            this.DM_AddParameterBase(argName, argValue); }

        public void DM_ClearConfigurationLevelVariant()
        {
            // Clearing undoes the scope change that DM_SetConfigurationLevelVariant makes: the
            // group's variant scope is reset first, then the variant name is emptied on both the
            // owning group and this configuration so the two stay in step.
            AdaptedObject.OutputGroup.ResetVariantScope();
            AdaptedObject.OutputGroup.ConfigurationLevelVariant = string.Empty;
            AdaptedObject.ConfigurationLevelVariant = string.Empty;
        }

        public void DM_ClearParameters()
        {AdaptedObject.Parameters.FreeAll(); }

        public void DM_DeleteParameter(int argIndex)
        {
            // argIndex must be a valid position in Parameters, because both the indexer and Delete
            // use it.
            AdaptedObject.Parameters[argIndex] = null;
            AdaptedObject.Parameters.Delete(argIndex);
        }

        public bool DM_EditProperties()
        { return AdaptedObject.EditProperties(false); }

        public bool DM_Generate_OutputFiles(StringBuilder argGeneratedFilename)
        {
            // The builder's text is copied into a string so it can be passed by ref; after the
            // call the builder is emptied and refilled with whatever the callee left in the
            // string. For example, if the builder holds "a" and Generate_OutputFilesIntf sets the
            // string to "a,b", the caller's builder ends up holding "a,b".
            String s = argGeneratedFilename.ToString();
            bool Result = AdaptedObject.Generate_OutputFilesIntf(ref s);
            argGeneratedFilename.Clear();
            argGeneratedFilename.Append(s);
            return Result;
        }

        /// <summary>
        /// Takes the same generation path as the StringBuilder overload, for callers that can pass
        /// a string by ref directly, so no copying is needed.
        /// </summary>
        public bool DM_Generate_OutputFiles(ref string argGeneratedFilenames)
        { return AdaptedObject.Generate_OutputFilesIntf(ref argGeneratedFilenames); }

        public bool DM_Generate_OutputFilesTo(String argOutputDirectory, StringBuilder argParameterOverrides)
        {
            // argParameterOverrides goes both ways, as in the StringBuilder overload above: its
            // text is handed to Generate_OutputFilesTo by ref and the builder is replaced with the
            // value that comes back, while argOutputDirectory is only read.
            String s = argParameterOverrides.ToString();
            bool Result = AdaptedObject.Generate_OutputFilesTo(argOutputDirectory, ref s);
            argParameterOverrides.Clear();
            argParameterOverrides.Append(s);
            return Result;
        }

        public bool DM_Generate_Report(ref string argGeneratedFilename, ref string argTemplateFilename)
        {
            return false;
        }

        public string DM_GeneratorName()
        { return AdaptedObject.GeneratorName(); }

        public string DM_GetDescription()
        {
            // A configuration with no predefined output has no description, so an empty string is
            // returned instead of dereferencing null.
            if (AdaptedObject.PredefinedOutput != null)
                return AdaptedObject.PredefinedOutput.SetDescription;
            else
                return string.Empty;
        }

        public string DM_GetDocumentKind()
        {
            // When no predefined output is attached, this returns the literal "Unknown" rather
            // than an empty string, so callers comparing kinds always get a non-empty value.
            if (AdaptedObject.PredefinedOutput != null)
                return AdaptedObject.PredefinedOutput.FirstDocumentKind();
            else
                return "Unknown";
        }

        public string DM_GetDocumentPath()
        {
            // A null or empty stored path is replaced by GetDefaultDocumentString;
            // DM_GetRawDocumentPath and GetDocumentPath return the stored value without this
            // fallback.
            String TempVar = AdaptedObject.DocumentPath;
            if (string.IsNullOrEmpty(TempVar))
                TempVar = AdaptedObject.GetDefaultDocumentString();

            return TempVar;
        }

        public RT_Workspace.TOutputCategory DM_GetOutputCategory()
        {
            return AdaptedObject.OutputCategory;
        }

        public string DM_GetRawDocumentPath()
        {
            return AdaptedObject.DocumentPath;
        }

        public string DM_GetState_VariantName()
        { return AdaptedObject.VariantName; }

        public string DM_GetViewName()
        { return AdaptedObject.ViewName; }

        public RT_Workspace.IPredefinedOutput DM_PredefinedOutput()
        {
            // The class instance is returned as the interface that BasicUtils.ObjectSupports fills
            // into RESULT; the first valid document, the output group and the pages below are
            // returned the same way.
            BasicUtils.ObjectSupports(AdaptedObject.PredefinedOutput, out RT_Workspace.IPredefinedOutput RESULT);
            return RESULT;
        }

        public void DM_SetConfigurationLevelVariant(string argVariant)
        {
            // SetConfigurationLevelVariant further down stores the name only on this
            // configuration. This method instead switches the owning group's variant scope to
            // configuration level and writes the same name to both the group and the
            // configuration.
            AdaptedObject.OutputGroup.SetVariantScopeToConfigurationLevel();
            AdaptedObject.OutputGroup.ConfigurationLevelVariant = StringUtils.Unnull(argVariant);
            AdaptedObject.ConfigurationLevelVariant = StringUtils.Unnull(argVariant);
        }

        public void DM_SetDocumentPath(string argDocPath)
        {
            AdaptedObject.DocumentPath = StringUtils.Unnull(argDocPath);
        }

        public void DM_SetPrintMode(bool argFitPrintToPage)
        {
            // The page options record is fetched, edited and handed back through SetOptions, so
            // the change goes through the page options' setter. Fitting the document on the page
            // and a custom scale are the only two modes this method can select.
            RT_Outputs.TPageOptionsRecord tempVar = AdaptedObject.PageOptions.GetOptions();
            if (argFitPrintToPage)
            {
                tempVar.PrintScaleMode = RT_Outputs.TPrintScaleMode.ePrintScaleFitDocumentOnPage;
            }
            else
            {
                tempVar.PrintScaleMode = RT_Outputs.TPrintScaleMode.ePrintScaleModeCustomScale;
            }

            AdaptedObject.PageOptions.SetOptions(tempVar);
        }

        public void DM_SetPrintScale(double argPrintScale)
        {
            // Only PrintScale is changed and PrintScaleMode is left as it was, so choosing the
            // mode is left to DM_SetPrintMode.
            RT_Outputs.TPageOptionsRecord tempVar = AdaptedObject.PageOptions.GetOptions();
            tempVar.PrintScale = argPrintScale;
            AdaptedObject.PageOptions.SetOptions(tempVar);
        }

        public void DM_SetState_VariantName(string argValue)
        { AdaptedObject.VariantName = StringUtils.Unnull(argValue); }

        public void DM_SetViewName(string argValue)
        { AdaptedObject.ViewName = StringUtils.Unnull(argValue); }

        public string DM_SharedConfiguration()
        {
            if (AdaptedObject.PredefinedOutput != null)
                return AdaptedObject.PredefinedOutput.SharedConfiguration;
            else
                return string.Empty;
        }

        public bool DM_SupportsVariants()
        {return AdaptedObject.SupportsVariants(); }

        public string DM_ViewName()
        { return AdaptedObject.ViewName; }

        public void BeginOutputGeneration(out bool argLocallyLoaded, bool argSkipDocumentLoad)
        {
            // The argLocallyLoaded flag is set by the adapted object and is the counterpart of the
            // argLocallyLoaded parameter that FinishOutputGeneration takes.
            AdaptedObject.BeginOutputGeneration(out argLocallyLoaded, argSkipDocumentLoad);
        }

        public bool CanEnableForOutputMedium(WS_Interfaces.IWSM_OutputMedium argOutputMedium)
        {
            // The interface argument is cast to RT_Workspace.IDMObject before conversion, so a
            // non-null medium that does not implement it throws InvalidCastException; null is
            // passed on as null without calling ToClass. CopyTo, IsEqualTo and the setters below
            // convert their arguments the same way.
            return AdaptedObject.CanEnableForOutputMedium(argOutputMedium != null ? Adapters.ToClass< OutputMedium>((RT_Workspace.IDMObject) argOutputMedium) : null);
        }

        public bool CanPasteInMode(string argPasteMode)
        {
            return AdaptedObject.CanPasteInMode(argPasteMode);
        }

        public void CopyTo(WS_Interfaces.IWSM_Outputer argTarget)
        {
            AdaptedObject.CopyTo(argTarget != null ? Adapters.ToClass< OutputConfiguration>((RT_Workspace.IDMObject) argTarget) : null);
        }

        public void DisableForOutputMedium(string argOutputMediumName)
        {
            AdaptedObject.DisableForOutputMedium(argOutputMediumName);
        }

        public bool DoEditProperties(bool argReadOnly)
        {
            return AdaptedObject.DoEditProperties(argReadOnly);
        }

        public bool EnabledForBatch()
        {
            return AdaptedObject.EnabledForBatch();
        }

        public void EnableForOutputMedium(string argOutputMediumName)
        {
            AdaptedObject.EnableForOutputMedium(argOutputMediumName);
        }

        public void FinishOutputGeneration(bool argLocallyLoaded, bool argReleaseGenerator)
        {
            AdaptedObject.FinishOutputGeneration(argLocallyLoaded, argReleaseGenerator);
        }

        public bool Generate_MetaPages(RT_Workspace.IPublisher argPublisher, WS_BasicDeclarations.TOutputFlags argFlags, bool argIsExportToPDF)
        {
            return AdaptedObject.Generate_MetaPages(argPublisher, argFlags, argIsExportToPDF);
        }

        public string GetConfigurationLevelVariant()
        {
            return AdaptedObject.ConfigurationLevelVariant;
        }

        public RT_Outputs.IOutputGenerator GetCurrentOutputGenerator()
        {
            return AdaptedObject.GetCurrentOutputGenerator();
        }

        public string GetDefaultDocumentString()
        {
            return AdaptedObject.GetDefaultDocumentString();
        }

        public string GetDocumentPath()
        {
            return AdaptedObject.DocumentPath;
        }

        public bool GetEnabledForOutputMedium(string argOutputMediumName)
        {
            return AdaptedObject.EnabledForOutputMedium(argOutputMediumName);
        }

        public WS_Interfaces.IWSM_Document GetFirstValidDocument()
        {
            BasicUtils.ObjectSupports(AdaptedObject.GetFirstValidDocument(), out WS_Interfaces.IWSM_Document RESULT);
            return RESULT;
        }

        public string GetGenExplicitTargetFileName()
        {
            return AdaptedObject.GenExplicitTargetFileName;
        }

        public bool GetIsDefault()
        {
            return AdaptedObject.Default;
        }

        public WS_Interfaces.IWSM_OutputJob GetOutputGroup()
        {
            BasicUtils.ObjectSupports(AdaptedObject.OutputGroup, out WS_Interfaces.IWSM_OutputJob RESULT);
            return RESULT;
        }

        /// <summary>
        /// Pages are read one at a time by index through GetPage, and PageCount below reports how
        /// many pages there are.
        /// </summary>
        public WS_Interfaces.IWSM_GeneratedPage GetPages(int argIndex)
        {
            BasicUtils.ObjectSupports(AdaptedObject.GetPage(argIndex), out WS_Interfaces.IWSM_GeneratedPage RESULT);
            return RESULT;
        }

        public int GetPrintOrderForOutputMedium(string argOutputMediumName)
        {
            return AdaptedObject.PrintOrderForOutputMedium(argOutputMediumName);
        }

        public void Import_FromExternalView(RT_Outputs.IOutputGenerator argOutputGenerator)
        {
            AdaptedObject.Import_FromExternalView(argOutputGenerator);
        }

        public bool IsEqualTo(WS_Interfaces.IWSM_Outputer argAnotherOutputConfiguration)
        {
            return AdaptedObject.IsEqualTo(argAnotherOutputConfiguration != null ? Adapters.ToClass< OutputConfiguration>((RT_Workspace.IDMObject) argAnotherOutputConfiguration) : null);
        }

        public bool IsMissingFiles()
        {
            return AdaptedObject.IsMissingFiles();
        }

        public bool IsSupportedDocumentFileKind(string argDocumentKind)
        {
            return AdaptedObject.IsSupportedDocumentFileKind(argDocumentKind);
        }

        public int OutputValues_DocumentCount()
        {
            // Output values are exposed as a document count, per-document data by index, and a
            // separate page-set count; each index given to OutputValues_DocumentData is passed
            // unchanged to GetDocumentData.
            return AdaptedObject.OutputValues.GetDocumentCount();
        }

        public RT_Outputs.TDocumentOutputValues OutputValues_DocumentData(int argIndex)
        {
            return AdaptedObject.OutputValues.GetDocumentData(argIndex);
        }

        public int OutputValues_PageSetCount()
        {
            return AdaptedObject.OutputValues.GetPageSetCount();
        }

        public int PageCount()
        {
            return AdaptedObject.PageCount();
        }

        public WS_Interfaces.IWSM_PageOptions PageOptions()
        {
            return AdaptedObject.PageOptions;
        }

        public void PostProcess(bool argProcessingBatch, bool argReportStatus)
        {
            AdaptedObject.PostProcess(argProcessingBatch, argReportStatus);
        }

        /// <summary>
        /// Converts the incoming document to its SourceDocument class, and leaves it null when no
        /// document is given; the document PreProcess returns is passed back in argDocument.
        /// </summary>
        public bool PreProcess(string argOutJobFileName, ref WS_Interfaces.IWSM_Document argDocument, ref WS_BasicDeclarations.TDataSourceKind argDataSourceKind, bool argProcessingBatch, bool argReportStatus, bool argSkipDocumentLoad)
        {

            SourceDocument document = null;
            if (argDocument != null)
            {
                // The interface argument is converted to its SourceDocument class.
                document = argDocument.ToClass<SourceDocument>();
            }

            // argDataSourceKind is forwarded by ref with no conversion, so any change PreProcess
            // makes reaches the caller directly. The document, by contrast, has to be converted
            // both on the way in and on the way back.
            bool result = AdaptedObject.PreProcess(argOutJobFileName, ref document, ref argDataSourceKind, argProcessingBatch, argReportStatus, argSkipDocumentLoad);

            // argDocument is updated with the document PreProcess returns.
            BasicUtils.ObjectSupports(document, out WS_Interfaces.IWSM_Document resultDocument);
            // The assignment is unconditional, so argDocument is replaced even when PreProcess
            // leaves the document unchanged.
            argDocument = resultDocument;

            return result;
        }

        public bool Preview_MetaPages()
        {
            return AdaptedObject.Preview_MetaPages();
        }

        public bool ProjectConfiguration()
        {
            return AdaptedObject.ProjectConfiguration;
        }

        public void ReportStatistics()
        {
            AdaptedObject.ReportStatistics();
        }

        public bool RunExternalPropertiesForm(bool argReadOnly)
        {
            return AdaptedObject.RunExternalPropertiesForm(argReadOnly);
        }

        public void SendToClipboard_MetaPage(int argPageNumber)
        {
            AdaptedObject.SendToClipboard_MetaPage(argPageNumber);
        }

        public void SendToPrinter_MetaPage(int argPageNumber)
        {
            AdaptedObject.SendToPrinter_MetaPage(argPageNumber);
        }

        public bool SendToPrinter_MetaPages()
        {
            return AdaptedObject.SendToPrinter_MetaPages();
        }

        public void SendToPrinter_MetaPagesRange(int argFirstPage, int argLastPage)
        {
            AdaptedObject.SendToPrinter_MetaPagesRange(argFirstPage, argLastPage);
        }

        public void SetConfigurationLevelVariant(string argValue)
        {
            AdaptedObject.ConfigurationLevelVariant = StringUtils.Unnull(argValue);
        }

        public void SetDocumentPath(string argValue)
        {
            AdaptedObject.DocumentPath = StringUtils.Unnull(argValue);
        }

        public void SetGenExplicitTargetFileName(string argValue)
        {
            AdaptedObject.GenExplicitTargetFileName = StringUtils.Unnull(argValue);
        }

        public void SetIsDefault(bool argValue)
        {
            AdaptedObject.Default = argValue;
        }

        public void SetOutputGroup(WS_Interfaces.IWSM_OutputJob argValue)
        {
            // The cast binds to argValue before the comparison, so this is the same null check
            // used elsewhere. The stored OutputGroup is the job whose variant scope
            // DM_SetConfigurationLevelVariant and DM_ClearConfigurationLevelVariant change.
            AdaptedObject.OutputGroup = (WS_Interfaces.IWSM_OutputJob) argValue != null ? Adapters.ToClass< OutputGroup>((RT_Workspace.IDMObject) argValue) : null;
        }

        public void SetOwnerOutputjobFileFullPath(string argFullPath)
        {
             AdaptedObject.SetOwnerOutputjobFileFullPath(StringUtils.Unnull(argFullPath));
        }

        public void SetPageDefaultsIfNecessary()
        {
            AdaptedObject.SetPageDefaultsIfNecessary();
        }

        public void SetPrintOrderForOutputMedium(string argOutputMediumName, int argValue)
        {
            AdaptedObject.SetPrintOrderForOutputMedium(StringUtils.Unnull(argOutputMediumName), argValue);
        }

        public void SetSharedConfiguration(WS_Interfaces.IWSM_Outputer argValue)
        {
            AdaptedObject.SharedConfiguration = (WS_Interfaces.IWSM_Outputer) argValue != null ? Adapters.ToClass< OutputConfiguration>((RT_Workspace.IDMObject) argValue) : null;
        }

        public bool SupportsCapability(WS_BasicDeclarations.TOutputCapability argCapability)
        {
            return AdaptedObject.Supports(argCapability);
        }

        public bool SupportsProjectAsDataSource()
        {
            return AdaptedObject.SupportsProjectAsDataSource();
        }

        public WS_Interfaces.IWSM_EnhancedPrinterInfo TargetPrinter()
        {
            return AdaptedObject.TargetPrinter;
        }
    }
}
