namespace Melnotro.WorkspaceManager
{
    /// <summary>
    /// DXP.StringUtils' null-as-empty and case-insensitive rules in the form the workspace
    /// manager's files call them (on a string); in the parts' common namespace, so every
    /// Melnotro.WorkspaceManager.* file finds them.
    /// </summary>
    public static partial class StringExtensions
    {
        public static string Unnull(this string s) => DXP.StringUtils.Unnull(s);

        public static bool SameText(this string s1, string s2) => DXP.StringUtils.SameText(s1, s2);
    }
}
