/*
 * Mention inside content, identifying a trustee with display name, picture and inline flag.
 */
namespace Melnotro.Comments.Contracts.Model;

public class MentionContentBlockModel : ContentBlockModel
{
    public string OriginalText { get; set; }
    public TrusteeType Type { get; set; }
    public string Id { get; set; }
    public string DisplayName { get; set; }
    public string Picture { get; set; }
    public string Operation { get; set; }
    public bool Inline { get; set; }

    /// <summary>
    /// True only once both DisplayName and OriginalText are non-empty. Blocks made by CreateMention
    /// start false.
    /// </summary>
    public bool IsDisplayReady => !string.IsNullOrEmpty(DisplayName) && !string.IsNullOrEmpty(OriginalText);

    public bool IsMasked { get; set; }
}
