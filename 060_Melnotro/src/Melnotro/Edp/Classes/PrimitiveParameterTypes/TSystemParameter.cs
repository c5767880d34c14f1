namespace Melnotro.Edp.Classes.PrimitiveParameterTypes
{
    /// <summary>
    /// System parameters that a placed component carries.
    /// </summary>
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
        spComponentSnippetUniqueID
    }
}
