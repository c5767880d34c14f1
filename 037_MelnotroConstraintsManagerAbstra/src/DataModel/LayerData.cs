namespace Melnotro.ConstraintsManager.Abstractions.DataModel
{
    /// <summary>
    /// A signal layer of the board, in authoring order.
    /// </summary>
    public class LayerData
    {
        public uint LayerId { get; set; }
        public string LayerName { get; set; }
        public int Order { get; set; }
        public uint LayerColor { get; set; }
        public LayerTypeEnum LayerType { get; set; }

        /// <summary>The host's layer this layer stands for (a board layer's V7 id), as the PCB mapping reads it.</summary>
        public object Data { get; set; }
    }
}
