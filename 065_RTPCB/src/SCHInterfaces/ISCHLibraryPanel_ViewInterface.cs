/*
 * Lets COM callers drive a library panel's component list. They can walk it first, last, next and
 * previous, test whether it is empty, read or clear the selection, select a component, and edit or
 * delete selected parts or components. Component names come back as BSTR strings.
 */
using System.Runtime.InteropServices;
using rt_basic;

namespace SCHInterfaces
{
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.GuidAttribute("5E2A1F01-6257-413F-A9B6-4261905371C7")]
    public interface ISCHLibraryPanel_ViewInterface
    {
        void Reset();
        [return: MarshalAs(UnmanagedType.I1)]
        bool ComponentListIsEmpty();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNextComponent();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrevComponent();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFirstComponent();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastComponent();
        /// <summary>
        /// Takes a position in the selection; GetState_SelectedComponentsCount returns the
        /// selection count.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSelectedComponentByPosition(int argi);
        int GetState_SelectedComponentsCount();
        void ClearSelection();
        void EditPart();
        void DeleteSelectedPartsOrComponents();
        /// <summary>
        /// Returns a one-byte bool; the component is passed as a COM interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SelectComponent([MarshalAs(UnmanagedType.Interface)] ISchComponent argComponent);
    }

}
