/*
 * Plain data holder for one mention inside a text: its position and length, the original and
 * replacement text, and the kind of trustee mentioned.
 */
using Melnotro.Comments.Contracts.Model;

namespace Melnotro.Comments.UI.Models
{
    public class TextMentionModel
    {
        public int StartIndex { get; set; }
        
        public int Length { get; set; }
        
        public string OriginalString { get; set; }
        
        public string ReplaceString { get; set; }

        public TrusteeType MentionType { get; set; }
    }
}
