namespace Melnotro.Sch.DataModel.Utils;

public static class SheetEntryUtils
{
    /// <summary>
    /// Checks whether the name is a repeat name in the REPEAT(designator) format.
    /// </summary>
    /// <param name="name">the name to be checked.</param>
    /// <param name="designator">the designator of that name. Only applicable if <paramref name="name"/> is a repeat name.</param>
    /// <returns>true if the specified value is in the REPEAT(designator) format; otherwise, false.</returns>
    public static bool IsRepeatName(this string name, out string designator)
    {
        // Only the first '(' and the first ')' after it count; any text after the ')' is ignored.
        var openParenthesisIdx = name.IndexOf('(');

        if (openParenthesisIdx != -1)
        {
            var keyword = name.Substring(0, openParenthesisIdx).Trim();

            if (keyword.Equals("REPEAT", StringComparison.OrdinalIgnoreCase))
            {
                var closeParenthesisIdx = name.IndexOf(')', openParenthesisIdx + 1);

                if (closeParenthesisIdx != -1)
                {
                    // The designator is trimmed and may be empty, for example "REPEAT( )".
                    designator = name.Substring(openParenthesisIdx + 1, closeParenthesisIdx - openParenthesisIdx - 1).Trim();

                    return true;
                }
            }
        }

        designator = string.Empty;

        return false;
    }
}
