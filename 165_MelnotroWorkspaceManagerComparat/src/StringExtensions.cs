namespace Melnotro.WorkspaceManager.Comparators;

/// <summary>
/// DXP.StringUtils' null-as-empty and case-insensitive rules in the form this part's files call them
/// (on a string).
/// </summary>
internal static class StringExtensions
{
	public static string Unnull(this string s) => DXP.StringUtils.Unnull(s);

	public static bool SameText(this string s1, string s2) => DXP.StringUtils.SameText(s1, s2);
}
