namespace Melnotro.Importers.Expedition.Utils
{
    /// <summary>
    /// Utils to work with <see cref="PCB.V7_Layer"/> class.
    /// </summary>
    public static class LayerUtils
    {
        /// <summary>
        /// Converts <see cref="PCB.V7_Layer"/> class to string.
        /// </summary>
        /// <param name="layer">Instance of <see cref="PCB.V7_Layer"/> class.</param>
        /// <returns>String.</returns>
        public static string ConvertLayerToString(PCB.V7_Layer layer)
        {
            // Each partition gets a trailing space as a separator; TrimEnd removes the one left
            // after the last part.
            return PCB.V7_Layer.LayerToString(layer, l => layer.LayerPartitionToString(l) + " ", layer.LayerConstantToString).TrimEnd();
        }
    }
}
