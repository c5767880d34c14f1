using System;
using System.Linq;

namespace Melnotro.Comments.UI.Utilities
{
    #pragma warning disable CA1401, SA1310, IDE1006
    // https://msdn.microsoft.com/en-us/library/windows/desktop/dd318066(v=vs.85).aspx
    internal static class WinEventTypes
    {
        // Calls to SetWinEventHook() may set any of the following flags.

        /// <summary>skip own thread</summary>
        public const uint WineventSkipownthread = 0x0001;
        /// <summary>skip own process</summary>
        public const uint WineventSkipownprocess = 0x0002;
        /// <summary>
        /// Specifies that the event hook procedure is written in the
        /// same process context as the application that is generating the
        /// event (the application being observed).
        /// </summary>
        public const uint WineventIncontext = 0x0004;

        /// <summary>Minimum possible value of event.</summary>
        public const uint EventMin = 0x00000001;
        /// <summary>Maximum possible value of event.</summary>
        public const uint EventMax = 0x7FFFFFFF;

        /// <summary>
        /// Sound has been played.
        /// </summary>
        public const uint EventSystemSound = 0x00000001;
        /// <summary>
        /// An alert has been generated.
        /// </summary>
        public const uint EventSystemAlert = 0x00000002;
        /// <summary>
        /// The foreground window has changed.
        /// </summary>
        public const uint EventSystemForeground = 0x00000003;
        /// <summary>
        /// A menu has been displayed.
        /// </summary>
        public const uint EventSystemMenustart = 0x00000004;
        /// <summary>
        /// A menu from the menu bar has been closed.
        /// </summary>
        public const uint EventSystemMenuend = 0x00000005;
        /// <summary>
        /// A drop-down menu or submenu has been displayed.
        /// </summary>
        public const uint EventSystemMenupopupstart = 0x00000006;
        /// <summary>
        /// A drop-down menu or submenu has been closed.
        /// </summary>
        public const uint EventSystemMenupopupend = 0x00000007;

        /// <summary>
        /// An window object is about to get mouse capture.
        /// </summary>
        public const uint EventSystemCapturestart = 0x00000008;
        /// <summary>
        /// A window object is about to lose mouse capture.
        /// </summary>
        public const uint EventSystemCaptureend = 0x00000009;

        /// <summary>
        /// A window is about to enter a move or size modal loop.
        /// </summary>
        public const uint EventSystemMovesizestart = 0x0000000A;
        /// <summary>
        /// A window has exited a move or size modal loop.
        /// </summary>
        public const uint EventSystemMovesizeend = 0x0000000B;
        /// <summary>
        /// The context help for a window object is about to be displayed.
        /// </summary>
        public const uint EventSystemContexthelpstart = 0x0000000C;
        /// <summary>
        /// The context help for a window object is about to be ended.
        /// </summary>
        public const uint EventSystemContexthelpend = 0x0000000D;

        /// <summary>
        /// A window is about to enter drag-and-drop mode.
        /// </summary>
        public const uint EventSystemDragdropstart = 0x0000000E;
        /// <summary>
        /// A window has exited drag-and-drop mode.
        /// </summary>
        public const uint EventSystemDragdropend = 0x0000000F;

        /// <summary>
        /// A dialog box is about to be displayed.
        /// </summary>
        public const uint EventSystemDialogstart = 0x00000010;
        /// <summary>
        /// A dialog box has been closed.
        /// </summary>
        public const uint EventSystemDialogend = 0x00000011;

        /// <summary>
        /// Scrolling is about to start in a window.
        /// </summary>
        public const uint EventSystemScrollingstart = 0x00000012;
        /// <summary>Scrolling has ended in a window.</summary>
        public const uint EventSystemScrollingend = 0x00000013;

        /// <summary>
        /// A user has pressed ALT+TAB, which activates the switch window.
        /// </summary>
        public const uint EventSystemSwitchstart = 0x00000014;
        /// <summary>
        /// A user has released ALT+TAB, and the switch window has been removed.
        /// </summary>
        public const uint EventSystemSwitchend = 0x00000015;

        /// <summary>A window object is about to be minimized.</summary>
        public const uint EventSystemMinimizestart = 0x00000016;
        /// <summary>A window object is about to be restored.</summary>
        public const uint EventSystemMinimizeend = 0x00000017;

        /// <summary>
        /// User has changed the desktop.
        /// </summary>
        public const uint EventSystemDesktopswitch = 0x00000020;

        /// <summary>Maximum value for system event enumerators.</summary>
        public const uint EventSystemEnd = 0x000000FF;
        
        /// <summary>
        /// Start of the range of OEM-defined events.
        /// </summary>
        public const uint EventOemDefinedStart = 0x00000101;

        /// <summary>End of the range of OEM-defined events.</summary>
        public const uint EventOemDefinedEnd = 0x000001FF;

        /// <summary>
        /// Start of reserved range of event IDs for UI Automation event
        /// identifiers.
        /// </summary>
        public const uint EventUiaEventidStart = 0x00004E20;
        /// <summary>
        /// End of reserved range of event IDs for UI Automation event
        /// identifiers.
        /// </summary>
        public const uint EventUiaEventidEnd = 0x00004EFF;

        /// <summary>
        /// Start of reserved range of event IDs for UI Automation property
        /// changed event identifiers.
        /// </summary>
        public const uint EventUiaPropidStart = 0x00007530;
        /// <summary>
        /// End of reserved range of event IDs for UI Automation property
        /// changed event identifiers.
        /// </summary>
        public const uint EventUiaPropidEnd = 0x000075FF;

        /// <summary>Console caret has moved.</summary>
        public const uint EventConsoleCaret = 0x00004001;
        /// <summary>
        /// Region in console screen buffer has changed.
        /// </summary>
        public const uint EventConsoleUpdateRegion = 0x00004002;
        /// <summary>Simple console change.</summary>
        public const uint EventConsoleUpdateSimple = 0x00004003;
        /// <summary>
        /// Console screen buffer has scrolled.
        /// </summary>
        public const uint EventConsoleUpdateScroll = 0x00004004;
        /// <summary>
        /// Console layout has changed.
        /// </summary>
        public const uint EventConsoleLayout = 0x00004005;

        /// <summary>
        /// Console application has started.
        /// </summary>
        public const uint EventConsoleStartApplication = 0x00004006;
        /// <summary>Console application has ended.</summary>
        public const uint EventConsoleEndApplication = 0x00004007;

        /// <summary>Maximum value of console event enumerators.</summary>
        public const uint EventConsoleEnd = 0x000040FF;

        /// <summary>
        /// Creation of an accessible object.
        /// </summary>
        public const uint EventObjectCreate = 0x00008000;
        /// <summary>
        /// Destruction of an accessible object.
        /// </summary>
        public const uint EventObjectDestroy = 0x00008001;
        /// <summary>
        /// Display of an accessible object.
        /// </summary>
        public const uint EventObjectShow = 0x00008002;
        /// <summary>
        /// Concealment of an object.
        /// </summary>
        public const uint EventObjectHide = 0x00008003;
        /// <summary>
        /// Restructuring of an object's children (e.g. a list control).
        /// </summary>
        public const uint EventObjectReorder = 0x00008004;
        /// <summary>
        /// An object has received the focus.
        /// </summary>
        public const uint EventObjectFocus = 0x00008005;

        /// <summary>
        /// An object's selection state has changed.
        /// </summary>
        public const uint EventObjectSelection = 0x00008006;
        /// <summary>An item is added to an object's selection.</summary>
        public const uint EventObjectSelectionadd = 0x00008007;
        /// <summary>An item is removed to an object's selection.</summary>
        public const uint EventObjectSelectionremove = 0x00008008;
        /// <summary>
        /// Numerous items added or removed from selection.
        /// </summary>
        public const uint EventObjectSelectionwithin = 0x00008009;
        /// <summary>
        /// An object's state has changed.
        /// </summary>
        public const uint EventObjectStatechange = 0x0000800A;
        /// <summary>
        /// An object has changed location, shape, or size.
        /// </summary>
        public const uint EventObjectLocationchange = 0x0000800B;
        /// <summary>
        /// An object's Name property has changed.
        /// </summary>
        public const uint EventObjectNamechange = 0x0000800C;
        /// <summary>
        /// An object's Description property has changed.
        /// </summary>
        public const uint EventObjectDescriptionchange = 0x0000800D;
        /// <summary>
        /// An object's Value property has changed.
        /// </summary>
        public const uint EventObjectValuechange = 0x0000800E;
        /// <summary>
        /// An object has a new parent object.
        /// </summary>
        public const uint EventObjectParentchange = 0x0000800F;
        /// <summary>
        /// An object's Help property has changed.
        /// </summary>
        public const uint EventObjectHelpchange = 0x00008010;
        /// <summary>
        /// An object's DefaultAction property has changed.
        /// </summary>
        public const uint EventObjectDefactionchange = 0x00008011;
        /// <summary>
        /// An object's KeyboardShortcut property has changed.
        /// </summary>
        public const uint EventObjectAcceleratorchange = 0x00008012;

        /// <summary>
        /// An object has been invoked.
        /// </summary>
        public const uint EventObjectInvoked = 0x00008013;

        /// <summary>
        /// An object's text selection has changed.
        /// </summary>
        public const uint EventObjectTextselectionchanged = 0x00008014;

        /// <summary>
        /// An object's content has been scrolled.
        /// </summary>
        public const uint EventObjectContentscrolled = 0x00008015;

        /// <summary>
        /// An arrangement preview event.
        /// </summary>
        public const uint EventSystemArrangmentpreview = 0x00008016;

        /// <summary>
        /// Maximum value for object event enumerators.
        /// </summary>
        public const uint EventObjectEnd = 0x000080FF;

        /// <summary>
        /// Start of range of event IDs reserved for AIA.
        /// </summary>
        public const uint EventAiaStart = 0x0000A000;

        /// <summary>
        /// End of range of event IDs reserved for AIA.
        /// </summary>
        public const uint EventAiaEnd = 0x0000AFFF;
    }
}
