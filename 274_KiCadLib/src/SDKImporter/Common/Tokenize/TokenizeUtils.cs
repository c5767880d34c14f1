/*
 * Splits a line into tokens: GetToken consumes one word or quoted string from the front of the
 * text, and Tokenise wraps each into a Token typed as integer, float or name.
 */
using System.Collections.Generic;
using System.Globalization;

namespace SDKImporter.Common.Tokenize;

public class TokenizeUtils
{
  /// <summary>
  /// A quoted token ends at the next quote not preceded by a backslash, and the backslash stays in
  /// the text; for "a b" c it returns a b and leaves c. Returns null only when s is null or empty.
  /// </summary>
  public static string? GetToken(ref string? s)
  {
    char lastCh = ' ';

    if (string.IsNullOrEmpty(s)) return null;

    string? token = string.Empty;

    if (s.StartsWith("\""))
    {
      s = s.Remove(0, 1);
      while (s.Length > 0 && (s[0] != '\"' || (s[0] == '\"' && lastCh == '\\')))
      {
        token += s[0];
        lastCh = s[0];
        s = s.Remove(0, 1);
      }
      if (s.Length > 0 && s[0] == '\"')
        s = s.Remove(0, 1);       
    }
    else
    {
      while (s.Length > 0 && !char.IsWhiteSpace(s[0]))
      {
        token += s[0];
        lastCh = s[0];
        s = s.Remove(0, 1);
      }
    }

    // Only trailing whitespace is eaten, so text starting with a space yields an empty token
    // first, which skipEmpty drops.
    while (s.Length > 0 && char.IsWhiteSpace(s[0]))
      s = s.Remove(0, 1);

    return token;
  }

  /// <summary>
  /// Splits a string into a series of tokens.
  /// </summary>
  /// <param name="line">Line of string to tokenise.</param>
  /// <returns>A list of tokens.</returns>
  public static List<Token> Tokenise(string line, bool skipEmpty = false)
  {
    var tokenList = new List<Token>();

    for (var tokenText = GetToken(ref line); tokenText != null; tokenText = GetToken(ref line))
    {
      if (skipEmpty && tokenText.Length<=0) continue;

      var newToken = new Token();

      newToken.Type = TokenType.Name;
      newToken.Value = tokenText;

      if (tokenText.StartsWith("\"") && tokenText.EndsWith("\""))
        tokenText = tokenText.Substring(1, tokenText.Length - 2);
      else
      {
        int v;
        // Integers are tried first, so 42 is IntegerVal and 42.5 FloatVal; Currency style excludes
        // exponents, so 1e5 stays a Name token.
        if (int.TryParse(tokenText, out v))
        {
          newToken.Type = TokenType.IntegerVal;
          newToken.IntValue = v;
        }
        else
        {
          double f;
          NumberFormatInfo nfi = new NumberFormatInfo();
          nfi.CurrencyDecimalSeparator = ".";
          if (double.TryParse(tokenText, NumberStyles.Currency, nfi, out f))
          {
            newToken.Type = TokenType.FloatVal;
            newToken.RealValue = f;
          }
        }
      }

      tokenList.Add(newToken);
    }

    return tokenList;
  }
}
