/*
 * Declares the COM service through which other modules resolve library components and place them
 * into documents. Look-ups take an identifier kind, an identifier and a design item ID. They
 * answer either with a string or with a boolean success flag plus BSTR out parameters. Placement
 * calls take vault, item and revision GUIDs or EDMS revision objects, and report success as a
 * one-byte boolean. Several placement methods have a companion that takes nearly the same
 * arguments and returns the placement parameter string instead of placing.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_LibraryInterface
{
    /// <summary>
    /// The library interface server.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILibraryInterface
    {
        /// <summary>
        /// The display path comes back as a BSTR, which the marshaler copies into a managed string
        /// and frees. How the identifier is read depends on argLibIdentifierKind.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string FindComponentDisplayPath(RT_Library.TLibIdentifierKind argLibIdentifierKind, [In, MarshalAs(UnmanagedType.BStr)] string argLibIdentifier, [In, MarshalAs(UnmanagedType.BStr)] string argDesignItemId);
        /// <summary>
        /// Places an offline vault revision together with its child revisions and their links, both
        /// passed as IInterfaces collections, plus a folder object. The part ID, footprint GUID and
        /// parameter string complete the request, and every interface argument is marked [In].
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool PlaceOfflineHWPartIntoDocumentWithParams([In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In, MarshalAs(UnmanagedType.BStr)] string argVaultHRID, [In, MarshalAs(UnmanagedType.Interface)] Rt_EDMS.IULB_ItemRevision argRevision, [In, MarshalAs(UnmanagedType.Interface)] RT_CommonInterfaces.IInterfaces argChildRevisions, [In, MarshalAs(UnmanagedType.Interface)] RT_CommonInterfaces.IInterfaces argChildRevisionLinks, [In, MarshalAs(UnmanagedType.Interface)] Rt_EDMS.IULB_Folder argConfigVisibilityFolder, int argPartId, [In, MarshalAs(UnmanagedType.BStr)] string argFootprintGUID, [In, MarshalAs(UnmanagedType.BStr)] string argParameters);
        /// <summary>
        /// argIsOfflineMode travels as a one-byte boolean. The full argument list matches
        /// GetParametersForPlaceSimModelIntoSchematic, which returns the parameter string instead
        /// of placing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool PlaceSimModelIntoSchematic([In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In, MarshalAs(UnmanagedType.BStr)] string argVaultHRID, [In, MarshalAs(UnmanagedType.Interface)] Rt_EDMS.IULB_ItemRevision argModelRevision, [MarshalAs(UnmanagedType.I1)] bool argIsOfflineMode, [In, MarshalAs(UnmanagedType.BStr)] string argParameters);
        /// <summary>
        /// The return value reports success, and the two results come back through out BSTRs. The
        /// native side allocates those strings, and the marshaler frees them after copying them
        /// into managed strings.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FindComponentAndModelLibraryPath(RT_Library.TLibIdentifierKind argLibIdentifierKind, [In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In, MarshalAs(UnmanagedType.BStr)] string argItemGUID, [In, MarshalAs(UnmanagedType.BStr)] string argRevisionGUID, [In, MarshalAs(UnmanagedType.BStr)] string argModelName, [In, MarshalAs(UnmanagedType.BStr)] string argModelType, [MarshalAs(UnmanagedType.BStr)] out string argFoundIn, [MarshalAs(UnmanagedType.BStr)] out string argLibraryPath);
        /// <summary>
        /// Follows the same pattern: a success flag is returned, and the library name and database
        /// table name come back as out BSTRs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FindLibraryInformation(RT_Library.TLibIdentifierKind argLibIdentifierKind, [In, MarshalAs(UnmanagedType.BStr)] string argLibIdentifier, [In, MarshalAs(UnmanagedType.BStr)] string argDesignItemId, [MarshalAs(UnmanagedType.BStr)] out string argLibraryName, [MarshalAs(UnmanagedType.BStr)] out string argDatabaseTableName);
        /// <summary>
        /// The content type GUID and library extension are extra inputs. The library path and model
        /// name come back as out BSTRs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FindComponentModel(RT_Library.TLibIdentifierKind argLibIdentifierKind, [In, MarshalAs(UnmanagedType.BStr)] string argLibIdentifier, [In, MarshalAs(UnmanagedType.BStr)] string argDesignItemId, [In, MarshalAs(UnmanagedType.BStr)] string argContentTypeGUID, [In, MarshalAs(UnmanagedType.BStr)] string argLibraryExtension, [MarshalAs(UnmanagedType.BStr)] out string argLibraryPath, [MarshalAs(UnmanagedType.BStr)] out string argModelName);
        /// <summary>
        /// Takes the same three look-up arguments as FindComponentDisplayPath and returns the
        /// parameter string directly, with no separate success flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetComponentPlacementParameters(RT_Library.TLibIdentifierKind argLibIdentifierKind, [In, MarshalAs(UnmanagedType.BStr)] string argLibIdentifier, [In, MarshalAs(UnmanagedType.BStr)] string argDesignItemId);
        /// <summary>
        /// Unlike the other look-ups, this one takes no identifier kind. The component comes back
        /// through an out interface pointer, which the marshaler wraps for managed use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FindLibraryComponent([In, MarshalAs(UnmanagedType.BStr)] string argLibIdentifier, [In, MarshalAs(UnmanagedType.BStr)] string argDesignItemId, [In, MarshalAs(UnmanagedType.BStr)] string argContentTypeGUID, [MarshalAs(UnmanagedType.Interface)] out Rt_EDMS.IULB_Component argComponent);
        /// <summary>
        /// Looks up by design item ID, source library name and vault GUID rather than by an
        /// identifier kind.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDeviceSheetFullPath([In, MarshalAs(UnmanagedType.BStr)] string argDesignItemId, [In, MarshalAs(UnmanagedType.BStr)] string argSourceLibraryName, [In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParametersForPlaceSimModelIntoSchematic([In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In, MarshalAs(UnmanagedType.BStr)] string argVaultHRID, [In, MarshalAs(UnmanagedType.Interface)] Rt_EDMS.IULB_ItemRevision argModelRevision, [MarshalAs(UnmanagedType.I1)] bool argIsOfflineMode, [In, MarshalAs(UnmanagedType.BStr)] string argParameters);
        /// <summary>
        /// Takes symbol item and revision GUIDs plus footprint and template GUIDs.
        /// GetGenericComponentPlacementParameters takes the same set without the symbol item GUID.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool PlaceGenericComponentIntoSchematic([In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In, MarshalAs(UnmanagedType.BStr)] string argSymbolItemGUID, [In, MarshalAs(UnmanagedType.BStr)] string argSymbolRevisionGUID, [In, MarshalAs(UnmanagedType.BStr)] string argFootprintRevisionGUID, [In, MarshalAs(UnmanagedType.BStr)] string argTemplateGUID, [In, MarshalAs(UnmanagedType.BStr)] string argParameters);
        /// <summary>
        /// Identifies the part only by vault, item and revision GUIDs, with no parameter string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool PlaceHWPartIntoPCB([In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In, MarshalAs(UnmanagedType.BStr)] string argItemGUID, [In, MarshalAs(UnmanagedType.BStr)] string argRevisionGUID);
        /// <summary>The placement parameters of an offline vault part (what PlaceOfflineHWPartIntoDocumentWithParams places), for a schematic drop (part 137).</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOfflineComponentPlacementParameters([In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In, MarshalAs(UnmanagedType.BStr)] string argVaultHRID, [In, MarshalAs(UnmanagedType.Interface)] Rt_EDMS.IULB_ItemRevision argRevision, [In, MarshalAs(UnmanagedType.Interface)] RT_CommonInterfaces.IInterfaces argChildRevisions, [In, MarshalAs(UnmanagedType.Interface)] RT_CommonInterfaces.IInterfaces argChildRevisionLinks, [In, MarshalAs(UnmanagedType.Interface)] Rt_EDMS.IULB_Folder argConfigVisibilityFolder, int argPartId, [In, MarshalAs(UnmanagedType.BStr)] string argFootprintGUID);
        /// <summary>The placement parameters of a generic component (what PlaceGenericComponentIntoSchematic places), for a schematic drop (part 137).</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGenericComponentPlacementParameters([In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In, MarshalAs(UnmanagedType.BStr)] string argSymbolRevisionGUID, [In, MarshalAs(UnmanagedType.BStr)] string argFootprintRevisionGUID, [In, MarshalAs(UnmanagedType.BStr)] string argTemplateGUID, [In, MarshalAs(UnmanagedType.BStr)] string argParameters);

        /// <summary>
        /// Follows the same success-flag pattern, and the device sheet path comes back as an out
        /// BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FindComponentDesignItemDeviceSheet(RT_Library.TLibIdentifierKind argLibIdentifierKind, [In, MarshalAs(UnmanagedType.BStr)] string argLibIdentifier, [In, MarshalAs(UnmanagedType.BStr)] string argDesignItemId, [MarshalAs(UnmanagedType.BStr)] out string argDeviceSheetPath);
        // Places a vault part of a managed (external) board into the current schematic / board.
        [return: MarshalAs(UnmanagedType.I1)]
        bool PlaceHWPartIntoSchematic_ExtPcb([In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In, MarshalAs(UnmanagedType.BStr)] string argItemGUID, [In, MarshalAs(UnmanagedType.BStr)] string argRevisionGUID, [In, MarshalAs(UnmanagedType.BStr)] string argParams, [In, MarshalAs(UnmanagedType.BStr)] string argSelectedItemGUID, [In, MarshalAs(UnmanagedType.BStr)] string argSelectedItemRevisionGUID);
        /// <summary>
        /// Takes the same GUIDs as the schematic variant above, but in a different order, with the
        /// revision GUID last and no parameter string. Positional callers must match this order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool PlaceHWPartIntoPCB_ExtPcb([In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In, MarshalAs(UnmanagedType.BStr)] string argItemGUID, [In, MarshalAs(UnmanagedType.BStr)] string argSelectedItemGUID, [In, MarshalAs(UnmanagedType.BStr)] string argSelectedItemRevisionGUID, [In, MarshalAs(UnmanagedType.BStr)] string argRevisionGUID);
        // The simulation model editor's (311) look-ups of a component's library and of its model's
        // file, skipping the libraries not loaded when asked.
        [return: MarshalAs(UnmanagedType.BStr)]
        string FindComponentLibraryPathEx(RT_Library.TLibIdentifierKind argLibIdentifierKind, [In, MarshalAs(UnmanagedType.BStr)] string argLibIdentifier, [In, MarshalAs(UnmanagedType.BStr)] string argDesignItemId, [MarshalAs(UnmanagedType.I1)] bool argIgnoreNotLoadedLibraries);
        /// <summary>
        /// Adds the model name and type to the FindComponentLibraryPathEx arguments, and passes the
        /// flag as a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string FindModelLibraryPathEx(RT_Library.TLibIdentifierKind argLibIdentifierKind, [In, MarshalAs(UnmanagedType.BStr)] string argLibIdentifier, [In, MarshalAs(UnmanagedType.BStr)] string argDesignItemId, [In, MarshalAs(UnmanagedType.BStr)] string argModelName, [In, MarshalAs(UnmanagedType.BStr)] string argModelType, [MarshalAs(UnmanagedType.I1)] bool argIgnoreNotLoadedLibraries);
    }
}
