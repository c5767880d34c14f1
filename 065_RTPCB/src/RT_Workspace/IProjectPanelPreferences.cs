/*
 * Exposes the project panel's view settings to native code through an IUnknown-based COM
 * interface: one call resets them to defaults, two move them to and from an options store, and
 * each remaining call gets or sets one setting. Native callers bind by vtable slot in declaration
 * order, so members must not be reordered or inserted between others.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;
using RT_ClientServerInterface;
namespace RT_Workspace
{
    /// <summary>
    /// Host interface IProjectPanelPreferences.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IProjectPanelPreferences
    {
        void SetState_Default();
        void ImportFromOptions([MarshalAs(UnmanagedType.Interface)] IOptionsReader reader);
        void ExportToOptions([MarshalAs(UnmanagedType.Interface)] IOptionsWriter writer);
        TProjectPanelClickAction GetClickAction();
        TProjectPanelComponentsGrouping GetComponentsGrouping();
        TProjectPanelExpanding GetExpanding();
        TProjectPanelGrouping GetGrouping();
        TProjectPanelShowFlags GetShowFlags();
        TProjectPanelShowStructure GetShowStructure();
        /// <summary>
        /// The bool crosses as a single byte rather than the default COM boolean width, so the
        /// native side must use a one-byte type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetSortAscending();
        TProjectPanelSorting GetSorting();
        void SetSorting(TProjectPanelSorting argValue);
        void SetSortAscending([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetGrouping(TProjectPanelGrouping argValue);
        void SetClickAction(TProjectPanelClickAction argValue);
        void SetExpanding(TProjectPanelExpanding argValue);
        void SetComponentsGrouping(TProjectPanelComponentsGrouping argValue);
        void SetShowFlags(TProjectPanelShowFlags argValue);
        void SetShowStructure(TProjectPanelShowStructure argValue);
    }
}
