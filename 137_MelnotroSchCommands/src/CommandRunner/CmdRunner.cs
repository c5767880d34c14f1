/*
 * Runs interactive schematic commands by pumping Windows messages into them until each one reports
 * that it is done. InitCommand pushes a command onto a LIFO stack, and cmdInfo always mirrors the
 * top of that stack. Each message goes through ProcessMessage and ends in OnMessageProcessed,
 * which records the message for the macro recorder, redraws, and pops finished commands through
 * FinishDoneCommands. During macro playback, RunCommandInternal polls the macro manager with Poke
 * instead of reading the Windows queue. The counters InProgress, drawing, IsPaused and FRRSuspend
 * are raised and lowered in try/finally pairs, so each increment is undone even when the inner
 * call throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Newtonsoft.Json.Linq;
using RT_ClientServerInterface;
using RT_SchDataModel;
using RT_SchInteractive;
using rt_basic;
using SCHInterfaces;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Utils;
using WinApi = WindowsApi.WinApi;

namespace Melnotro.Sch.Commands.CommandRunner
{
    public partial class CmdRunner : ICmdRunner, IAsyncCmdRunner, IDisposable
    {
        /// <summary>
        /// PM_NOYIELD, WM_KEYLAST and WM_MOUSELAST are standard Win32 values, used as a peek flag
        /// and as the upper ends of message ranges.
        /// </summary>
        private const uint PM_NOYIELD = 0x0002;
        private const uint WM_KEYLAST = 0x0109;
        private const uint WM_MOUSELAST = 0x020E;
        /// <summary>
        /// The EXM_ values lie above WM_USER (0x0400), so they are application-defined messages:
        /// EXM_PAUSE is sent or posted, and EXM_CONTINUOUS_PAN is built by SendMouseMove.
        /// </summary>
        private const uint EXM_PAUSE = 0x0403;
        private const uint EXM_LBUTTONDOWN = 0x0405;
        private const uint EXM_LBUTTONUP = 0x0406;
        private const uint EXM_MOUSEMOVE = 0x0407;
        private const uint EXM_CONTINUOUS_PAN = 0x040C;

        /// <summary>
        /// Resolved from the IoC container on first use, then cached in the backing field.
        /// </summary>
        private ISchematicUtils SchematicUtils => schematicUtils ??= IoCProvider.Resolve<ISchematicUtils>();

        private ISchematicUtils schematicUtils;
        private readonly IInteractiveProcessFactory interactiveProcessFactory;
        private readonly string serverDocumentKind;
        private readonly IMacroManager2 macroManager;
        private readonly TaskScheduler taskScheduler;
        private EventHandlersList handlers;

        /// <summary>
        /// Built on first access and reused afterwards. The pause handler is added only if
        /// CmdUtils.PauseInteractiveProcesses is true at that first access; a later change to the
        /// setting has no effect on the list.
        /// </summary>
        private EventHandlersList Handlers
        {
            get
            {
                if (handlers == null)
                {
                    handlers = new EventHandlersList(serverDocumentKind);
                    handlers.AddHandler("@PLSCH:InteractiveHelp", Handle_Help);
                    handlers.AddHandler("@PLSCH:InteractivePopupMenu", Handle_PopupMenu);

                    if (CmdUtils.PauseInteractiveProcesses)
                        handlers.AddHandler("@PLSCH:InteractivePause", Handle_Pause);
                }
                return handlers;
            }
        }

        private CmdInfo cmdInfo;
        /// <summary>
        /// The last element is the active command. InitCommand and FinishActiveCommand keep cmdInfo
        /// equal to it, or null when the list is empty.
        /// </summary>
        private readonly List<CmdInfo> commands = new(); // LIFO
        /// <summary>
        /// Carries the leftover part of the wheel delta between WM_MOUSEWHEEL messages, so partial
        /// notches add up across messages.
        /// </summary>
        private int deltaWheel = 0;
        /// <summary>
        /// Greater than zero while Redraw is inside a command's Draw. The public ProcessMessage
        /// refuses WM_PAINT during that time.
        /// </summary>
        private int drawing = 0;
        /// <summary>
        /// Increases by one per recorded process, so PIDs are unique within this runner's lifetime.
        /// </summary>
        private int lastProcessId = 0;
        /// <summary>
        /// True while InitCommand pokes the macro manager. ReplayCmdState then skips
        /// FinishDoneCommands.
        /// </summary>
        private bool inCmdInit = false;
        /// <summary>
        /// Nesting depth of BeginPenHandling/EndPenHandling calls. While it is above zero,
        /// ProcessMouseMessage swallows mouse input.
        /// </summary>
        private int inPointerHandlingCount = 0;

        public CmdRunner(string documentKind, IInteractiveProcessFactory interactiveProcessFactory)
        {
            this.interactiveProcessFactory = interactiveProcessFactory;
            serverDocumentKind = documentKind;
            macroManager = (IMacroManager2)IoCProvider.Resolve<IClient>().GetMacroManager();
            // Captures the scheduler of the constructing thread. RunModalCommandAsync starts its
            // tasks there, so the modal loop runs on that thread and its message queue.
            taskScheduler = TaskScheduler.FromCurrentSynchronizationContext();
        }

        private void InitCommand(SCHInterfaces.ICmd cmd, bool modalMode, TCmdStartMode startMode, bool releaseComObject = false)
        {
            // When there is already a command running then the new one have to be handled in a modal mode.
            if (commands.Count > 0)
                modalMode = true;

            // Paired with ExitContinuousCommand in FinishActiveCommand, as are StatusBarPushStatus
            // with StatusBarPopStatus and SetCapture with ReleaseCapture.
            SchematicUtils.EnterContinuousCommand();

            CmdInfo newCmd = new CmdInfo(cmd, modalMode, startMode, Handlers) {ReleaseComObject = releaseComObject};
            DXP.Utils.StatusBarPushStatus();
            newCmd.SchView.SetFocus();
            // Captures the mouse to the view window, so the command keeps getting mouse messages
            // while the pointer is outside the window.
            WinApi.SetCapture(newCmd.Hwnd);

            // A PID and an INTERACTIVE_START record are produced only while the macro manager is
            // recording.
            RecordProcess(newCmd);

            if (modalMode)
                newCmd.SchView.StartTransparent(true);

            // Init runs before the new command becomes cmdInfo and is pushed. During Init, the
            // previous command, if there is one, is still the one that receives messages.
            cmd.Init();
            cmdInfo = newCmd;
            commands.Add(newCmd);
            SchematicUtils.CmdLogger().EndInit();

            // For an externally started command during playback, one Poke lets the next recorded
            // step run. inCmdInit is saved and restored, so a nested call stays correct, and a
            // ReplayCmdState reached from within the poke does not finish commands.
            if (startMode == TCmdStartMode.eStartedExternally && MacroManagerState() == TMacroManagerState.ePlayer)
            {
                bool oldInCmdInit = inCmdInit;
                inCmdInit = true;
                try
                {
                    macroManager.Poke();
                }
                finally
                {
                    inCmdInit = oldInCmdInit;
                }
            }
        }

        /// <summary>
        /// Pops the active command and undoes the setup from InitCommand.
        /// </summary>
        private void FinishActiveCommand()
        {
            SchematicUtils.CmdLogger().BeginFinish();
            CmdInfo cmd = cmdInfo;
            commands.Remove(cmdInfo);
            // cmdInfo moves to the new top, or to null, before Finish runs, so anything Finish
            // triggers sees the parent command as active.
            cmdInfo = CurrentProcess();

            if (WinApi.IsWindowVisible(cmd.Hwnd))
                cmd.SchView.BeginScreenUpdate(true);

            if (cmd.IsModalMode)
                cmd.SchView.StopTransparent();

            cmd.Cmd.Finish();
            WinApi.ReleaseCapture();
            DXP.Utils.StatusBarPopStatus();
            cmd.SchView.Redraw();

            cmd.Dispose();
            SchematicUtils.CmdLogger().EndCmd();
            SchematicUtils.ExitContinuousCommand();

            // Releasing the COM object comes last, after the command has been finished, disposed
            // and logged.
            if(cmd.ReleaseComObject)
                Melnotro.Edp.Classes.Utils.ComObjectReleaser.ReleaseComObject(cmd.Cmd);
        }

        /// <summary>
        /// Pops commands from the top while each one is done and not inside a message or draw
        /// (InProgress == 0). A command that completes inside its own handler is therefore finished
        /// only after that handler unwinds. Example: with stack [A, B] and both done, B is finished
        /// first, then A is checked.
        /// </summary>
        private void FinishDoneCommands()
        {
            while (cmdInfo != null && cmdInfo.InProgress == 0 && cmdInfo.Cmd.IsDone())
            {
                if (cmdInfo.IsModalMode)
                    FinishActiveCommand();
                else
                {
                    // For a modeless command, the view's object editor is told about the result
                    // before and after the teardown.
                    bool ok = cmdInfo.Cmd.FinishedSuccessfully();

                    IObjectGraphicalEditor objectEditor = cmdInfo.SchView.ObjectEditor();
                    int commandsCount = commands.Count;
                    objectEditor.OnInteractiveProcessFinishing(ok);
                    FinishActiveCommand();
                    objectEditor.OnInteractiveProcessFinished(ok);

                    // FinishActiveCommand removed one entry, so an unchanged count means
                    // OnInteractiveProcessFinished started a new command. Example: 1 → 0 → 1.
                    // During playback, the loop stops there and leaves the new command running.
                    if (commandsCount == commands.Count && MacroManagerState() == TMacroManagerState.ePlayer)
                        break;
                }
            }
        }

        private CmdInfo CurrentProcess()
        {
            return commands.LastOrDefault();
        }

        private TMacroManagerState MacroManagerState()
        {
            // A null macro manager counts as inactive, so recording and playback paths are
            // skipped.
            return macroManager?.GetState() ?? TMacroManagerState.eInactive;
        }

        private void OnMessageProcessed(ref WinApi.NativeMessage msg, bool processed, bool clickAndHold)
        {
            if (cmdInfo == null)
                return;

            if (processed)
                RecordMessage(ref msg, clickAndHold);

            // WM_TIMER counts as an idle tick, and it triggers a redraw even when it was not
            // processed.
            bool idle = msg.msg == CmdUtils.WM_TIMER;

            if (processed || idle)
            {
                bool forceDraw;
                // While paused, drawing is forced on each idle tick, or when more than 100 ms have
                // passed since the last successful draw. Example: LastDraw = 5000 and TickCount =
                // 5150 gives 150 > 100, so the draw is forced. When not paused, drawing is forced
                // only after a pause, on idle or paint messages.
                if (cmdInfo.IsPaused > 0)
                    forceDraw = idle || Environment.TickCount - cmdInfo.LastDraw > 100;
                else
                    forceDraw = cmdInfo.WasPaused && (idle || msg.msg == CmdUtils.WM_PAINT);

                Redraw(forceDraw, processed);
            }

            // Runs after every message, even unprocessed ones, so a command that became done is
            // popped promptly.
            FinishDoneCommands();
        }

        /// <summary>
        /// Peeks with flags 0 (no removal), so the message stays queued for the caller's PM_REMOVE
        /// peek. WaitMessage blocks only when nothing is pending.
        /// </summary>
        private static void WaitForMessage()
        {
            WinApi.NativeMessage msg = new();
            if (!WinApi.PeekMessage(ref msg, IntPtr.Zero, 0, 0, 0))
                WinApi.WaitMessage();
        }

        private void RecordProcess(CmdInfo cmd)
        {
            if (MacroManagerState() != TMacroManagerState.eRecorder)
                return;

            // Pre-increment, so the first recorded process gets PID 1.
            cmd.PID = ++lastProcessId;
            string creationParams = cmd.Cmd.GetCreationParams();
            string description = $"New Process: {cmd.PID}";

            // Processes with null creation parameters, or whose parameters name one of these four
            // graphical edit processes, get a PID but no INTERACTIVE_START record.
            if (creationParams != null
                && !creationParams.Contains("TProcessGraphicallyDrag")
                && !creationParams.Contains("TProcessGraphicallyEditComponentPlacement")
                && !creationParams.Contains("TProcessGraphicallyEditLocationNotifyViews")
                && !creationParams.Contains("TProcessGraphicallyEditRectSize"))
            {
                macroManager?.AddRecordEx(IoCProvider.Resolve<IServerModule>().GetModuleName(), "INTERACTIVE_START",
                    creationParams, description);
            }
        }

        private void RecordMessage(ref WinApi.NativeMessage msg, bool clickAndHold)
        {
            // Messages are skipped when the process has no PID, while FRRSuspend is raised by
            // SendMouseMove for synthesized pan messages, or when not recording.
            if (cmdInfo == null || cmdInfo.PID == -1 || cmdInfo.FRRSuspend > 0)
                return;

            if (MacroManagerState() != TMacroManagerState.eRecorder)
                return;

            // Hwnd is stored as a flag that says whether the message targeted the command's own
            // window, not as the raw handle value.
            JObject jsonMessage = new()
            {
                { "Msg", msg.msg },
                { "WParam", (long)msg.wParam },
                { "LParam", (long)msg.lParam },
                { "Hwnd", msg.handle == cmdInfo.Hwnd },
                { "PID", cmdInfo.PID },
                { "ClickAndHold", clickAndHold }
            };

            // Mouse messages also store the logical cursor location, read from the view at
            // recording time.
            if (CmdUtils.IsMouseMsg(msg.msg))
            {
                TLocation location = cmdInfo.SchView.GetState_Cursor();
                jsonMessage.Add('X'.ToString(), location.X);
                jsonMessage.Add('Y'.ToString(), location.Y);
            }

            string data = jsonMessage.ToString(Newtonsoft.Json.Formatting.None, Array.Empty<Newtonsoft.Json.JsonConverter>());
            string description = CmdUtils.MsgDescription(msg);
            macroManager?.AddRecordEx(IoCProvider.Resolve<IServerModule>().GetModuleName(), "INTERACTIVE", data, description);
        }

        /// <summary>
        /// Modal loop for one command. It runs until that command is done, and messages for other
        /// commands on the stack still go through ProcessMessage.
        /// </summary>
        private void ProcessMessageQueue(ICmd cmd)
        {
            FinishDoneCommands();
            WinApi.NativeMessage msg = new ();

            while (!cmd.IsDone())
            {
                if (cmdInfo == null)
                    throw new Exception("No current process");

                WaitForMessage();

                // A removed message that the runner does not process is translated and dispatched
                // normally. The else branch runs when the queue was empty or the message was
                // processed; it then synthesizes a pan step if continuous panning is on and the
                // command is not paused.
                if (WinApi.PeekMessage(ref msg, IntPtr.Zero, 0, 0, CmdUtils.PM_REMOVE) && !ProcessMessage(ref msg))
                {
                    WinApi.TranslateMessage(ref msg);
                    WinApi.DispatchMessage(ref msg);
                }
                else if (SchematicUtils.GetContinuousPanning() && cmdInfo is {IsPaused: 0})
                    SendMouseMove(ref msg);
            }

            // The command is done but still on the stack, meaning FinishDoneCommands never popped
            // it. The loop treats that as an error.
            if (commands.Any(command => command.Cmd == cmd))
                throw new Exception("Interactive process not finished!");
        }

        /// <summary>
        /// Playback counterpart of ProcessMessageQueue: each Poke advances the macro manager one
        /// step, and the Windows queue is not read.
        /// </summary>
        private void ProcessRecordedQueue(ICmd cmd)
        {
            FinishDoneCommands();

            // Process all messages.
            while (!cmd.IsDone())
            {
                if (cmdInfo == null)
                    throw new Exception("No current process");

                macroManager.Poke();
            }

            if (commands.Any(command => command.Cmd == cmd))
                throw new Exception("Interactive process not finished!");
        }

        //
        //  Message Handling
        //

        private bool ProcessMouseMessage(ref WinApi.NativeMessage msg)
        {
            // Returns true (swallowed) when there is no command or while pen handling is active.
            // The message is then neither handled nor dispatched.
            if (cmdInfo == null || InPointerHandling())
                return true;

            // Refreshes the logical cursor before reading it, so every handler gets the position
            // for this message.
            cmdInfo.SchView.UpdateLogicalCursorPosition();
            TLocation location = cmdInfo.SchView.GetState_Cursor();

            switch (msg.msg)
            {
                case CmdUtils.WM_MOUSEMOVE:
                case EXM_MOUSEMOVE:
                    cmdInfo.Cmd.OnMouseMove(location);
                    break;

                case CmdUtils.WM_LBUTTONDOWN:
                case EXM_LBUTTONDOWN:
                    cmdInfo.Cmd.OnLButtonDown(location);
                    break;

                case CmdUtils.WM_LBUTTONUP:
                case EXM_LBUTTONUP:
                    cmdInfo.Cmd.OnLButtonUp(location);
                    break;

                case CmdUtils.WM_LBUTTONDBLCLK:
                    cmdInfo.Cmd.OnLButtonDblClick(location);
                    break;

                case CmdUtils.WM_RBUTTONDOWN:
                    cmdInfo.Cmd.OnRButtonDown(location);
                    break;

                case CmdUtils.WM_RBUTTONUP:
                    cmdInfo.Cmd.OnRButtonUp(location);
                    break;

                case CmdUtils.WM_RBUTTONDBLCLK:
                    cmdInfo.Cmd.OnRButtonDblClick(location);
                    break;

                case CmdUtils.WM_MBUTTONDOWN:
                    cmdInfo.Cmd.OnMButtonDown(location);
                    break;

                case CmdUtils.WM_MBUTTONUP:
                    cmdInfo.Cmd.OnMButtonUp(location);
                    break;

                case CmdUtils.WM_MOUSEWHEEL:
                    // The high word of wParam is the signed wheel delta. With WHEEL_DELTA at the
                    // Win32 value of 120, deltas 60 then 90 give 150, which is 1 click up with 30
                    // carried over. A delta of -150 gives -1 (division truncates toward zero),
                    // which is 1 click down with -30 carried over.
                    deltaWheel += (short)((int)msg.wParam >> 16);

                    int wheelClicks = deltaWheel / CmdUtils.WHEEL_DELTA;
                    deltaWheel -= wheelClicks * CmdUtils.WHEEL_DELTA;

                    if (wheelClicks > 0)
                        cmdInfo.Cmd.OnWheelUp(location, wheelClicks);
                    else if (wheelClicks < 0)
                        cmdInfo.Cmd.OnWheelDown(location, -wheelClicks);

                    break;

                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Lets the command try first. An unhandled WM_KEYDOWN then goes to the runner's hotkey
        /// handlers, and then to the GUI manager's keystroke launcher. Once the launcher path is
        /// reached, the key is always reported as handled.
        /// </summary>
        private bool ProcessKeyboardMessage(ref WinApi.NativeMessage msg)
        {
            if (cmdInfo == null)
                return false;

            bool handled = false;
            switch (msg.msg)
            {
                case CmdUtils.WM_KEYDOWN:
                    handled = cmdInfo.Cmd.OnKeyDown((int)msg.wParam);
                    break;

                case CmdUtils.WM_KEYUP:
                    handled = cmdInfo.Cmd.OnKeyUp((int)msg.wParam);
                    break;

                case CmdUtils.WM_SYSKEYDOWN:
                    handled = cmdInfo.Cmd.OnSysKeyDown((int)msg.wParam);
                    break;

                case CmdUtils.WM_SYSKEYUP:
                    handled = cmdInfo.Cmd.OnSysKeyUp((int)msg.wParam);
                    break;
            }

            // Key-up and system-key messages return only the command's own answer, and never reach
            // the shortcut handlers.
            if (handled || msg.msg != CmdUtils.WM_KEYDOWN)
                return handled;

            handled = Handlers.CallHandlerByKey((int)msg.wParam, CmdUtils.GetShiftState());

            if (handled)
                return handled;

            handled = true;
            // Launching the Shortcuts Window
            bool noLaunching = IoCProvider.Resolve<IClient>().GetGUIManager().AddKeyStrokeAndLaunch((ushort)msg.wParam);
            // When the launcher returns false and the command is modal, one pending WM_COMMAND is
            // taken from the queue and dispatched here, instead of through the modal loop.
            if (!noLaunching && (cmdInfo == null || cmdInfo.IsModalMode))
                if (WinApi.PeekMessage(ref msg, IntPtr.Zero, CmdUtils.WM_COMMAND, CmdUtils.WM_COMMAND, CmdUtils.PM_REMOVE))
                    WinApi.DispatchMessage(ref msg);

            return handled;
        }

        /// <summary>
        /// Paint for the command's window goes to the command's OnPaint, and other windows' paint
        /// is dispatched directly. Returning true stops the caller from dispatching it a second
        /// time.
        /// </summary>
        private bool ProcessPaintMessage(ref WinApi.NativeMessage msg)
        {
            if (msg.handle == cmdInfo?.Hwnd)
                cmdInfo.Cmd.OnPaint(new WinApi.Message { NativeMessage = msg }.Msg);
            else
                WinApi.DispatchMessage(ref msg);

            return true;
        }

        /// <summary>
        /// Returns false after notifying the command, so ProcessMessageQueue still dispatches the
        /// WM_TIMER to its window.
        /// </summary>
        private bool ProcessTimerMessage()
        {
            cmdInfo?.Cmd.OnTimer();
            return false;
        }

        /// <summary>
        /// Sends the WM_COMMAND synchronously, then repaints each window reported with pending
        /// WM_PAINT until none is left. Returns false, so the caller treats the message as
        /// unprocessed.
        /// </summary>
        private bool ProcessCommandMessage(ref WinApi.NativeMessage msg)
        {
            WinApi.SendMessage(msg.handle, msg.msg, msg.wParam, msg.lParam);

            // Handle all WM_PAINT messages.
            WinApi.NativeMessage paintMsg = new ();
            while (WinApi.PeekMessage(ref paintMsg, IntPtr.Zero, CmdUtils.WM_PAINT, CmdUtils.WM_PAINT, PM_NOYIELD))
                WinApi.UpdateWindow(paintMsg.handle);

            return false;
        }

        /// <summary>
        /// Reuses the caller's message struct to build an EXM_CONTINUOUS_PAN for the command's
        /// window and handles it at once, without posting it. FRRSuspend keeps it out of the macro
        /// recording.
        /// </summary>
        private void SendMouseMove(ref WinApi.NativeMessage msg)
        {
            if (cmdInfo == null)
                return;

            msg.Clear();
            msg.handle = cmdInfo.Hwnd;
            msg.msg = EXM_CONTINUOUS_PAN;

            ++cmdInfo.FRRSuspend;
            try
            {
                ProcessMessage(ref msg);
            }
            finally
            {
                // Handling the message can finish the command, so cmdInfo is checked again before
                // the decrement.
                if (cmdInfo != null)
                    --cmdInfo.FRRSuspend;
            }
        }

        /// <summary>
        /// Always modal, and blocks until the command is done. Playback mode drives it through the
        /// macro manager instead of the message queue.
        /// </summary>
        private bool RunCommandInternal(ICmd cmd, TCmdStartMode startMode)
        {
            InitCommand(cmd, true, startMode);

            if (MacroManagerState() == TMacroManagerState.ePlayer)
                ProcessRecordedQueue(cmd);
            else
                ProcessMessageQueue(cmd);

            return cmd.FinishedSuccessfully();
        }

        /// <summary>
        /// InProgress is raised during Draw, so FinishDoneCommands cannot pop the command mid-draw.
        /// LastDraw is updated only when Draw reports true, and it feeds the 100 ms check in
        /// OnMessageProcessed.
        /// </summary>
        private void Redraw(bool force, bool isTriggeredByProcessedMessage)
        {
            if (cmdInfo == null)
                return;

            SchematicUtils.CmdLogger().BeginPaint();
            ++drawing;
            ++cmdInfo.InProgress;

            try
            {
                if (cmdInfo.Cmd.Draw(force, isTriggeredByProcessedMessage))
                    cmdInfo.LastDraw = Environment.TickCount;
            }
            finally
            {
                --cmdInfo.InProgress;
                --drawing;
                SchematicUtils.CmdLogger().EndPaint();
            }
        }

        //
        // Interactive Commands
        //

        private void Handle_Help()
        {
            if (cmdInfo == null)
                return;

            // Collects the runner's handlers first, then the command's, into parallel shortcut and
            // description lists that are joined with '\r' for the dialog.
            IEventHandlersList cmdHandlers = cmdInfo.Cmd.GetHandlers();
            List<string> shortcuts = new();
            List<string> descriptions = new();

            for (int i = 0, count = Handlers.GetCount(); i < count; ++i)
            {
                IHandlerInfo handlerInfo = Handlers.Get(i);
                shortcuts.Add(handlerInfo.GetShortcutText());
                descriptions.Add(handlerInfo.GetDescription());
            }

            for (int i = 0, count = cmdHandlers.GetCount(); i < count; ++i)
            {
                IHandlerInfo handlerInfo = cmdHandlers.Get(i);
                shortcuts.Add(handlerInfo.GetShortcutText());
                descriptions.Add(handlerInfo.GetDescription());
            }

            // IgnoreWhatsThis is set only while the dialog is open, and the finally block restores
            // it.
            ISch_GraphicalViewForm form = cmdInfo.SchView.GetState_GraphicalViewFormInterface();
            form.SetState_IgnoreWhatsThis(true);

            ISchDocument document = form.GetState_Document();
            // Snapshots the selected objects before the dialog. The finally block clears the
            // selection and reselects exactly these objects.
            List<IGraphicalObject> selection =
                document.GetObjects<IGraphicalObject>(TLookupDepth.eLookupDepthAll, RtSchematicExt.SpatialObjectsSet)
                    .Where(graphicalObject => graphicalObject.GetState_Selection()).ToList();

            try
            {
                SchDataModel.Instance.Helper.ShowHotKeyListDialog(string.Join("\r", shortcuts), string.Join("\r", descriptions), '\r');
            }
            finally
            {
                form.SetState_IgnoreWhatsThis(false);

                document.GetState_SelectedObjects().Clear();
                selection.ForEach(g => g.SetState_Selection(true));
            }
        }

        private void Handle_PopupMenu()
        {
            if (cmdInfo == null)
                return;

            // Saves the screen cursor position and raises IsPaused while the menu is open, so
            // ProcessMessage ignores input to the command. The cursor is then moved back to where
            // it was.
            ISch_GraphicalViewForm form = cmdInfo.SchView.GetState_GraphicalViewFormInterface();
            WinApi.GetCursorPos(out WindowsApi.POINT point);

            ++cmdInfo.IsPaused;
            try
            {
                form.ShowPopupMenuWithUITheme(Handlers, cmdInfo.Cmd.GetHandlers(), new TLocation { X = point.X, Y = point.Y });
            }
            finally
            {
                --cmdInfo.IsPaused;
            }

            WinApi.SetCursorPos(point.X, point.Y);
        }

        private void Handle_Pause()
        {
            PauseRunningProcess();
        }
    }
}
