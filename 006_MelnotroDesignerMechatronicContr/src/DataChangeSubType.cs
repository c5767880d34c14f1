namespace Melnotro.Designer.Mechatronic.Contracts
{
    public enum DataChangeSubType
    {
        /// <summary>
        /// Undefined is the default value (0) for changes that have no finer subtype.
        /// </summary>
        Undefined,
        StandoffHeightChanged,
        AppearanceShown,
        AppearanceHidden,
        None
    }
}
