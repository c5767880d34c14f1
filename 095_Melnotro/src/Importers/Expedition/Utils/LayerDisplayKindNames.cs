namespace Melnotro.Importers.Expedition.Utils
{
    /// <summary>
    /// Display strings for custom layers.
    /// </summary>
    public class LayerDisplayKindNames
    {
        /// <summary>
        /// 3D Body top.
        /// </summary>
        public const string MechanicalLayer3DBodyTop = "Top 3D Body";
        /// <summary>
        /// 3D Body bottom.
        /// </summary>
        public const string MechanicalLayer3DBodyBottom = "Bottom 3D Body";
    }
}
