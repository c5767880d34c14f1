using System;
using System.Runtime.InteropServices;
using RT_Workspace;

namespace RT_PCB
{
    //--

    //-- Part of the new Full Component Management
    //-- This encapsuletes components with no or some variants.
    // "Full Component" encapsulates any non-copy pcb component, or a database component (non 'MECH') with any variation.
    // is ReadOnly.
    [ ComVisible(true),
      Guid("EA837236-916E-42DF-B39B-71D8A715ADA9"),
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ] public interface IPCB_FullComponent
    {
        //-- "Design Variant under which the Full Component was created."
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_DesignVariant GetDesignVariant();
        //-- "Kind of the Full Component (PCB component, or a Variation of a Database component)."
        TComponentKind GetKind();
        //-- "Component’s ID."
        string GetComponentID();
        //-- "Component’s Designator. for use with variant"
        string GetDesignator();
        //-- "Component’s Comment. for use with variant"
        string GetComment();
        //-- "Component’s Description. for use with variant"
        string GetDescription();
        //-- "Library of the Component (DbLib or Integrated Lib)."
        string GetLibraryName();
        //-- "Library Name of the Component."
        string GetLibraryItemID();
        //-- "Vault GUID of the Component."
        string GetVaultGUID();
        //-- "Item GUID of the Component."
        string GetItemGUID();
        //-- "Revision GUID of the Component."
        string GetRevisionGUID();
        //-- "Footprint Component of the Full Componet."
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Component GetFootprint();

        // "Parameters list of the Full Component, containing the attributes of this component."
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ParameterList GetParameters();
        // "System parameters list of the Full Component."
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ParameterList GetSystemParameters();
    }

    //--

    // "Collection of IPCB_FullComponent."
    [ ComVisible(true),
      Guid("F6B6553D-2148-4773-8BDF-F7823C491F96"),
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ] public interface IPCB_FullComponentList
    {
        /// <summary>
        /// Valid indices for GetItem run from 0 to GetCount minus 1.
        /// </summary>
        int GetCount(  );
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_FullComponent GetItem(int argIndex);
    }

    //--

    // passed from Editor/RobotManager to FullComponents Manager.
    // read only
    // "Set of Components. Encapsulates Database and PCB document file."
    [ ComVisible(true),
      Guid("52CF157C-BD9E-4674-B694-CCAB4322F24C"),
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ] public interface IPCB_FullComponents
    {
        /// <summary>
        /// Returns only the components as seen under the given variant; pass the variant object
        /// obtained from the manager's GetDesignVariants.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_FullComponentList GetComponents(
                        [In][MarshalAs(UnmanagedType.Interface)] IPCB_DesignVariant argDesignVariant
                      );
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_FullComponentList GetComponentsForCurrentVariant(  );
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_FullComponentList GetComponentsForAllVariants(  );
    }

    //--

    // "FullComponents Manager"
    [ ComVisible(true),
      Guid("8A03B3F0-E5AC-472A-BAC0-CFDB8E2C8BB3"),
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ] public interface IPCB_FullComponentsManager
    {
        /// <summary>
        /// Set the board before calling the other members, since the variants and components they
        /// return are taken from it.
        /// </summary>
        void SetBoard([In][MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);
        //-- "Returns the list of the understanding Variants with PCB document file in context"
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_DesignVariants GetDesignVariants();
        //-- "Returns the object encapsulating the Components with some documents (Schematic, PCB) in project and Variant selected."
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_FullComponents GetFullComponents();
        //-- "Syncs all variants from the current project version."
        void UpdateVariantsFromProject();
        /// <summary>
        /// The variant is chosen by its ID string, not by its display name, and is marshalled as a
        /// BSTR.
        /// </summary>
        void SetCurrentVariant([In][MarshalAs(UnmanagedType.BStr)]string argVariantID);
    }
}
