/*
 * Wraps a regex pattern in \b word-boundary tokens, adding each token only where that end of the
 * string is a letter, digit or underscore.
 */
using System.Linq;

namespace Melnotro.Simulation.Common.DocumentViews.Helpers
{
  public static class RegExpUtils
  {
    public static string AddWordBoundaries(string str)
    {
      if (string.IsNullOrEmpty(str))
        return string.Empty;
      // Example: "R1+" becomes "\bR1+", since '+' at the end is not a word character.
      if (RegExpUtils.IsWordCharacter(str.First<char>()))
        str = "\\b" + str;
      if (RegExpUtils.IsWordCharacter(str.Last<char>()))
        str += "\\b";
      return str;
    }

    private static bool IsWordCharacter(char c) => char.IsLetterOrDigit(c) || c == '_';
  }
}
