namespace Melnotro.ActiveBOM.Catalog
{
    /// <summary>
    /// The outcome of a part extra data update; the flags let callers decide what needs refreshing.
    /// </summary>
    public interface IUpdatePartExtraDataResult
    {
        /// <summary>
        /// Gives whether part extra parameters are supported and whether paid part information is
        /// permitted.
        /// </summary>
        bool PartExtraParametersSupported { get; }
        bool HasPaidPartInfoPermission { get; }

        /// <summary>
        /// true if any new parameters where added to <see cref="IActiveBomPartExtraDataProvider.ParameterDefinitions"/>
        /// </summary>
        bool AvailableParameterListUpdated { get; }
        /// <summary>
        /// true if parameters values where updated
        /// </summary>
        bool ParameterValuesUpdated { get; }
        /// <summary>
        /// true if any data was stored
        /// </summary>
        bool StoredDataUpdated { get; }
        /// <summary>
        /// true if any changes happened at all
        /// </summary>
        bool AnyChanges { get; }
    }
}
