using System;
using System.Runtime.InteropServices;
using RT_CommonInterfaces;
using Rt_EDMS;

namespace Rt_EDesignData
{
    /// <summary>
    /// The design data server's item actions of the vault aspect: editing (one or several
    /// revisions) and cloning an item revision, each with its permission check, and the usage
    /// statistics of revisions.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDesignData_VaultAspectItemsPopup
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanEditItemRevision([In, MarshalAs(UnmanagedType.Interface)] IEDMS_Vault argVault, [In, MarshalAs(UnmanagedType.Interface)] IULB_Folder argFolder, [In, MarshalAs(UnmanagedType.Interface)] IULB_ItemRevision argRevision);
        void EditItemRevision([In, MarshalAs(UnmanagedType.Interface)] IEDMS_Vault argVault, [In, MarshalAs(UnmanagedType.Interface)] IULB_Folder argFolder, [In, MarshalAs(UnmanagedType.Interface)] IULB_Item argItem, [In, MarshalAs(UnmanagedType.Interface)] IULB_ItemRevision argRevision);
        void BatchEditItemRevision([In, MarshalAs(UnmanagedType.Interface)] IEDMS_Vault argVault, [In, MarshalAs(UnmanagedType.Interface)] IULB_Folder argFolder, [In, MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argItems, [In, MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argRevisions);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanCloneItemRevision([In, MarshalAs(UnmanagedType.Interface)] IEDMS_Vault argVault, [In, MarshalAs(UnmanagedType.Interface)] IULB_Folder argFolder, [In, MarshalAs(UnmanagedType.Interface)] IULB_ItemRevision argRevision);
        void CloneItemRevision([In, MarshalAs(UnmanagedType.Interface)] IEDMS_Vault argVault, [In, MarshalAs(UnmanagedType.Interface)] IULB_Folder argFolder, [In, MarshalAs(UnmanagedType.Interface)] IULB_Item argItem, [In, MarshalAs(UnmanagedType.Interface)] IULB_ItemRevision argRevision);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ChangeRevisionsState([In, MarshalAs(UnmanagedType.Interface)] IEDMS_Vault argVault, [In, MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argRevisions);
        void SendStatisticUseItemRevisionsAsync([In, MarshalAs(UnmanagedType.Interface)] IEDMS_Vault argVault, [In, MarshalAs(UnmanagedType.Interface)] IStrings argRevisionGUIDs, [In, MarshalAs(UnmanagedType.BStr)] string argUsage);
        /// <summary>Places the revision (a component, a snippet ...) in the document being edited.</summary>
        void PlaceItemRevision([In, MarshalAs(UnmanagedType.Interface)] IEDMS_Vault argVault, [In, MarshalAs(UnmanagedType.Interface)] IULB_ItemRevision argRevision);
        /// <summary>An entry of the explorer's own added to the next items popup.</summary>
        void AddMenuItem([In, MarshalAs(UnmanagedType.Interface)] IEDesignData_PopupMenuItem argMenuItem);
        /// <summary>The items popup (with its export of the grid's data) of the items and revisions, at a screen position.</summary>
        void ShowItemsPopup([In, MarshalAs(UnmanagedType.Interface)] IEDMS_Vault argVault, [In, MarshalAs(UnmanagedType.Interface)] IULB_Folder argFolder, [In, MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argItems, [In, MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argRevisions, [In, MarshalAs(UnmanagedType.Interface)] IEDMS_GridDataProvider argDataProvider, int argX, int argY);
        /// <summary>Creates an item of the content type in the folder and opens it for editing.</summary>
        void CreateAndEditItem([In, MarshalAs(UnmanagedType.Interface)] IEDMS_Vault argVault, [In, MarshalAs(UnmanagedType.Interface)] IULB_Folder argFolder, [In, MarshalAs(UnmanagedType.BStr)] string argContentTypeGUID, [In, MarshalAs(UnmanagedType.Interface)] object argOwner);
        /// <summary>Opens the history of an item.</summary>
        void OpenItemHistory([In, MarshalAs(UnmanagedType.Interface)] IEDMS_Vault argVault, [In, MarshalAs(UnmanagedType.BStr)] string argItemGUID);
    }
}
