using System;
using System.Runtime.InteropServices;

using WS_BasicDeclarations;

namespace WS_Interfaces
{
    //! Structure, which holds information allowing designers to navigate his design hierarchy
    [ComVisible(true)]
    [Guid("CAAC6326-0872-43C7-8CCD-8CCE59E2A985")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_ComponentStructure
    {
        //! Returns pointer to object represented by this structure.
        //! This can be used to narrow down cast generic pointer to be used as WorkspaceManager object instance
        IntPtr ObjectAddress();

        //! Designator of component from which this structure originates - for root object this is "Root" string
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDesignator();

        //! Source library reference of component that resides in schematic components
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLibraryReference();

        //! component or sheet - depends on other elements of this structure. Path is "" (Empty string) if this structure instance represents
        //! component element which has NO sheet/subproject source involved (i.e. source is simple OLE library reference). If component
        //! structure's member GetType function returns structureTypeComponent AND source of this element is subproject/sheet AND this function returns
        //! non empty string AND GetLibraryReference also returns non-empty string then this element is component having separated source
        //! in another subproject/sheet
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSubProjectPath();

        //! Return count of elements in this structure - those next level of hierarchy relative to structure root
        int GetComponentCount();

        //! returns next level element/ object IDataModelComponentStructure
        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_ComponentStructure GetComponentStructure(int argIndex);

        //! gets name of configuration currently used - if:
        //! GetType  = structureTypeComponent && GetSubProjectPath() has non empty value then GetConfigrurationName() should have some value too	
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetConfigurationName();

        //! Gets description of component structure component element - useful in mouse-over mode - returns DM_ParameterString(PARAMETER_DEVICE)
        //! --> parameter value of component
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();

        //! Returns component structure data type - for component structure leaf element it will be structureTypeComponent for
        //! root element and intermediate nodes it will be structureTypeSheet
        TStructureComponentType GetType();

        /// <summary>
        /// Device identifier of this element as a BSTR; the shown code gives no rule for when it is
        /// empty, so callers should treat an empty string as possible.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNexusDeviceId();

        //! Cross probe object represented by this element into PCB
        void CrossProbe([MarshalAs(UnmanagedType.I1)] bool argOnlyIfOpen);

        //! Changes linking(source) to external path/friendly path, which is registered, to configuration in which this element is used.
        //! This will reconfigure DataModel so structure related to component that is now linked externally will be shown as in other design.
        void SetSubProjectPath([In, MarshalAs(UnmanagedType.BStr)] string argPath, [In, MarshalAs(UnmanagedType.BStr)] string argConfigurationName);
    };
}
