/*
 * Identifies the system parameters of a component, such as placement, source library, comment,
 * description, and the vault, item and revision GUIDs.
 */
namespace Melnotro.Edp.Classes.PrimitiveParameterTypes
{
    public enum TSystemParameter
    {
        spComponentPlacement,
        spComponentLibrary,
        spComponentLibraryItemID,
        spComponentComment,
        spComponentDescription,
        spComponentVaultGUID,
        spComponentItemGUID,
        spComponentRevisionGUID,
        spComponentKind,
        spComponentSnippetUniqueID,
        /// <summary>
        /// The SysParam names are aliases that share the values of the sp members, so
        /// SysParamVaultGUID equals spComponentVaultGUID (5). spComponentSnippetUniqueID has no
        /// alias.
        /// </summary>
        SysParamIsComponentPlaced = spComponentPlacement,
        SysParamSourceLibraryFileName = spComponentLibrary,
        SysParamLibraryItemID = spComponentLibraryItemID,
        SysParamComment = spComponentComment,
        SysParamComponentDescription = spComponentDescription,
        SysParamVaultGUID = spComponentVaultGUID,
        SysParamItemGUID = spComponentItemGUID,
        SysParamRevisionGUID = spComponentRevisionGUID,
        SysParamComponentKind = spComponentKind
    }
}
