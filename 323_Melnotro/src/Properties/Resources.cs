namespace Melnotro.Vcs.SVN.Unicode.Properties
{
    /// <summary>
    /// The SVN provider's texts (its resources are not in the first commit; written from their
    /// callers).
    /// </summary>
    internal static class Resources
    {
        internal static string SVNErrorCaption => "SVN Error";

        internal static string ResolveConflictConfirmationMessage =>
            "Mark the conflicts of the selected files as resolved? Your working copy of each file is kept as it is.";

        internal static string ChooseSVNVersionForAllActions => "Choose the SVN version used for all SVN actions:";

        internal static string ChooseSVNVersionForCheckoutAction => "Choose the SVN version used to check out new working copies:";
    }
}
