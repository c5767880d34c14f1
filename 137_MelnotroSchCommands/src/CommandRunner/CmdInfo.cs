using rt_basic;
using SCHInterfaces;
using WinApi = WindowsApi.WinApi;

namespace Melnotro.Sch.Commands.CommandRunner
{
    /// <summary>
    /// A command the runner runs: the command, its view and the view's window, how it was started,
    /// and the runner's counters for it (nested message handling, pauses, suspended recording,
    /// last drawing time, its process id in a recorded macro).
    /// </summary>
    public class CmdInfo : IDisposable
    {
        private readonly EventHandlersList runnerHandlers;
        private bool hotKeysShown;
        private int isPaused;

        public CmdInfo(ICmd cmd, bool modalMode, TCmdStartMode startMode, EventHandlersList runnerHandlers)
        {
            Cmd = cmd;
            IsModalMode = modalMode;
            StartMode = startMode;
            this.runnerHandlers = runnerHandlers;
            SchView = cmd.GetSchView();
            Hwnd = SchView.GetState_SchViewWindowHandle();
        }

        public ICmd Cmd { get; }

        public ISCH_GraphicalViewInterface SchView { get; }

        public IntPtr Hwnd { get; }

        public bool IsModalMode { get; }

        public TCmdStartMode StartMode { get; }

        public bool ReleaseComObject { get; set; }

        /// <summary>
        /// Not yet recorded in a macro: -1.
        /// </summary>
        public int PID { get; set; } = -1;

        public int InProgress { get; set; }

        public int FRRSuspend { get; set; }

        public int LastDraw { get; set; }

        public TShiftState ShiftState { get; set; }

        /// <summary>
        /// Nested pauses; when the last one ends, WasPaused stays set until the command is drawn
        /// again.
        /// </summary>
        public int IsPaused
        {
            get => isPaused;
            set
            {
                if (value < isPaused && value == 0)
                    WasPaused = true;
                isPaused = value;
            }
        }

        public bool WasPaused { get; private set; }

        public void Init()
        {
            LastDraw = Environment.TickCount;
        }

        public void OnPauseRunningProcess() => Cmd.OnPauseRunningProcess();

        public void OnResumeRunningProcess() => Cmd.OnResumeRunningProcess();

        /// <summary>
        /// Pans the view while the cursor is held past one of its window's edges, toward that edge
        /// (a big step with Shift); true when it panned.
        /// </summary>
        public bool AutoPan()
        {
            WasPaused = false;
            if (!WinApi.GetCursorPos(out var cursor) || !WinApi.GetWindowRect(Hwnd, out var rect))
                return false;

            AutoPanDirection direction =
                cursor.X <= rect.Left ? AutoPanDirection.AutoPanLeft :
                cursor.X >= rect.Right - 1 ? AutoPanDirection.AutoPanRight :
                cursor.Y >= rect.Bottom - 1 ? AutoPanDirection.AutoPanBottom :
                cursor.Y <= rect.Top ? AutoPanDirection.AutoPanTop : AutoPanDirection.AutoPanNone;
            if (direction == AutoPanDirection.AutoPanNone)
                return false;

            SchView.AutopanByArrowKeys(direction switch
            {
                AutoPanDirection.AutoPanLeft => TCursorMove.eMove_Left,
                AutoPanDirection.AutoPanRight => TCursorMove.eMove_Right,
                AutoPanDirection.AutoPanBottom => TCursorMove.eMove_Down,
                _ => TCursorMove.eMove_Up,
            }, CmdUtils.IsKeyPressed(0x10));
            return true;
        }

        /// <summary>
        /// Once per command: the status bar lists the shortcuts of the runner and the command.
        /// </summary>
        public void TellUserAboutNextHotKeyOption(EventHandlersList handlers)
        {
            if (hotKeysShown)
                return;

            hotKeysShown = true;
            string help = (handlers ?? runnerHandlers).GetAllKeysHelp(false);
            if (help.Length > 0)
                DXP.Utils.StatusBarSetState(DXP.STATUSBAR_STATE.SIPanelNormal, help.Replace("\r\n", "; "));
        }

        public void Dispose()
        {
            DXP.Utils.StatusBarSetStateDefault();
        }
    }
}
