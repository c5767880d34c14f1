using DXP;

namespace Melnotro.WorkspaceManager.ProjectServices
{
    /// <summary>
    /// Text comparisons the project services write as extensions: the same as DXP's StringUtils.
    /// </summary>
    internal static class StringExtensions
    {
        public static bool SameText(this string s1, string s2) => StringUtils.SameText(s1, s2);
    }
}
