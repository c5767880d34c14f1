namespace Melnotro.Requirements.Contracts.Models
{
    /// <summary>
    /// Contains Annotation resolve status.
    /// </summary>
    public enum ThreadResolveStatus
    {
        /// <summary>
        /// Resolved.
        /// </summary>
        Resolved = 0,

        /// <summary>
        /// Unresolved.
        /// </summary>
        Unresolved = 1,
    }
}
