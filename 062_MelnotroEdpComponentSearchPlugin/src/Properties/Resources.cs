namespace Melnotro.Edp.ComponentSearch.Plugin.Properties
{
    /// <summary>
    /// The plug-in's texts (its resource file is not in the tree; these are plain texts made from
    /// their names).
    /// </summary>
    internal static class Resources
    {
        internal static string InvalidVaultGuidErrorMsg => "The link does not name a valid server.";

        internal static string CmptFromAnotherServerErrorMsg => "The components belong to another server than the one you are connected to.";

        internal static string NoCmptDataErrorMsg => "The link names no components.";
    }
}
