namespace Melnotro.Designer.Mechatronic.Contracts
{

    /// <summary>
    /// Board hole type
    /// </summary>
    public enum HoleType
    {
        Circular,

        Rectangular,

        Slot,

        /// <summary>
        /// Unknown comes last, so it is not the default value; a zero value means Circular.
        /// </summary>
        Unknown,
        Square,
    }
}
