namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation
{
    /// <summary>
    /// Group type of <see cref="LinkedPropertyDocumentItem"/>.
    /// </summary>
    public enum LinkedPropertyGroupType : byte
    {
        /// <summary>
        /// Designator.
        /// </summary>
        Designator,

        /// <summary>
        /// Parameters.
        /// </summary>
        Parameters,

        /// <summary>
        /// Other.
        /// </summary>
        Other
    }
}
