/*
 * Removes one trailing occurrence of a suffix, so "a.txt.txt" with ".txt" gives "a.txt". A null
 * input or a null suffix returns the input unchanged.
 */
namespace Melnotro.Edp.ComponentSearch.View.Utils;

public static class StringExtensions
{
    public static string TrimEnd(this string input, string suffixToRemove)
    {
        if (input != null && suffixToRemove != null && input.EndsWith(suffixToRemove))
        {
            return input.Substring(0, input.Length - suffixToRemove.Length);
        }

        return input;
    }
}
