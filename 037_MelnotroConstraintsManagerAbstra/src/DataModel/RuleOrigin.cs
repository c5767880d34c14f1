namespace Melnotro.ConstraintsManager.Abstractions.DataModel
{
    /// <summary>
    /// Specifies rule origin.
    /// </summary>
    public enum RuleOrigin
    {
        /// <summary>
        /// Generated rule that will be discarded if user does not interact with it.
        /// </summary>
        Generated,
        
        /// <summary>
        /// Stored rule that will be in constraint set after save.
        /// </summary>
        Document
    }
}
