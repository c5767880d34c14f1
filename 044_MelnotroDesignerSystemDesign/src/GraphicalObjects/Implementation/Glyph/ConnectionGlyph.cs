namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Glyph
{
    /// <summary>
    /// Defines the connection glyph, male or female.
    /// </summary>
    public enum ConnectionGlyph
    {
        /// <summary>
        /// Connection male
        /// </summary>
        Male,
        /// <summary>
        /// Connection female
        /// </summary>
        Female
    }
}
