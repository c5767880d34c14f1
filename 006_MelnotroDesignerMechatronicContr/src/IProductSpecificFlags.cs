namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Service interface for accessing product specific flags 
    /// </summary>
    public interface IProductSpecificFlags
    {
        /// <summary>
        /// Indexer reads a boolean product flag; GetString reads the string form of a flag.
        /// </summary>
        bool this[PSF index] { get; }

        string GetString(PSF flag);
    }
}
