/*
 * Declares a COM-visible interface on IUnknown for releasing documents, libraries, folders and
 * entity lists to a vault. It also creates release documents and script preparers. The fixed GUID
 * gives the interface its COM identity. Member order sets the vtable slots, so members cannot be
 * reordered, removed or inserted without breaking existing COM callers.
 */
using rt_basic;
using Rt_EDesignData;
using Rt_EDMS;
using RT_Workspace;
using RT_AutomaticReleaser;
using System.Runtime.InteropServices;

namespace Melnotro.LayerStackManager.Module.VaultIntegration
{
    [ComVisible(true)]
    [GuidAttribute("DBFBCE5C-3DFB-46FB-B4D1-41193FE05506")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFolderReleaser
    {
        string ContentTypeGUIDByDocKind(string ADocKind);

        void ReleaseFolder();

        /// <summary>
        /// The two ReleaseLibrary overloads take separate slots in declaration order; this one also
        /// passes a bool back through its ref parameter.
        /// </summary>
        void ReleaseLibrary(string ADocumentPath, ref bool AWasChanged);

        void ReleaseLibrary(string ADocumentPath);

        string ReleaseSingleItem(string AParameters, string ADocumentPath);

        /// <summary>
        /// Returned as a COM interface pointer typed as object, so callers cast it to the interface
        /// they expect.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object ExternalMigrationToolManager();

        [return: MarshalAs(UnmanagedType.Interface)]
        object CreateReleaseDocument(string AReleaseDocumentKind, [In, MarshalAs(UnmanagedType.Interface)] IReleaseManager AReleaseManager, [In, MarshalAs(UnmanagedType.Interface)] object AReleaseFolder, string ADocumentPath);

        bool ReleaseLibraryExt(string ADocumentPath, ref string AParameters);

        /// <summary>
        /// The release result comes back through the out interface list, separate from the bool
        /// return value.
        /// </summary>
        bool ReleaseLibrarySilent([In, MarshalAs(UnmanagedType.Interface)] IEDMS_Vault AVault, string ADocumentPath, string ATargetFolderGUID, string ADocumentKind, string AItemNamingScheme, string ALifeCycleDefinitionGUID, string ARevisionNamingSchemeGUID, [MarshalAs(UnmanagedType.Interface)] out IInterfaceList AReleaseResult);

        [return: MarshalAs(UnmanagedType.Interface)]
        object CreateScriptPreparer(string AReleaseDocumentKind, string ADocumentPath);

        bool PrepareScript([In, MarshalAs(UnmanagedType.Interface)] IScriptDirective ADirective, string ADocumentPath, string ADocumentKind, [In, MarshalAs(UnmanagedType.Interface)] IEDM_Script AScript, ref string AErrMsg);

        bool ReleaseEntityList([In, MarshalAs(UnmanagedType.Interface)] IEDMS_Vault AVault, [In, MarshalAs(UnmanagedType.Interface)] IInterfaceList AEntityDataList, string AEntityKind, string ALifeCycleDefinitionGUID, string ARevisionNamingSchemeGUID, [MarshalAs(UnmanagedType.Interface)] out IInterfaceList AReleaseResult);
    }
}
