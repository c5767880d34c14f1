using System;
using System.Collections.Generic;

namespace Melnotro.ConstraintsManager.Abstractions.DataModel
{
    /// <summary>
    /// A layer stack-up (sub-stack) of the board with the signal layers it holds, keyed by layer id.
    /// </summary>
    public class LayerStackData
    {
        public LayerStackData(Guid id, string name)
        {
            Id = id;
            Name = name;
        }

        public Guid Id { get; }
        public string Name { get; }
        public Dictionary<uint, LayerData> AvailableLayers { get; } = new Dictionary<uint, LayerData>();

        public override string ToString() => Name;
    }
}
