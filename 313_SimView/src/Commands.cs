/*
 * Sends each editor command and each command-state query from a server document view on to the
 * document that owns that view, as long as that document implements ISimViewCommands. Command_
 * methods pass the parameters StringBuilder unchanged to the document member of the same purpose.
 * GetState_ methods call CheckProcess with a TCommandType value, and CheckProcess writes the
 * enabled, checked and visible flags through ref. When the view is null or its owner lacks the
 * interface, nothing runs. Command_ImportWaveforms can instead open a document by file name
 * through GlobalVars.Client and Utils.
 */
using BasicTypes;
using DXP;
using RT_ClientServerInterface;
using SDFInterfaces;
using System.Text;

namespace SimView;

/// <summary>
/// The class holds no fields, so each call depends only on its arguments, on the document that owns
/// the view and, for Command_ImportWaveforms, on GlobalVars.Client. Commands and state queries come
/// in pairs that share a suffix, such as Command_Zoom and GetState_Zoom. The Command_ member acts
/// on the document, and the GetState_ member reports flags for the same action through
/// CheckProcess.
/// </summary>
public static class Commands
{
    /// <summary>
    /// view?.GetOwnerDocument() gives null when view is null, and the is-pattern then fails, so a
    /// missing view does nothing instead of throwing. The same silent skip happens when the owner
    /// document exists but does not implement ISimViewCommands. In neither case does the caller get
    /// any sign that the command did not run.
    /// </summary>
    public static void Command_AbortSimulation(IServerDocumentView view, StringBuilder parameters)
    {
        // The type test and the null test happen in one step, so GetOwnerDocument is called only
        // once per command. simViewDocument is that owner already cast to ISimViewCommands.
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.AbortSimulation(parameters);
    }

    /// <summary>
    /// parameters is handed on as the same StringBuilder instance, not as a string copy. Anything
    /// the document appends to it or changes in it is therefore visible to the caller after this
    /// returns.
    /// </summary>
    public static void Command_AddPlot(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.AddPlot(parameters);
    }

    /// <summary>
    /// Nothing here parses or checks parameters. Which keys AddWaveToPlot needs, and what it does
    /// when they are missing, is decided entirely by the document.
    /// </summary>
    public static void Command_AddWaveToPlot(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.AddWaveToPlot(parameters);
    }

    /// <summary>
    /// AddYAxis and RemoveYAxis further down are forwarded separately, and nothing in this class
    /// keeps them balanced. Any count of axes is tracked by the document alone.
    /// </summary>
    public static void Command_AddYAxis(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.AddYAxis(parameters);
    }

    /// <summary>
    /// ChartSettings, PlotSettings, XAxisSettings and YAxisSettings are four distinct members of
    /// ISimViewCommands. Each Command_ method reaches only the member whose name it shares.
    /// </summary>
    public static void Command_ChartSettings(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.ChartSettings(parameters);
    }

    /// <summary>
    /// Clear and ClearFilter are separate commands. This one forwards only to Clear and does not
    /// touch ClearFilter.
    /// </summary>
    public static void Command_Clear(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.Clear(parameters);
    }

    /// <summary>
    /// CreateFFTChart and CreateSmokeChart below use the same guard. When the view belongs to a
    /// document without ISimViewCommands, no chart is created and no error is raised here.
    /// </summary>
    public static void Command_CreateFFTChart(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CreateFFTChart(parameters);
    }

    public static void Command_CreateSmokeChart(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CreateSmokeChart(parameters);
    }

    /// <summary>
    /// This forwards to CopyCommand rather than to a member named Copy, so here the command suffix
    /// and the interface member name differ. GetState_Copy still reports under TCommandType.eCopy.
    /// </summary>
    public static void Command_Copy(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CopyCommand(parameters);
    }

    /// <summary>
    /// Copy, CopyToClip and CopyToClipAsText each reach their own member of the document. The three
    /// are routed the same way but can behave differently.
    /// </summary>
    public static void Command_CopyToClip(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CopyToClip(parameters);
    }

    public static void Command_CopyToClipAsText(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CopyToClipAsText(parameters);
    }

    /// <summary>
    /// CrossProbeChoose and CrossProbeNotify go through the same guard as every other command. When
    /// the owner is not an ISimViewCommands document, the call is dropped here without effect.
    /// </summary>
    public static void Command_CrossProbeChoose(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CrossProbeChoose(parameters);
    }

    public static void Command_CrossProbeNotify(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CrossProbeNotify(parameters);
    }

    /// <summary>
    /// CursorA and CursorB are separate commands with separate state partners, eCursorA and
    /// eCursorB, so each cursor's state is queried on its own.
    /// </summary>
    public static void Command_CursorA(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CursorA(parameters);
    }

    public static void Command_CursorB(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CursorB(parameters);
    }

    /// <summary>
    /// Cut, Delete and Paste go to the document one at a time. This class keeps no clipboard or
    /// selection of its own, so anything shared between Cut and Paste is held outside this class.
    /// </summary>
    public static void Command_Cut(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.Cut(parameters);
    }

    public static void Command_Delete(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.Delete(parameters);
    }

    /// <summary>
    /// DeleteChart and DuplicateChart act only through the document behind the given view. A chart
    /// in another open document is not reached from here.
    /// </summary>
    public static void Command_DeleteChart(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.DeleteChart(parameters);
    }

    public static void Command_DuplicateChart(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.DuplicateChart(parameters);
    }

    /// <summary>
    /// EditWaveform, StoreWaveform and RecallWaveform are forwarded independently. Any link between
    /// a stored waveform and a recalled one is kept by the document, not by this class.
    /// </summary>
    public static void Command_EditWaveform(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.EditWaveform(parameters);
    }

    /// <summary>
    /// ExportChart, ExportPlot and ExportWaveform share the forwarding pattern. Unlike
    /// Command_ImportWaveforms, none of them opens a document by file name, so they act only on the
    /// document behind view.
    /// </summary>
    public static void Command_ExportChart(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.ExportChart(parameters);
    }

    public static void Command_ExportPlot(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.ExportPlot(parameters);
    }

    public static void Command_ExportWaveform(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.ExportWaveform(parameters);
    }

    /// <summary>
    /// FitWaveforms, FormatWave and ModifyWaveColors all reach the same owner document. Nothing
    /// here queues or reorders calls, so they run in exactly the order the caller issues them.
    /// </summary>
    public static void Command_FitWaveforms(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.FitWaveforms(parameters);
    }

    public static void Command_FormatWave(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.FormatWave(parameters);
    }

    /// <summary>
    /// This is the only command here that does more than forward to the current view. When the
    /// parameters carry a DocumentFileName, it first opens that file as a SimData document and
    /// imports into it. Only when that import did not run does it import into the document behind
    /// the current view, so one call runs the import at most once.
    /// </summary>
    public static void Command_ImportWaveforms(IServerDocumentView view, StringBuilder parameters)
    {
        // fileName starts empty and is filled through ref only when GetState_Parameter finds the
        // DocumentFileName key. When it returns false the whole branch is skipped, so the empty
        // name is never passed to OpenDocument.
        var fileName = string.Empty;

        if (Utils.GetState_Parameter(parameters, "DocumentFileName", ref fileName))
        {
            // Opens the named file as a SimData document through the global client. The result is
            // tested on the next line rather than assumed to implement ISimViewCommands.
            var doc = GlobalVars.Client.OpenDocument("SimData", fileName);

            // When Supports reports false for the opened document, control falls through to the
            // fallback below. The document behind view then gets the same parameters,
            // DocumentFileName included.
            if (Utils.Supports(doc, out ISimViewCommands importDoc))
            {
                // The opened document is shown first. The import then runs on importDoc, not on
                // the document behind view, even when view is non-null and its owner also supports
                // the import.
                GlobalVars.Client.ShowDocument(doc);
                importDoc.ImportWaveforms(parameters);
                // This return is what keeps the fallback below from running. Without it, the same
                // parameters would also be imported into the document behind view, so one call
                // would import twice.
                return;
            }
        }

        // This runs only when no opened document took the import above.
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.ImportWaveforms(parameters);
    }

    /// <summary>
    /// Like the other forwarders, this adds nothing to parameters. Anything the document needs for
    /// the insert must already be in the caller's text.
    /// </summary>
    public static void Command_InsertCell(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.InsertCell(parameters);
    }

    public static void Command_ModifyWaveColors(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.ModifyWaveColors(parameters);
    }

    /// <summary>
    /// MoveWaveCursor is forwarded on its own, apart from CursorA and CursorB. Nothing in this
    /// class ties a moved cursor to either of those commands.
    /// </summary>
    public static void Command_MoveWaveCursor(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.MoveWaveCursor(parameters);
    }

    /// <summary>
    /// NewChart has no file-name branch like Command_ImportWaveforms. The new chart goes only into
    /// the document behind view, and with no such document nothing is created.
    /// </summary>
    public static void Command_NewChart(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.NewChart(parameters);
    }

    public static void Command_Paste(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.Paste(parameters);
    }

    public static void Command_PlotSettings(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.PlotSettings(parameters);
    }

    /// <summary>
    /// PrintDocument, SetupPrinter and SetupScaling are independent calls. This class does not
    /// check that setup happened before printing, so any order between them is left to the
    /// document.
    /// </summary>
    public static void Command_PrintDocument(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.PrintDocument(parameters);
    }

    public static void Command_RecallWaveform(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.RecallWaveform(parameters);
    }

    public static void Command_RemoveWave(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.RemoveWave(parameters);
    }

    /// <summary>
    /// RemovePlot and RemoveWave are the counterparts of AddPlot and AddWaveToPlot. Like those,
    /// they run against whichever ISimViewCommands document owns the current view.
    /// </summary>
    public static void Command_RemovePlot(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.RemovePlot(parameters);
    }

    public static void Command_RemoveYAxis(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.RemoveYAxis(parameters);
    }

    /// <summary>
    /// ClearFilter forwards to its own member, separate from Clear. Its state query uses
    /// eClearFilter.
    /// </summary>
    public static void Command_ClearFilter(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.ClearFilter(parameters);
    }

    /// <summary>
    /// Scroll and Zoom are forwarded as plain commands. Any amount or direction travels inside
    /// parameters and is read by the document.
    /// </summary>
    public static void Command_Scroll(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.Scroll(parameters);
    }

    /// <summary>
    /// Later commands on the same view reach the same owner document. If the document stores the
    /// analysis chosen here, those commands see that change.
    /// </summary>
    public static void Command_SetCurrentAnalysis(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.SetCurrentAnalysis(parameters);
    }

    /// <summary>
    /// A null view here is a normal case, not an error. It ends the call without effect, exactly as
    /// for every other forwarder.
    /// </summary>
    public static void Command_SetupDocumentOptions(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.SetupDocumentOptions(parameters);
    }

    public static void Command_SetupPrinter(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.SetupPrinter(parameters);
    }

    public static void Command_SetupScaling(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.SetupScaling(parameters);
    }

    public static void Command_SourceData(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.SourceData(parameters);
    }

    public static void Command_StoreWaveform(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.StoreWaveform(parameters);
    }

    /// <summary>
    /// XAxisSettings and YAxisSettings are separate interface members. Renaming or changing one
    /// does not affect how the other is routed.
    /// </summary>
    public static void Command_XAxisSettings(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.XAxisSettings(parameters);
    }

    public static void Command_YAxisSettings(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.YAxisSettings(parameters);
    }

    /// <summary>
    /// This is the last command forwarder. The GetState_ methods below take the same view and
    /// parameters plus ref flags, and answer through CheckProcess instead of acting.
    /// </summary>
    public static void Command_Zoom(IServerDocumentView view, StringBuilder parameters)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.Zoom(parameters);
    }

    /// <summary>
    /// CheckProcess receives isEnabled, isChecked and isVisible by ref and may overwrite them. When
    /// the view is null or its owner lacks ISimViewCommands, the call is skipped and the flags keep
    /// the values the caller passed in. For example, a caller that starts with isEnabled true sees
    /// an enabled command even when no ISimViewCommands document is behind the view.
    /// </summary>
    public static void GetState_AbortSimulation(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eAbortSimulation, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    /// <summary>
    /// Every GetState_ method calls the same CheckProcess member, and the queries differ only in
    /// the TCommandType value passed; here that value is eAddPlot.
    /// </summary>
    public static void GetState_AddPlot(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eAddPlot, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    /// <summary>
    /// The parameters given to CheckProcess are the same StringBuilder the matching command would
    /// receive. The state answer can therefore depend on the same keys as the action.
    /// </summary>
    public static void GetState_AddWaveToPlot(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eAddWaveToPlot, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_AddYAxis(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eAddYAxis, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_ChartSettings(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eChartSettings, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_Clear(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eClear, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_CreateFFTChart(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eCreateFFTChart, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_CreateSmokeChart(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eCreateSmokeChart, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    /// <summary>
    /// This queries with eCopy even though Command_Copy forwards to CopyCommand. The state type
    /// follows the command suffix, not the name of the interface member.
    /// </summary>
    public static void GetState_Copy(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eCopy, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_CopyToClip(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eCopyToClip, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_CopyToClipAsText(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eCopyToClipAsText, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    /// <summary>
    /// eCrossProbeChoose and eCrossProbeNotify are queried separately, so the document can report
    /// different flags for the two cross-probe commands.
    /// </summary>
    public static void GetState_CrossProbeChoose(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eCrossProbeChoose, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_CrossProbeNotify(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eCrossProbeNotify, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    /// <summary>
    /// isChecked is one of the flags CheckProcess may set, so a command such as CursorA can show a
    /// checked state. Whether it does is decided entirely by the document.
    /// </summary>
    public static void GetState_CursorA(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eCursorA, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_CursorB(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eCursorB, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_Cut(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eCut, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_Delete(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eDelete, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    /// <summary>
    /// DeleteChart and DuplicateChart are queried separately, so the document can enable one
    /// without the other.
    /// </summary>
    public static void GetState_DeleteChart(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eDeleteChart, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_DuplicateChart(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eDuplicateChart, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_EditWaveform(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eEditWaveform, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_ExportChart(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eExportChart, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_ExportPlot(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eExportPlot, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_ExportWaveform(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eExportWaveform, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_FitWaveforms(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eFitWaveforms, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_FormatWave(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eFormatWave, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    /// <summary>
    /// This query asks only the document behind view and never reads DocumentFileName. The state it
    /// reports can therefore come from a different document than the one Command_ImportWaveforms
    /// ends up importing into.
    /// </summary>
    public static void GetState_ImportWaveforms(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eImportWaveforms, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_InsertCell(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eInsertPlot, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_ModifyWaveColors(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eModifyWaveColors, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_MoveWaveCursor(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eMoveWaveCursor, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_NewChart(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eNewChart, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    /// <summary>
    /// Paste state goes through the same CheckProcess, so whether there is anything to paste is
    /// judged by the document, not by this class.
    /// </summary>
    public static void GetState_Paste(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.ePaste, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_PlotSettings(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.ePlotSettings, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    /// <summary>
    /// Print state is queried with ePrintDocument alone. Whether the printer has been set up
    /// beforehand is not checked here.
    /// </summary>
    public static void GetState_PrintDocument(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.ePrintDocument, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_RecallWaveform(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eRecallWaveform, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_RemoveWave(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eRemoveWave, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_RemovePlot(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eRemovePlot, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_RemoveYAxis(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eRemoveYAxis, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_ClearFilter(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eClearFilter, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    /// <summary>
    /// Scroll state is asked through the same view-to-owner route as its command. A view whose
    /// owner is another kind of document leaves the flags as the caller set them.
    /// </summary>
    public static void GetState_Scroll(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eScroll, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_SetCurrentAnalysis(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eSetCurrentAnalysis, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_SetupDocumentOptions(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eSetupDocumentOptions, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_SetupPrinter(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eSetupPrinter, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_SetupScaling(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eSetupScaling, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_SourceData(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eSourceData, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_StoreWaveform(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eStoreWaveform, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_XAxisSettings(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eXAxisSettings, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    public static void GetState_YAxisSettings(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eYAxisSettings, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }

    /// <summary>
    /// Like every state query here, this returns nothing. Its whole answer is whatever CheckProcess
    /// writes into the three ref flags, or the caller's starting values if CheckProcess is never
    /// reached.
    /// </summary>
    public static void GetState_Zoom(IServerDocumentView view, StringBuilder parameters, ref bool isEnabled, ref bool isChecked, ref bool isVisible, StringBuilder caption, StringBuilder image)
    {
        if (view?.GetOwnerDocument() is ISimViewCommands simViewDocument)
            simViewDocument.CheckProcess(TCommandType.eZoom, parameters, ref isEnabled, ref isChecked, ref isVisible);
    }
}
