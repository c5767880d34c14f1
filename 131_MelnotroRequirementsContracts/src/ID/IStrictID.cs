namespace Melnotro.Requirements.Contracts.ID
{
    /// <summary>
    /// The purpose of this interface is to ensure the function accepts/converts the correct IDs.
    /// </summary>
    public interface IStrictID<T>
    {
        /// <summary>
        /// Gets or sets the value of Id.
        /// </summary>
        T Value { get; set; }

        /// <summary>
        /// Gets a value indicating whether the Value contains a non-empty string.
        /// </summary>
        bool HasValue { get; }
    }
}
