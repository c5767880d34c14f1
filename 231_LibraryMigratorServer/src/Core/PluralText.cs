/*
 * Formats a word for a count by returning the text as given when the value is exactly 1, otherwise
 * the text with "s" appended.
 */
namespace LibraryMigrator.Server.Core;

public class PluralText
{
    private readonly string text;
    private readonly int value;

    public PluralText(string text, int value)
    {
        this.text = text;
        this.value = value;
    }

    public override string ToString()
    {
        if (value == 1)
        {
            return text;
        }

        // Every count other than 1 lands here, including zero and negatives; for example "file"
        // with 0 gives "files".
        return $"{text}s";
    }
}
