using Melnotro.VersionControl.Contracts.Interfaces.History;

namespace Melnotro.VersionControl.Contracts.Models.History
{
    /// <summary>
    /// A past comment as stored: its number, the name it is stored under and its text; the text
    /// shown in a list is the comment on one line.
    /// </summary>
    public class CommentHistoryItem : ICommentHistoryItem
    {
        public CommentHistoryItem(string value)
        {
            Value = value;
        }

        public CommentHistoryItem(int id, string fullName, string value)
            : this(value)
        {
            ID = id;
            FullName = fullName;
        }

        public int ID { get; set; }

        public string FullName { get; set; }

        public string Value { get; }

        public string DisplayValue => Value?.Replace("\r\n", " ").Replace('\n', ' ');
    }
}
