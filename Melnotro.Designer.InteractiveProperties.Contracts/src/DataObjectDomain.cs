namespace Melnotro.Designer.InteractiveProperties.Contracts
{
    /// <summary>
    /// The editor domain a data object belongs to; providers pick their own objects by it.
    /// </summary>
    public enum DataObjectDomain
    {
        Undefined,
        DesignSpaceRules,
        CSTR,
        MBA,
        Documentation
    }
}
