namespace Melnotro.Designer.Mechatronic.Design
{
    /// <summary>
    /// Names the change detection gives design objects that have no name of their own.
    /// </summary>
    public static class DesignConstants
    {
        /// <summary>The designator of the change that reports a design's vias.</summary>
        public const string ViaLayerName = "Vias";
    }
}
