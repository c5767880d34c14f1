namespace Melnotro.BOM.Options
{
    /// <summary>
    /// Which components enter the bom by fitted state.
    /// </summary>
    public enum IncludeNotFitted
    {
        Fitted=0,
        /// <summary>
        /// Explicit values, since the setting is stored as a number.
        /// </summary>
        All=1,
        NotFitted=2,
        Replaced=3
    }
}
