using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// The client's menus, tool bars, panels and status bar.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGUIManager
    {
        void StatusBar_SetState([In] int argIndex, [In, MarshalAs(UnmanagedType.BStr)] string argText);
        void SetPanelVisibleInCurrentForm([In, MarshalAs(UnmanagedType.BStr)] string argPanelName, [In, MarshalAs(UnmanagedType.I1)] bool argVisible);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPanelVisibleInCurrentForm([In, MarshalAs(UnmanagedType.BStr)] string argPanelName);
        [return: MarshalAs(UnmanagedType.BStr)]
        string StatusBar_GetState([In] int argIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddKeyToBuffer([In] ushort argKeyID, [In, MarshalAs(UnmanagedType.I1)] bool argAlt, [In, MarshalAs(UnmanagedType.I1)] bool argShift, [In, MarshalAs(UnmanagedType.I1)] bool argCtrl);
        void LaunchCurrentHotkey();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPanelIsOpen([In, MarshalAs(UnmanagedType.BStr)] string argPanelName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPanelIsVisibleInAnyForm([In, MarshalAs(UnmanagedType.BStr)] string argPanelName);
        void SetPanelActiveInCurrentForm([In, MarshalAs(UnmanagedType.BStr)] string argPanelName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanResizePanel([In, MarshalAs(UnmanagedType.BStr)] string argPanelName);
        void ResizePanel([In, MarshalAs(UnmanagedType.BStr)] string argPanelName, [In] int argWidth, [In] int argHeight);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPanelPinned([In, MarshalAs(UnmanagedType.BStr)] string argPanelName);
        void SetPanelDockedWidth([In, MarshalAs(UnmanagedType.BStr)] string argPanelName, [In] int argWidth);
        void BringMainWindowToTop();
        void ShowTreeAsPopup([In, MarshalAs(UnmanagedType.BStr)] string argTreeID);
        /// <summary>Shows a command tree as a popup menu at a screen point.</summary>
        void ShowTreeAsPopupAt([In, MarshalAs(UnmanagedType.BStr)] string argTreeID, [In] Basic.TPoint argPoint);
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddKeyStrokeAndLaunch([In] ushort argKeyID);
        void UpdateInterfaceState();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DesignspaceValue([In, MarshalAs(UnmanagedType.BStr)] string argSection, [In, MarshalAs(UnmanagedType.BStr)] string argName);
        void BeginDragDrop([In, MarshalAs(UnmanagedType.Interface)] RT_DragDrop.IDragDropObject argDragDropObject);
        [return: MarshalAs(UnmanagedType.I1)]
        bool EditorVisibleForDocument([MarshalAs(UnmanagedType.Interface)] IServerDocument argDocument);
        /// <summary>The screen rectangle of the in-use marker of the named user in a document view.</summary>
        rt_basic.TRect GetInUseUserRect([In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argView, [In, MarshalAs(UnmanagedType.BStr)] string argUserName);
        /// <summary>The info text of a tree node by its id (items '|'-separated, each key=value pairs ';'-separated).</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNodeInfoByID([In, MarshalAs(UnmanagedType.BStr)] string argTreeId);
        /// <summary>The action items of a command tree by its name.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        rt_basic.IInterfaceList GetActionListFromTree([In, MarshalAs(UnmanagedType.BStr)] string argTreeName);
        /// <summary>The process launcher of a command active for a document kind; null when none.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IProcessLauncherInfo GetActivePLByCommand([In, MarshalAs(UnmanagedType.BStr)] string argDocumentKind, [In, MarshalAs(UnmanagedType.BStr)] string argCommand, [In, MarshalAs(UnmanagedType.BStr)] string argParameters = "");
        /// <summary>Refreshes the enabled state of the actions of the popup tree being shown.</summary>
        void UpdateActionsForCurrentTreeAsPopup();
    }
}
