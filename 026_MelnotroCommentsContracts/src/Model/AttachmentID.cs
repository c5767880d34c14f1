using Melnotro.Comments.Contracts.Model;

namespace Melnotro.Comments.Contracts.Model
{
    /// <summary>
    /// ID of a Comment's <see cref="Annotation"/> attachment
    /// </summary>
    public struct AttachmentID : IStrictID<string>
    {
        public string Value { get; set; }

        /// <summary>
        /// A default AttachmentID has a null Value, so HasValue is false.
        /// </summary>
        public bool HasValue => !string.IsNullOrEmpty(Value);
    }
}
