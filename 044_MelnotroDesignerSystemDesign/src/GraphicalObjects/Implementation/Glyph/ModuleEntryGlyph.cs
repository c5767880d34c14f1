namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Glyph
{
    /// <summary>
    /// Defines the module entry glyph, male, female,or open-end.
    /// </summary>
    public enum ModuleEntryGlyph
    {
        /// <summary>
        /// Module entry male
        /// </summary>
        Male,
        /// <summary>
        /// Module entry female
        /// </summary>
        Female,
        /// <summary>
        /// Module entry open-end
        /// </summary>
        OpenEnd
    }
}
