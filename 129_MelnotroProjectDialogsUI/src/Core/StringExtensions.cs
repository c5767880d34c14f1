namespace Melnotro.ProjectDialogs.UI.Core;

internal static class StringExtensions
{
    /// <summary>
    /// This method returns true if the string contains national language symbols (Č, Ř...)
    /// </summary>
    public static bool ContainsNationalChars(this string? text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return false;
        }

        foreach (var chr in text)
        {
            // Control characters below 32 also count, so a tab or newline returns true.
            if (chr is < (char)32 or > (char)127)
            {
                return true;
            }
        }

        return false;
    }
}
