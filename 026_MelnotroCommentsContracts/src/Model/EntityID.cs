using Melnotro.Comments.Contracts.Model;

namespace Melnotro.Comments.Contracts.Model
{
    /// <summary>
    /// ID of the associated Entity discussed in a Comment
    /// </summary>
    public struct EntityID : IStrictID<string>
    {
        public string Value { get; set; }

        /// <summary>
        /// Null and empty both mean no ID; a default EntityID has none.
        /// </summary>
        public bool HasValue => !string.IsNullOrEmpty(Value);
    }
}
