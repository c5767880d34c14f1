using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IProjectProperties: a project's log folder and its variation forms for a
    /// component or parameter of a physical sheet (true when the user confirmed), and its options.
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
        // The project options the schematic core (139), the annotation (135) and the workspace's document adapters (167)
        // read through this interface; IProject declares them too.
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_GetNetlistSinglePinNets();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_GetNameNetsHierarchically();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_GetPowerPortNamesTakePriority();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_GetAutoSheetNumbering();
        int DM_GetAutoCrossReferences();
        int DM_GetNoChannelIndex();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_GetNewIndexingOfSheetSymbols();
        RT_ClientServerInterface.TErrorLevel DM_ErrorLevelsForConnections(TConnectionCode argH, TConnectionCode argV);
        int DM_ProjectDocumentCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_ProjectDocuments(int argIndex);
        int DM_DeviceSheetCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_DeviceSheets(int argIndex);
        void DM_SetAutoCrossReferences(int argValue);
    }
}
