using Melnotro.Comments.Contracts.Model;

namespace Melnotro.Comments.Contracts.Model
{
    /// <summary>
    /// ID of a Comment
    /// </summary>
    public struct CommentID : IStrictID<string>
    {
        public string Value { get; set; }

        /// <summary>
        /// A default CommentID has a null Value, so HasValue is false.
        /// </summary>
        public bool HasValue => !string.IsNullOrEmpty(Value);

    }
}
