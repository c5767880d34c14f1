/*
 * Mirrors the Win32 WinEvent constants used with SetWinEventHook: three hook flags, then event
 * identifiers grouped into numeric blocks for system, console, object, OEM, UI Automation and AIA
 * events. They are uint so they can go straight to native calls that take DWORD values.
 */
namespace PopupNotifications
{
    internal static class WinEventTypes
    {
        /// <summary>
        /// The three flags are separate bits and combine with bitwise or; skipping both the own
        /// thread and the own process gives 0x0001 | 0x0002 = 0x0003. Incontext asks for an
        /// in-process hook, and leaving it out means an out-of-context hook.
        /// </summary>
        public const uint WineventSkipownthread = 0x0001;
        public const uint WineventSkipownprocess = 0x0002;
        public const uint WineventIncontext = 0x0004;

        /// <summary>
        /// EventMin and EventMax span every event value, so passing them as a hook's range receives
        /// all events. EventMin has the same value as EventSystemSound.
        /// </summary>
        public const uint EventMin = 0x00000001;
        public const uint EventMax = 0x7FFFFFFF;
        public const uint EventSystemSound = 0x00000001;
        public const uint EventSystemAlert = 0x00000002;
        public const uint EventSystemForeground = 0x00000003;
        public const uint EventSystemMenustart = 0x00000004;
        public const uint EventSystemMenuend = 0x00000005;
        public const uint EventSystemMenupopupstart = 0x00000006;
        public const uint EventSystemMenupopupend = 0x00000007;
        public const uint EventSystemCapturestart = 0x00000008;
        public const uint EventSystemCaptureend = 0x00000009;
        public const uint EventSystemMovesizestart = 0x0000000A;
        public const uint EventSystemMovesizeend = 0x0000000B;
        public const uint EventSystemContexthelpstart = 0x0000000C;
        public const uint EventSystemContexthelpend = 0x0000000D;
        public const uint EventSystemDragdropstart = 0x0000000E;
        public const uint EventSystemDragdropend = 0x0000000F;
        public const uint EventSystemDialogstart = 0x00000010;
        public const uint EventSystemDialogend = 0x00000011;
        public const uint EventSystemScrollingstart = 0x00000012;
        public const uint EventSystemScrollingend = 0x00000013;
        public const uint EventSystemSwitchstart = 0x00000014;
        public const uint EventSystemSwitchend = 0x00000015;
        public const uint EventSystemMinimizestart = 0x00000016;
        public const uint EventSystemMinimizeend = 0x00000017;
        /// <summary>
        /// The system block jumps from 0x17 to 0x20 and ends at 0xFF; values in the gaps have no
        /// named constant here.
        /// </summary>
        public const uint EventSystemDesktopswitch = 0x00000020;
        public const uint EventSystemEnd = 0x000000FF;
        /// <summary>
        /// The OEM, UI Automation event and UI Automation property identifiers each fill a reserved
        /// block, bounded inclusively by its start and end values.
        /// </summary>
        public const uint EventOemDefinedStart = 0x00000101;
        public const uint EventOemDefinedEnd = 0x000001FF;
        public const uint EventUiaEventidStart = 0x00004E00;
        public const uint EventUiaEventidEnd = 0x00004EFF;
        public const uint EventUiaPropidStart = 0x00007500;
        public const uint EventUiaPropidEnd = 0x000075FF;
        /// <summary>
        /// Console events start at 0x4001, and EventConsoleEnd at 0x40FF closes the console block.
        /// </summary>
        public const uint EventConsoleCaret = 0x00004001;
        public const uint EventConsoleUpdateRegion = 0x00004002;
        public const uint EventConsoleUpdateSimple = 0x00004003;
        public const uint EventConsoleUpdateScroll = 0x00004004;
        public const uint EventConsoleLayout = 0x00004005;
        public const uint EventConsoleStartApplication = 0x00004006;
        public const uint EventConsoleEndApplication = 0x00004007;
        public const uint EventConsoleEnd = 0x000040FF;
        /// <summary>
        /// Object events fill 0x8000 to 0x8FFF. EventSystemArrangmentpreview, despite its system
        /// prefix, sits inside this block at 0x8016.
        /// </summary>
        public const uint EventObjectCreate = 0x00008000;
        public const uint EventObjectDestroy = 0x00008001;
        public const uint EventObjectShow = 0x00008002;
        public const uint EventObjectHide = 0x00008003;
        public const uint EventObjectReorder = 0x00008004;
        public const uint EventObjectFocus = 0x00008005;
        public const uint EventObjectSelection = 0x00008006;
        public const uint EventObjectSelectionadd = 0x00008007;
        public const uint EventObjectSelectionremove = 0x00008008;
        public const uint EventObjectSelectionwithin = 0x00008009;
        public const uint EventObjectStatechange = 0x0000800A;
        public const uint EventObjectLocationchange = 0x0000800B;
        public const uint EventObjectNamechange = 0x0000800C;
        public const uint EventObjectDescriptionchange = 0x0000800D;
        public const uint EventObjectValuechange = 0x0000800E;
        public const uint EventObjectParentchange = 0x0000800F;
        public const uint EventObjectHelpchange = 0x00008010;
        public const uint EventObjectDefactionchange = 0x00008011;
        public const uint EventObjectAcceleratorchange = 0x00008012;
        public const uint EventObjectInvoked = 0x00008013;
        public const uint EventObjectTextselectionchanged = 0x00008014;
        public const uint EventObjectContentscrolled = 0x00008015;
        public const uint EventSystemArrangmentpreview = 0x00008016;
        public const uint EventObjectEnd = 0x00008FFF;

        /// <summary>
        /// The AIA block spans 0xA000 to 0xAFFF, above the object block.
        /// </summary>
        public const uint EventAiaStart = 0x0000A000;
        public const uint EventAiaEnd = 0x0000AFFF;
    }
}
