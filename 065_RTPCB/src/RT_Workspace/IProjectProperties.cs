using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IProjectProperties: a project's log folder and its variation forms for a
    /// component or parameter of a physical sheet (true when the user confirmed).
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IProjectProperties
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_InitializeLogFolderPath();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_RunComponentVariationForm(object argSch_Component, [MarshalAs(UnmanagedType.BStr)] string argPhysicalSheetName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_RunParameterVariationForm(object argSch_Parameter, [MarshalAs(UnmanagedType.BStr)] string argPhysicalSheetName);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_ConstraintManagerFlow();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_XNetsDiscretesPrefixes();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_XNetsSourceDestinationPrefixes();
    }
}
