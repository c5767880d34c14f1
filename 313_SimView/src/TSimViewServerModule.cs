/*
 * Server module for the simulation-data viewer. It creates documents, disposes them on destruction
 * and registers the viewer's commands. Documents are created only for the "SIMDATA" kind; any
 * other kind yields null. InitializeCommands binds each command name to a run handler and a state
 * handler in Commands, but only when the module's launcher is the expected launcher type.
 */
using System;

using RT_ClientServerInterface;

namespace SimView
{
    public class TSimViewServerModule : TAbstractSimViewServerModule
    {
        /// <summary>
        /// Passes the module name to the base class.
        /// </summary>
        public TSimViewServerModule() : base("SimView")
        {
        }

        public override void DestroyDocumentImpl(IServerDocument document)
        {
            (document as IDisposable)?.Dispose();
            base.DestroyDocumentImpl(document);
        }

        protected override IServerDocument NewDocumentInstance(string argKind, string argFileName)
        {
            // Kind names are compared with StringUtils.StringsEqual. Any kind other than "SIMDATA"
            // returns null, leaving no document created.
            if(StringUtils.StringsEqual(argKind, "SIMDATA"))
                return new TSimViewDocument(this, argKind, argFileName);
            else
                return null;
        }
        
        protected override void InitializeCommands()
        {
            DXP.CommandLauncher commandLauncher = CommandLauncher as DXP.CommandLauncher;
            // With a launcher of another type, no command is registered.
            if(commandLauncher == null)
                return;
            
            // Each registration pairs a command name with the Commands method that runs it and the
            // one that reports its state. A name used by callers must match these strings exactly.
            commandLauncher.RegisterCommand("AbortSimulation", Commands.Command_AbortSimulation, Commands.GetState_AbortSimulation);
            commandLauncher.RegisterCommand("AddPlot", Commands.Command_AddPlot, Commands.GetState_AddPlot);
            commandLauncher.RegisterCommand("AddWaveToPlot", Commands.Command_AddWaveToPlot, Commands.GetState_AddWaveToPlot);
            commandLauncher.RegisterCommand("AddYAxis", Commands.Command_AddYAxis, Commands.GetState_AddYAxis);
            commandLauncher.RegisterCommand("ChartSettings", Commands.Command_ChartSettings, Commands.GetState_ChartSettings);
            commandLauncher.RegisterCommand("Clear", Commands.Command_Clear, Commands.GetState_Clear);
            commandLauncher.RegisterCommand("CreateFFTChart", Commands.Command_CreateFFTChart, Commands.GetState_CreateFFTChart);
            commandLauncher.RegisterCommand("CreateSmokeChart", Commands.Command_CreateSmokeChart, Commands.GetState_CreateSmokeChart);
            // Clipboard commands: copy, copy as image or as text, cut and paste.
            commandLauncher.RegisterCommand("Copy", Commands.Command_Copy, Commands.GetState_Copy);
            commandLauncher.RegisterCommand("CopyToClip", Commands.Command_CopyToClip, Commands.GetState_CopyToClip);
            commandLauncher.RegisterCommand("CopyToClipAsText", Commands.Command_CopyToClipAsText, Commands.GetState_CopyToClipAsText);
            commandLauncher.RegisterCommand("CrossProbeChoose", Commands.Command_CrossProbeChoose, Commands.GetState_CrossProbeChoose);
            commandLauncher.RegisterCommand("CrossProbeNotify", Commands.Command_CrossProbeNotify, Commands.GetState_CrossProbeNotify);
            // Cursor commands, one per cursor.
            commandLauncher.RegisterCommand("CursorA", Commands.Command_CursorA, Commands.GetState_CursorA);
            commandLauncher.RegisterCommand("CursorB", Commands.Command_CursorB, Commands.GetState_CursorB);
            commandLauncher.RegisterCommand("Cut", Commands.Command_Cut, Commands.GetState_Cut);
            commandLauncher.RegisterCommand("Delete", Commands.Command_Delete, Commands.GetState_Delete);
            commandLauncher.RegisterCommand("DeleteChart", Commands.Command_DeleteChart, Commands.GetState_DeleteChart);
            commandLauncher.RegisterCommand("DuplicateChart", Commands.Command_DuplicateChart, Commands.GetState_DuplicateChart);
            commandLauncher.RegisterCommand("EditWaveform", Commands.Command_EditWaveform, Commands.GetState_EditWaveform);
            // Export commands, one each for chart, plot and waveform.
            commandLauncher.RegisterCommand("ExportChart", Commands.Command_ExportChart, Commands.GetState_ExportChart);
            commandLauncher.RegisterCommand("ExportPlot", Commands.Command_ExportPlot, Commands.GetState_ExportPlot);
            commandLauncher.RegisterCommand("ExportWaveform", Commands.Command_ExportWaveform, Commands.GetState_ExportWaveform);
            commandLauncher.RegisterCommand("FitWaveforms", Commands.Command_FitWaveforms, Commands.GetState_FitWaveforms);
            commandLauncher.RegisterCommand("FormatWave", Commands.Command_FormatWave, Commands.GetState_FormatWave);
            commandLauncher.RegisterCommand("ImportWaveforms", Commands.Command_ImportWaveforms, Commands.GetState_ImportWaveforms);
            commandLauncher.RegisterCommand("InsertCell", Commands.Command_InsertCell, Commands.GetState_InsertCell);
            commandLauncher.RegisterCommand("ModifyWaveColors", Commands.Command_ModifyWaveColors, Commands.GetState_ModifyWaveColors);
            commandLauncher.RegisterCommand("MoveWaveCursor", Commands.Command_MoveWaveCursor, Commands.GetState_MoveWaveCursor);
            commandLauncher.RegisterCommand("NewChart", Commands.Command_NewChart, Commands.GetState_NewChart);
            commandLauncher.RegisterCommand("Paste", Commands.Command_Paste, Commands.GetState_Paste);
            commandLauncher.RegisterCommand("PlotSettings", Commands.Command_PlotSettings, Commands.GetState_PlotSettings);
            commandLauncher.RegisterCommand("PrintDocument", Commands.Command_PrintDocument, Commands.GetState_PrintDocument);
            commandLauncher.RegisterCommand("RecallWaveform", Commands.Command_RecallWaveform, Commands.GetState_RecallWaveform);
            commandLauncher.RegisterCommand("RemoveWave", Commands.Command_RemoveWave, Commands.GetState_RemoveWave);
            commandLauncher.RegisterCommand("RemovePlot", Commands.Command_RemovePlot, Commands.GetState_RemovePlot);
            commandLauncher.RegisterCommand("RemoveYAxis", Commands.Command_RemoveYAxis, Commands.GetState_RemoveYAxis);
            commandLauncher.RegisterCommand("ClearFilter", Commands.Command_ClearFilter, Commands.GetState_ClearFilter);
            commandLauncher.RegisterCommand("Scroll", Commands.Command_Scroll, Commands.GetState_Scroll);
            commandLauncher.RegisterCommand("SetCurrentAnalysis", Commands.Command_SetCurrentAnalysis, Commands.GetState_SetCurrentAnalysis);
            commandLauncher.RegisterCommand("SetupDocumentOptions", Commands.Command_SetupDocumentOptions, Commands.GetState_SetupDocumentOptions);
            commandLauncher.RegisterCommand("SetupPrinter", Commands.Command_SetupPrinter, Commands.GetState_SetupPrinter);
            commandLauncher.RegisterCommand("SetupScaling", Commands.Command_SetupScaling, Commands.GetState_SetupScaling);
            commandLauncher.RegisterCommand("SourceData", Commands.Command_SourceData, Commands.GetState_SourceData);
            // Store and recall are registered as separate commands.
            commandLauncher.RegisterCommand("StoreWaveform", Commands.Command_StoreWaveform, Commands.GetState_StoreWaveform);
            commandLauncher.RegisterCommand("XAxisSettings", Commands.Command_XAxisSettings, Commands.GetState_XAxisSettings);
            commandLauncher.RegisterCommand("YAxisSettings", Commands.Command_YAxisSettings, Commands.GetState_YAxisSettings);
            commandLauncher.RegisterCommand("Zoom", Commands.Command_Zoom, Commands.GetState_Zoom);
        }
    }
}
