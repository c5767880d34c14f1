/*
 * The host calls the public interface methods, and most of them store a value, return one, or
 * forward to a protected Internal* member that a derived generator supplies. Initialize keeps the
 * host's notification delegate and handle so that the Notify_* calls can report file and printing
 * progress. The parameter transfer runs Begin, then the host's reads, adds or clears, then End,
 * which turns whatever is left into settings. The page set calls wrap the host's records in
 * InputValues and PageOptionsRecord before the generator sees them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_Outputs;
using RT_Workspace;

namespace EDP
{
    /// <summary>
    /// The base of a .NET output generator that the host's output jobs create: it answers the host's
    /// generator interface and hands each step to the generator's Internal* members (initialize,
    /// prepare and generate a page set, its pages, predicted file names, run, properties form); the
    /// generator's settings travel as the job's parameters, and its progress and errors go to the host.
    /// </summary>
    public abstract class OutputGenerator : IOutputGenerator, IOutputGeneratorPrepare
    {
        /// <summary>
        /// Holds the parameter list of one transfer: Begin fills it from the settings, and End
        /// reads it back into them.
        /// </summary>
        private readonly List<string> parameters = new List<string>();
        /// <summary>
        /// Holding the delegate here keeps it reachable, which matters because the function pointer
        /// made from it in Initialize does not keep the delegate alive on its own.
        /// </summary>
        private TNotificationCallBack notificationCallBack;
        /// <summary>
        /// The host's handle, passed back unchanged as the first argument of every notification.
        /// </summary>
        private IntPtr callBackHandle;

        /// <summary>
        /// Name is fixed here, and both GetName and error messages use it.
        /// </summary>
        protected OutputGenerator(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>
        /// Set only by InternalInitialize, so a derived class that overrides that method without
        /// calling the base leaves Project, PredefinedOutput and DocumentPath null.
        /// </summary>
        protected IProject Project { get; private set; }

        protected string DocumentPath { get; private set; }

        protected string PredefinedOutput { get; private set; }

        /// <summary>
        /// Set by the host through SetOutputPath and left for derived generators; nothing in this
        /// class reads it.
        /// </summary>
        protected string OutputPath { get; private set; }

        protected string OutputMediumType { get; private set; }

        protected string CurrentOutputjobFileFullPath { get; private set; }

        /// <summary>
        /// This and the three below are stored and returned for the host only, and nothing in this
        /// class reads them while generating.
        /// </summary>
        private string ExplicitTargetFileName { get; set; }

        private string TargetPrefix { get; set; }

        private bool OpenOutputs { get; set; }

        private bool AddToProject { get; set; }

        /// <summary>The generator's settings, kept in the output job as its parameters.</summary>
        protected abstract IOutputSettings OutputSettings { get; }

        /// <summary>
        /// Receives the function pointer made from the host's delegate, or IntPtr.Zero when no
        /// delegate was given. When called from Initialize, callbackDotNet is always null.
        /// </summary>
        protected virtual void InternalInitialize(IntPtr notificationCallbackAddress, IntPtr callbackHandle, INotificationCallBackDotNet callbackDotNet,
            IProject project, string predefinedOutput, string documentPath)
        {
            Project = project;
            PredefinedOutput = predefinedOutput;
            DocumentPath = documentPath;
        }

        protected abstract int InternalGeneratePageSet(IInputValues inputValues, IPageOptionsRecord pageOptions, IPrinterOptionsRecord printerOptions,
            IOutputValues outputValues, IPublisher publisher);

        /// <summary>
        /// By default this reports that preparation succeeded, so generators without a prepare step
        /// go straight on to generation.
        /// </summary>
        protected virtual bool InternalGeneratePageSetPrepare(IInputValues inputValues, IPageOptionsRecord pageOptions, IPrinterOptionsRecord printerOptions) => true;

        protected abstract IGeneratedPage InternalGetPageInterface(int pageIndex);

        /// <summary>
        /// The default adds no names and leaves the host's list as it was.
        /// </summary>
        protected virtual void InternalPredictOutputFilenames(IStrings filenames)
        {
        }

        protected abstract bool InternalRunGenerator();

        /// <summary>
        /// The default shows nothing and returns false.
        /// </summary>
        protected virtual bool InternalRunPropertiesForm() => false;

        /// <summary>An error of the generator, shown to the user under the generator's name.</summary>
        protected void HandleOutputerError(string message) => DXP.Utils.ShowError(message, Name);

        /// <summary>
        /// Does nothing when the host gave no delegate. A null file name is sent as an empty
        /// string, wrapped in a StringBuilder to fill the delegate's string argument.
        /// </summary>
        private void Notify(TOutputNotificationKind kind, string fileName) =>
            notificationCallBack?.Invoke(callBackHandle, kind, new StringBuilder(fileName ?? string.Empty));

        public bool RunGenerator() => InternalRunGenerator();

        public bool RunPropertiesForm() => InternalRunPropertiesForm();

        /// <summary>
        /// These are fixed answers: there is never a preferences form, and the wizard always
        /// reports cancel, whatever position it is given.
        /// </summary>
        public bool RunPreferencesForm() => false;

        public RT_Outputs.TDialogResult RunWizard(int argX, int argY) => RT_Outputs.TDialogResult.eDialogResultCancel;

        /// <summary>The transfer starts with the settings as parameters; at its end the parameters it holds are the settings.</summary>
        public void ParameterTransferBegin()
        {
            // Clearing first stops values from an earlier transfer from being read back. For
            // example, settings that export "X=1" leave one parameter, "X=1", while a null
            // settings object or an empty export leaves the list empty.
            parameters.Clear();
            var exported = OutputSettings?.ExportToParameters();
            if (!string.IsNullOrEmpty(exported))
                parameters.Add(exported);
        }

        public int GetParameterCount() => parameters.Count;

        /// <summary>
        /// argIndex goes straight to the list, so any index outside 0 to count minus one throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public string GetParameterValue(int argIndex) => parameters[argIndex];

        public void AddParameter(string argValue) => parameters.Add(argValue);

        public void ClearParameters() => parameters.Clear();

        /// <summary>
        /// Joins every parameter with "|" and imports the result, so parameters "A=1" and "B=2"
        /// become "A=1|B=2". With an empty list the settings are left untouched, and with no
        /// settings object nothing happens.
        /// </summary>
        public void ParameterTransferEnd()
        {
            if (parameters.Count > 0)
                OutputSettings?.ImportFromParameters(string.Join("|", parameters));
        }

        public string GetName() => Name;

        /// <summary>
        /// Stores the delegate and handle before InternalInitialize runs, so a derived generator
        /// can already send notifications during its own initialization.
        /// </summary>
        public void Initialize(TNotificationCallBack argddress, IntPtr argCallBackHandle, IProject argProject, string argPredefinedOutput, string argDocumentPath)
        {
            notificationCallBack = argddress;
            callBackHandle = argCallBackHandle;
            InternalInitialize(argddress == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(argddress), argCallBackHandle, null,
                argProject, argPredefinedOutput, argDocumentPath);
        }

        /// <summary>
        /// The cancel callbacks are accepted and dropped, and nothing in this class checks for
        /// cancellation.
        /// </summary>
        public void SetGenerateCallbacks(TAllowCancelProcedure argnAllowProc, TCheckCancelFunction argCheckCancelFn)
        {
        }

        public void SetOutputPath(string argTargetFolder) => OutputPath = argTargetFolder;

        public void SetOutputMediumType(string argOutputMediumType) => OutputMediumType = argOutputMediumType;

        /// <summary>
        /// argOutputValues is not used. Only the input values and page options are wrapped, and the
        /// printer options and output values reach the generator as null.
        /// </summary>
        public int GeneratePageSet(TInputValues argInputValues, TPageOptionsRecord argPageOptions, TPrinterOptionsRecord argPrinterOptions, IntPtr argOutputValues, IPublisher argPublisher) =>
            InternalGeneratePageSet(new InputValues(argInputValues), new PageOptionsRecord(argPageOptions), null, null, argPublisher);

        /// <summary>
        /// This overload passes the options through as given, but it still drops outputValues, so
        /// the generator gets null for it here too.
        /// </summary>
        public int GeneratePageSet(IInputValues inputValues, IPageOptionsRecord pageOptions, IPrinterOptionsRecord printerOptions, uint outputValues, IPublisher publisher) =>
            InternalGeneratePageSet(inputValues, pageOptions, printerOptions, null, publisher);

        /// <summary>
        /// Printer options are passed as null here as well.
        /// </summary>
        public bool GeneratePageSetPrepare(TInputValues argInputValues, TPageOptionsRecord argPageOptions, TPrinterOptionsRecord argPrinterOptions) =>
            InternalGeneratePageSetPrepare(new InputValues(argInputValues), new PageOptionsRecord(argPageOptions), null);

        /// <summary>
        /// This method, and the board and settings pointers below, always return IntPtr.Zero; pages
        /// are served only as interfaces through GetPageInterface.
        /// </summary>
        public IntPtr GetPageHandle(int argPageIndex) => IntPtr.Zero;

        /// <summary>
        /// The record overload leaves the host's record exactly as it was.
        /// </summary>
        public void SetPageOptionsToDefault(ref TPageOptionsRecord argPageOptions)
        {
        }

        /// <summary>
        /// Replaces a null reference with a new PageOptionsRecord and keeps an existing one
        /// unchanged, so the caller never gets null back.
        /// </summary>
        public void SetPageOptionsToDefault(ref IPageOptionsRecord pageOptions) => pageOptions = pageOptions ?? new PageOptionsRecord();

        /// <summary>
        /// Each Notify_* call maps to exactly one notification kind and passes the file name on.
        /// </summary>
        public void Notify_BeginGeneratingOutputFile(string argGeneratedFileName) => Notify(TOutputNotificationKind.eNotifyStartedGeneratingFile, argGeneratedFileName);

        public void Notify_FinishGeneratingOutputFile(string argGeneratedFileName) => Notify(TOutputNotificationKind.eNotifyFinishedGeneratingFile, argGeneratedFileName);

        public void Notify_BeginPrintingDocument(string argGeneratedFileName) => Notify(TOutputNotificationKind.eNotifyStartedPrintingDocument, argGeneratedFileName);

        public void Notify_FinishPrintingDocument(string argGeneratedFileName) => Notify(TOutputNotificationKind.eNotifyFinishedPrintingDocument, argGeneratedFileName);

        public string GetDocumentPath() => DocumentPath;

        public void SetDocumentPath(string argDocumentPath) => DocumentPath = argDocumentPath;

        public IProject GetProject() => Project;

        public IntPtr GetBoard() => IntPtr.Zero;

        public IntPtr GetOutputSettings() => IntPtr.Zero;

        /// <summary>
        /// Does nothing, and no board is loaded in this class.
        /// </summary>
        public void CreateAndLoadPCB()
        {
        }

        public IntPtr GetBoardHandle() => IntPtr.Zero;

        public IGeneratedPage GetPageInterface(int argPageIndex) => InternalGetPageInterface(argPageIndex);

        public string GetExplicitTargetFileName() => ExplicitTargetFileName;

        public void SetExplicitTargetFileName(string argExplicitTargetFileName) => ExplicitTargetFileName = argExplicitTargetFileName;

        public bool GetOpenOutputs() => OpenOutputs;

        public void SetOpenOutputs(bool argOpenOutputs) => OpenOutputs = argOpenOutputs;

        public bool GetAddToProject() => AddToProject;

        public void SetAddToProject(bool argAddToProject) => AddToProject = argAddToProject;

        public string GetTargetPrefix() => TargetPrefix;

        public void SetTargetPrefix(string argTargetPrefix) => TargetPrefix = argTargetPrefix;

        public void PredictOutputFileNames(IStrings argFiles) => InternalPredictOutputFilenames(argFiles);

        public void SetCurrentOutputjobFileFullPath(string argFullPath) => CurrentOutputjobFileFullPath = argFullPath;

        public string GetCurrentOutputjobFileFullPath() => CurrentOutputjobFileFullPath;

        /// <summary>
        /// Returns the settings object itself, or null, typed as object for the host.
        /// </summary>
        public object GetOutputSettingsInterface() => OutputSettings;
    }
}
