/*
 * Public surface of the command runner, plus the central ProcessMessage that every message route
 * ends in. Modal runs block in the runner's own loop. Modeless runs only initialise the command,
 * and later messages arrive through the public ProcessMessage overloads or macro replay. Pause,
 * resume, abort and state queries act on cmdInfo, the top of the stack. WaitForTaskCompletion
 * keeps the dispatcher pumping while a task started on the runner's scheduler runs.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RT_ClientServerInterface;
using RT_SchInteractive;
using rt_basic;
using SCHInterfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Utils;
using RT_AnalyticsSch;
using WinApi = WindowsApi.WinApi;

namespace Melnotro.Sch.Commands.CommandRunner
{
    public partial class CmdRunner
    {
        //
        // Message Handling
        //

        private bool ProcessMessage(ref WinApi.NativeMessage msg)
        {
            bool processed = false;

            if (cmdInfo == null)
                return false;

            IoCProvider.Resolve<IAnalyticsSch>().FeatureTracker().DragProgressBegin();

            SchematicUtils.CmdLogger().BeginMessage((int)msg.msg);
            // Raised for the whole call, so FinishDoneCommands defers popping. The finally block
            // lowers it before OnMessageProcessed, which can then finish the command.
            ++cmdInfo.InProgress;
            // Read before handling, so the recorded value reflects the state when the message
            // arrived.
            bool clickAndHold = SchematicUtils.GetProcessLaunchedByClickAndHold();
            
            try
            {
                cmdInfo.TellUserAboutNextHotKeyOption(Handlers);

                #region Ignore when paused

                // While paused, Escape (virtual key 27) sends EXM_PAUSE to the command window and
                // is consumed. Messages for other windows are left to the caller. Mouse, keyboard,
                // timer and command messages to the command window are swallowed, but paint is
                // still rendered.
                if (cmdInfo.IsPaused > 0)
                {
                    processed = msg switch
                    {
                        _ when msg is { msg: CmdUtils.WM_KEYDOWN, wParam: 27 } => (WinApi.SendMessage(cmdInfo.Hwnd, EXM_PAUSE, IntPtr.Zero, IntPtr.Zero),
                            true).Item2,
                        _ when msg.handle != cmdInfo.Hwnd => false,
                        _ => msg.msg switch
                        {
                            (>= CmdUtils.WM_MOUSEMOVE and <= WM_MOUSELAST) or (>= EXM_LBUTTONDOWN and <= EXM_MOUSEMOVE) or EXM_CONTINUOUS_PAN => true,
                            >= CmdUtils.WM_KEYDOWN and <= WM_KEYLAST => true,
                            CmdUtils.WM_PAINT => ProcessPaintMessage(ref msg),
                            CmdUtils.WM_TIMER or CmdUtils.WM_COMMAND => true,
                            _ => false
                        }
                    };
                }

                #endregion

                else
                {
                    // AutoPan runs before the command sees the message, and its result makes an
                    // EXM_CONTINUOUS_PAN count as processed.
                    bool autoPanning = cmdInfo.AutoPan();
                    // The command gets the first chance. The runner's per-type handlers run only
                    // when the command declines.
                    processed = cmdInfo.Cmd.ProcessMessage(new WinApi.Message { NativeMessage = msg }.Msg);

                    if (!processed)
                        processed = msg.msg switch
                        {
                            (>= CmdUtils.WM_MOUSEMOVE and <= WM_MOUSELAST) or (>= EXM_LBUTTONDOWN and <= EXM_MOUSEMOVE) => ProcessMouseMessage(ref msg),
                            >= CmdUtils.WM_KEYDOWN and <= WM_KEYLAST => ProcessKeyboardMessage(ref msg),
                            CmdUtils.WM_PAINT => ProcessPaintMessage(ref msg),
                            CmdUtils.WM_TIMER => ProcessTimerMessage(),
                            CmdUtils.WM_COMMAND => ProcessCommandMessage(ref msg),
                            EXM_CONTINUOUS_PAN => autoPanning || processed,
                            _ => processed
                        };
                }
            }
            finally
            {
                --cmdInfo.InProgress;
                SchematicUtils.CmdLogger().EndMessage();
                OnMessageProcessed(ref msg, processed, clickAndHold);
                IoCProvider.Resolve<IAnalyticsSch>().FeatureTracker().DragProgressEnd(processed);
            }
            return processed;
        }

        /// <summary>
        /// Entry for modeless commands only, since a modal command gets messages from its own loop.
        /// A WM_PAINT that arrives while Redraw is inside Draw is returned to the caller instead of
        /// re-entering. Playback also refuses these messages.
        /// </summary>
        public bool ProcessMessage(IntPtr wndHandle, ref TMessage msg)
        {
            if (cmdInfo == null || cmdInfo.IsModalMode)
                return false;

            if (drawing > 0 && msg.Msg == CmdUtils.WM_PAINT)
                return false;

            if (MacroManagerState() == TMacroManagerState.ePlayer)
                return false;

            // Casting WParam through ulong and long to nint keeps its bit pattern.
            WinApi.NativeMessage m = new() { handle = wndHandle, msg = msg.Msg, wParam = (nint)(long)(ulong)msg.WParam, lParam = msg.LParam};
            return ProcessMessage(ref m);
        }

        public bool ProcessMessage(ref TMsg msg)
        {
            WinApi.NativeMessage m = new () { handle = msg.Hwnd, msg = msg.Msg, wParam = (nint)(long)(ulong)msg.WParam, lParam = msg.LParam };
            return ProcessMessage(ref m);
        }

        /// <summary>
        /// Rebuilds a recorded message in either the old or the new format, and throws if neither
        /// reader accepts it. Sets the click-and-hold flag from the record, defaulting to true when
        /// absent, and restores it afterwards.
        /// </summary>
        public bool ReplayMessage(string data)
        {
            if (cmdInfo == null)
                return false;

            WinApi.NativeMessage msg = new ();

            JObject jsonMessage = JObject.Parse(data);

            if (!CmdUtils.ReadOldMessage(cmdInfo, data, jsonMessage, ref msg) &&
                !CmdUtils.ReadNewMessage(cmdInfo, jsonMessage, ref msg))
                throw new Exception("Invalid process handling message");

            bool newClickAndHold = SchematicUtils.GetProcessLaunchedByClickAndHold();
            SchematicUtils.SetProcessLaunchedByClickAndHold(jsonMessage["ClickAndHold"]?.Value<bool>() ?? true);

            try
            {
                return ProcessMessage(ref msg);
            }
            finally
            {
                SchematicUtils.SetProcessLaunchedByClickAndHold(newClickAndHold);
            }
        }

        public bool ReplayCmdState(string data)
        {
            if (IoCProvider.Resolve<IClient>().GetCurrentView() is not ISCH_GraphicalViewInterface view)
                return false;

            // Skipped while InitCommand is poking the macro manager.
            if(!inCmdInit)
                FinishDoneCommands();

            // The active command may take the recorded state itself. Its PID is then advanced, but
            // only for processes that have one.
            if (cmdInfo != null && cmdInfo.Cmd.SetStateFromString(data))
            {
                if (cmdInfo.PID > -1)
                    ++cmdInfo.PID;

                return true;
            }
            // With no active command, placement data is refused, and no command is created from
            // it.
            if (cmdInfo == null && data.ContainsIgnoreCase("TProcessGraphicallyEditComponentPlacement"))
            {
                return false;
            }

            view.UpdateLogicalCursorPosition();
            ICmd cmd = interactiveProcessFactory.CreateFromData(view, data);
            // Creates the recorded command and runs it modally, so this call blocks until the
            // command finishes.
            return cmd != null && RunCommandInternal(cmd, TCmdStartMode.eStartedByMacroManager);
        }

        //
        // Run Command
        //

        public bool RunCommand(ICmd cmd)
        {
            return RunCommandInternal(cmd, TCmdStartMode.eStartedExternally);
        }

        public void RunCommandAsync(ICmd cmd)
        {
            InitCommand(cmd, false, TCmdStartMode.eStartedExternally);
        }
        
        public bool RunCommand(ICmd cmd, bool releaseComObject)
        {
            // When releaseComObject is true, the wrapper is disposed after the run; otherwise the
            // using statement receives null, which C# allows.
            using (releaseComObject ? new ComWrapperExt<ICmd>(cmd, null) : null)
            {
                return RunCommandInternal(cmd, TCmdStartMode.eStartedExternally);
            }
        }

        public void RunCommandAsync(ICmd cmd, bool releaseComObject)
        {
            InitCommand(cmd, false, TCmdStartMode.eStartedExternally, releaseComObject);
        }

        public Task<bool> RunModalCommandAsync(ICmd cmd)
        {
            // Created unstarted and then started on the captured scheduler, so RunCommand runs on
            // the constructing thread, not on the thread pool.
            Task<bool> result = new (() => RunCommand(cmd));
            result.Start(taskScheduler);
            return result;
        }

        public Task<bool> RunModalCommandAsync(ICmd cmd, bool releaseComObject)
        {
            Task<bool> result = new (() => RunCommand(cmd, releaseComObject));
            result.Start(taskScheduler);
            return result;
        }

        public void WaitForTaskCompletion(Task task)
        {
            // A completed task returns at once or rethrows its fault. Otherwise a nested
            // dispatcher frame pumps messages until the continuation clears Continue.
            if (task.IsCompleted)
            {
                if (task.IsFaulted)
                    throw task.GetExceptionToRethrow();
                else
                    return;
            }
            var frame = new DispatcherFrame(true);
            task.ContinueWith(_ => { frame.Continue = false; });
            Dispatcher.PushFrame(frame);
            // Only faults are rethrown; a cancelled task returns normally here.
            if (task.IsFaulted)
                throw task.GetExceptionToRethrow();
        }

        public T WaitForTaskCompletionGetResult<T>(Task<T> task)
        {
            WaitForTaskCompletion(task);
            return task.Result;
        }

        public void StartModelessCommandRun(ICmd cmd)
        {
            RunCommandAsync(cmd);
        }

        public void StartModelessCommandRun(ICmd cmd, bool releaseComObject)
        {
            RunCommandAsync(cmd, releaseComObject);
        }

        //
        // Pause/Resume/Abort
        //

        public bool IsPaused()
        {
            return cmdInfo is {IsPaused: > 0};
        }

        public bool HasRunningProcess()
        {
            return commands.Count > 0;
        }

        public void PauseRunningProcess()
        {
            if (cmdInfo == null)
                return;

            // A nested counter: each pause needs a matching resume. EXM_PAUSE is posted with
            // wParam 1, whereas the Escape path in ProcessMessage sends it with 0.
            ++cmdInfo.IsPaused;
            cmdInfo.SchView.SetFocus();
            WinApi.PostMessage(cmdInfo.Hwnd, EXM_PAUSE, new IntPtr(1), IntPtr.Zero);

            if (cmdInfo.IsModalMode)
                cmdInfo.SchView.StopTransparent();

            cmdInfo.OnPauseRunningProcess();
        }

        public void ResumeRunningProcess()
        {
            // Undoes one pause level, then forces a full redraw.
            if (cmdInfo is {IsPaused: > 0})
            {
                --cmdInfo.IsPaused;

                if (cmdInfo.IsModalMode)
                    cmdInfo.SchView.StartTransparent(true);

                cmdInfo.OnResumeRunningProcess();
                Redraw(true, false);
            }
        }

        public void AbortRunningProcess()
        {
            if (cmdInfo != null)
            {
                // Cancels only the active command. FinishDoneCommands then pops it, if Cancel made
                // it done and it is not mid-message.
                cmdInfo.Cmd.Cancel();
                FinishDoneCommands();
            }
        }

        //
        // PointerHandling
        //

        public void BeginPenHandling()
        {
            // Nesting counter. Each BeginPenHandling needs a matching EndPenHandling, or mouse
            // input stays swallowed.
            ++inPointerHandlingCount;
        }

        public void EndPenHandling()
        {
            --inPointerHandlingCount;
        }

        public bool InPointerHandling()
        {
            return inPointerHandlingCount > 0;
        }

        //
        // Others
        //

        public bool InMsgProcessing()
        {
            return cmdInfo is {InProgress: > 0};
        }

        /// <summary>
        /// True only if every stacked command allows pausing, and true when the stack is empty.
        /// </summary>
        public bool CanPauseProcess()
        {
            bool result = true;
            foreach (CmdInfo command in commands)
            {
                result = result && command.Cmd.CanPauseProcess();

                if (!result)
                    break;
            }

            return result;
        }

        public void Dispose()
        {
            // Cancels every stacked command, but disposes only the active CmdInfo, and leaves the
            // stack unchanged.
            commands.ForEach(command => command.Cmd.Cancel());
            cmdInfo?.Dispose();
            GC.SuppressFinalize(this);
        }
    }
}
