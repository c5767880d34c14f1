/*
 * Provides a null-tolerant extension that removes every space character from strings.
 */
namespace Melnotro.Importer.PcbObjectModel.Helpers;

internal static class GeneralHelper
{
    public static string RemoveSpaces(this string s)
    {
        if (string.IsNullOrEmpty(s))
        {
            return s;
        }
        return s.Replace(" ", "");
    }
}
