namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// State of a design change
    /// </summary>
    public enum DataChangeState
    {
        /// <summary>
        /// Every change starts as Proposed, the default value (0), until it is accepted or
        /// rejected.
        /// </summary>
        Proposed,
        Accepted,
        Rejected
    }
}
