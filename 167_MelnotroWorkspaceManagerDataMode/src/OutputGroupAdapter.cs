/*
 * Presents an output job to the workspace interfaces, forwarding each call to the adapted
 * OutputGroup and converting between interface and class types at the boundary. The job holds an
 * ordered list of output configurations, read through Views and ViewCount and reordered with
 * MoveBefore, and a separate ordered list of output mediums found by name, class name or index. It
 * also carries the job-wide variant settings, the target medium, printer and prefix, and a
 * files-to-publish list whose lifetime the caller controls with CreateFilesToPublish and
 * ReleaseFilesToPublish.
 */
using System;
using DXP;
using System.Runtime.CompilerServices;

using System.Resources;



namespace Melnotro.WorkspaceManager.DataModel
{

    internal class OutputGroupAdapter : ConnectiveAdapter, RT_Workspace.IOutputJob, RT_Workspace.IDMObject, WS_Interfaces.IWSM_OutputJob
    {
        public OutputGroupAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject)
        {
        }

        private OutputGroup AdaptedObject
        {
            get { return GetAdaptedObject<OutputGroup>(); }
        }

        public string DM_JobName()
        { return AdaptedObject.Name; }

        /// <summary>
        /// Configurations are stored as views in the adapted group. argIndex is passed to Views
        /// unchanged and the result is returned as the outputer interface, while DM_OutputerCount
        /// gives the number of entries.
        /// </summary>
        public RT_Workspace.IOutputer DM_Outputer(int argIndex)
        {
            BasicUtils.ObjectSupports(AdaptedObject.Views(argIndex), out RT_Workspace.IOutputer RESULT);
            return RESULT;
        }

        public int DM_OutputerCount()
        { return AdaptedObject.ViewCount; }

        public string ActualOutputFolder()
        {
            return AdaptedObject.ActualOutputFolder;
        }

        public void AddConfiguration(WS_Interfaces.IWSM_Outputer argOutputConfiguration)
        {
            // A null configuration reaches Add as null; a non-null one must implement
            // RT_Workspace.IDMObject or the cast throws InvalidCastException. The other methods
            // here that take a configuration, medium or project convert it the same way.
            AdaptedObject.Add(argOutputConfiguration != null ? Adapters.ToClass< OutputConfiguration>((RT_Workspace.IDMObject) argOutputConfiguration) : null);
        }

        public void AddOutputMedium(WS_Interfaces.IWSM_OutputMedium argOutputMedium)
        {
            AdaptedObject.AddOutputMedium(argOutputMedium != null ? Adapters.ToClass< OutputMedium>((RT_Workspace.IDMObject) argOutputMedium) : null);
        }

        public void BeginPrinting()
        {
            AdaptedObject.BeginPrinting();
        }

        public bool ContainsFileToSkipChecking(string argFileName)
        {
            // A negative IndexOf result means the name is absent, so any position of zero or more
            // counts as present; how names are compared is decided by the FilesToSkipChecking
            // list.
            return AdaptedObject.FilesToSkipChecking.IndexOf(argFileName) >= 0;
        }

        public void CreateFilesToPublish()
        {
            // Each call replaces the list with a new empty TStringList, dropping any names
            // collected before. FilesToPublish and FilesToPublishCount read this list, and
            // ReleaseFilesToPublish sets it to null, so those reads belong between the two calls.
            AdaptedObject.FilesToPublish = new TStringList();
        }

        public void EndPrinting()
        {
            AdaptedObject.EndPrinting();
        }

        public void Export_ToFile(int argIndex, RT_ClientServerInterface.IOptionsWriter argIniFile)
        {
            AdaptedObject.Export_ToFile(argIndex, argIniFile);
        }

        public string FilesToPublish(int argIndex)
        {
            // argIndex indexes the list that CreateFilesToPublish made; check it against
            // FilesToPublishCount.
            return AdaptedObject.FilesToPublish[ argIndex];
        }

        public int FilesToPublishCount()
        {
            return AdaptedObject.FilesToPublish.Count;
        }

        public RT_CommonInterfaces.IStrings GeneratedDocuments()
        {
            return AdaptedObject.GeneratedDocuments;
        }

        public bool Generate_OutputFiles(RT_Workspace.IOutputer argSpecificView, string argTargetFullPath, bool argReportStatus)
        {
            // A null argSpecificView is not rejected here; it reaches Generate_OutputFiles as
            // null, and the adapted group decides what that selects.
            return AdaptedObject.Generate_OutputFiles(argSpecificView != null ? Adapters.ToClass< OutputConfiguration>((RT_Workspace.IDMObject) argSpecificView) : null, argTargetFullPath, argReportStatus);
        }

        public string GetConfigurationLevelVariant()
        {
            return AdaptedObject.ConfigurationLevelVariant;
        }

        public string GetCurrentConfigurationName()
        {
            return AdaptedObject.CurrentConfigurationName;
        }

        public string GetJobVariantName()
        {
            return AdaptedObject.JobVariantName;
        }

        public RT_Workspace.TOutputJobVariantScope GetJobVariantScope()
        {
            return AdaptedObject.JobVariantScope;
        }

        public WS_Interfaces.IWSM_OutputMedium GetOutputMediumByClassName(string argClassName)
        {
            BasicUtils.ObjectSupports(AdaptedObject.OutputMediumByClassName(argClassName), out WS_Interfaces.IWSM_OutputMedium RESULT);
            return RESULT;
        }

        public WS_Interfaces.IWSM_OutputMedium GetOutputMediumByName(string argName)
        {
            BasicUtils.ObjectSupports(AdaptedObject.OutputMediumByName(argName), out WS_Interfaces.IWSM_OutputMedium RESULT);
            return RESULT;
        }
     
        public WS_Interfaces.IWSM_Project GetProject()
        {
            BasicUtils.ObjectSupports(AdaptedObject.Project, out WS_Interfaces.IWSM_Project RESULT);
            return RESULT;
        }

        public bool GetSilentFileGeneration()
        {
            return AdaptedObject.SilentFileGeneration;
        }

        public WS_Interfaces.IWSM_OutputMedium GetTargetOutputMedium()
        {
            BasicUtils.ObjectSupports(AdaptedObject.TargetOutputMedium, out WS_Interfaces.IWSM_OutputMedium RESULT);
            return RESULT;
        }

        public string GetTargetOutputMediumName()
        {
            return AdaptedObject.TargetOutputMediumName;
        }

        public string GetTargetPrefix()
        {
            return AdaptedObject.TargetPrefix;
        }

        public WS_Interfaces.IWSM_EnhancedPrinterInfo GetTargetPrinter()
        {
            return AdaptedObject.TargetPrinter;
        }

        public void Import_FromFile(int argIndex, RT_ClientServerInterface.IOptionsReader argIniFile)
        {
            AdaptedObject.Import_FromFile(argIndex, argIniFile);
        }

        public void MakeBaseOutputFolders(string argOutputjobFileName, WS_Interfaces.IWSM_Outputer argOutputConfiguration)
        {
            AdaptedObject.MakeBaseOutputFolders(argOutputjobFileName, argOutputConfiguration != null ? Adapters.ToClass< OutputConfiguration>((RT_Workspace.IDMObject) argOutputConfiguration) : null);
        }

        public void MoveBefore(WS_Interfaces.IWSM_Outputer argOutputConfiguration, WS_Interfaces.IWSM_Outputer argBeforeOutputConfiguration)
        {
            // The two configurations are converted independently, so either may reach MoveBefore
            // as null; MoveOutputMediumBefore below follows the same pattern for mediums.
            AdaptedObject.MoveBefore(
                argOutputConfiguration != null ? Adapters.ToClass< OutputConfiguration>((RT_Workspace.IDMObject) argOutputConfiguration) : null,
                argBeforeOutputConfiguration != null ? Adapters.ToClass< OutputConfiguration>((RT_Workspace.IDMObject) argBeforeOutputConfiguration) : null);
        }

        public void MoveOutputMediumBefore(WS_Interfaces.IWSM_OutputMedium argOutputMedium, WS_Interfaces.IWSM_OutputMedium argBeforeOutputMedium)
        {
            AdaptedObject.MoveOutputMediumBefore(
                argOutputMedium != null ? Adapters.ToClass< OutputMedium>((RT_Workspace.IDMObject) argOutputMedium) : null,
                argBeforeOutputMedium != null ? Adapters.ToClass< OutputMedium>((RT_Workspace.IDMObject) argBeforeOutputMedium) : null);
        }

        public int OutputMediumCount()
        {
            return AdaptedObject.OutputMediumCount;
        }

        public WS_Interfaces.IWSM_OutputMedium OutputMediums( int argIndex)
        {
            BasicUtils.ObjectSupports(AdaptedObject.OutputMedium(argIndex), out WS_Interfaces.IWSM_OutputMedium RESULT);
            return RESULT;
        }

        public WS_Interfaces.IWSM_PrinterOptions PrinterOptions()
        {
            return AdaptedObject.PrinterOptions;
        }

        public string ProjectPath()
        {
            return AdaptedObject.ProjectPath();
        }

        public void ReleaseFilesToPublish()
        {
            AdaptedObject.FilesToPublish = null;
        }

        public void RemoveConfiguration(WS_Interfaces.IWSM_Outputer argOutputConfiguration)
        {
            AdaptedObject.Remove(argOutputConfiguration != null ? Adapters.ToClass< OutputConfiguration>((RT_Workspace.IDMObject) argOutputConfiguration) : null);
        }

        public void RemoveOutputMedium(WS_Interfaces.IWSM_OutputMedium argOutputMedium)
        {
            AdaptedObject.RemoveOutputMedium(argOutputMedium != null ? Adapters.ToClass< OutputMedium>((RT_Workspace.IDMObject) argOutputMedium) : null);
        }

        public void RenameOutputMedium(WS_Interfaces.IWSM_OutputMedium argOutputMedium, string argNewName)
        {
            // Only the medium is converted; argNewName is passed as given, unlike the string
            // setters below, which go through StringUtils.Unnull.
            AdaptedObject.RenameOutputMedium(argOutputMedium != null ? Adapters.ToClass< OutputMedium>((RT_Workspace.IDMObject) argOutputMedium) : null, argNewName);
        }

        /// <summary>
        /// ResetVariantScope and SetVariantScopeToConfigurationLevel on the adapted group are the
        /// same methods OutputConfigurationAdapter calls directly on a configuration's OutputGroup
        /// when a configuration-level variant is cleared or set.
        /// </summary>
        public void ResetVariantScope()
        {
            AdaptedObject.ResetVariantScope();
        }

        public void SetConfigurationLevelVariant(string argValue)
        {
            AdaptedObject.ConfigurationLevelVariant = StringUtils.Unnull(argValue);
        }

        public void SetCurrentConfigurationName(string argValue)
        {
            AdaptedObject.CurrentConfigurationName = StringUtils.Unnull(argValue);
        }

        public void SetJobName(string argValue)
        {
            AdaptedObject.Name = StringUtils.Unnull(argValue);
        }

        public void SetJobVariantName(string argValue)
        {
            AdaptedObject.JobVariantName = StringUtils.Unnull(argValue);
        }

        public void SetJobVariantScope(RT_Workspace.TOutputJobVariantScope argTargetPrinter)
        {
            AdaptedObject.JobVariantScope = argTargetPrinter;
        }

        public void SetProject(WS_Interfaces.IWSM_Project argValue)
        {
            // The project interface is converted to the Connective class, not to a
            // project-specific class.
            AdaptedObject.Project = (WS_Interfaces.IWSM_Project) argValue != null ? Adapters.ToClass< Connective>((RT_Workspace.IDMObject) argValue) : null;
        }

        public void SetSilentFileGeneration(bool argValue)
        {
            AdaptedObject.SilentFileGeneration = argValue;
        }

        public void SetTargetOutputMedium(WS_Interfaces.IWSM_OutputMedium argOutputMedium)
        {
            // The medium object and its name are set by separate calls; this one changes only the
            // object, and SetTargetOutputMediumName changes only the name.
            AdaptedObject.TargetOutputMedium = argOutputMedium != null ? Adapters.ToClass< OutputMedium>((RT_Workspace.IDMObject) argOutputMedium) : null;
        }

        public void SetTargetOutputMediumName(string argValue)
        {
            AdaptedObject.TargetOutputMediumName = StringUtils.Unnull(argValue);
        }

        public void SetTargetPrefix(string argValue)
        {
            AdaptedObject.TargetPrefix = StringUtils.Unnull(argValue);
        }

        public void SetTargetPrinter(WS_Interfaces.IWSM_EnhancedPrinterInfo argValue)
        {
            AdaptedObject.TargetPrinter = argValue;
        }

        public void SetVariantScopeToConfigurationLevel()
        {
            AdaptedObject.SetVariantScopeToConfigurationLevel();
        }

        public bool UseJobVariant()
        {
            return AdaptedObject.UseJobVariant();
        }
    }
}
