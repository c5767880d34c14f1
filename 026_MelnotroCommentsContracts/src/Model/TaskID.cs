using Melnotro.Comments.Contracts.Model;

namespace Melnotro.Comments.Contracts.Model
{
    /// <summary>
    /// ID of a <see cref="Comment.Task"/>
    /// </summary>
    public struct TaskID : IStrictID<string>
    {
        public string Value { get; set; }

        /// <summary>
        /// A default TaskID has a null Value, so HasValue is false.
        /// </summary>
        public bool HasValue => !string.IsNullOrEmpty(Value);
    }
}
