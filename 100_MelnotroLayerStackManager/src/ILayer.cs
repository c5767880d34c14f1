/*
 * Live layer in a stack, joining layer data with the entity contract and adding a typed id,
 * display name, type metadata, thickness, optional number, a mutable Data slot and a property map.
 */
using System;
using System.Collections.Generic;
using Melnotro.Data.Dimensional;
using Melnotro.ExtensibleLibraries;

namespace Melnotro.LayerStackManager
{
    public interface ILayer : ILayerData, IEntity
    {
        LayerId LayerId { get; }

        string DisplayName { get; }

        ITypeMetadata Type { get; }

        LengthValue Thickness { get; }

        int? LayerNumber { get; }

        object Data { get; set; }

        IReadOnlyDictionary<string, object> Properties { get; }

        /// <summary>
        /// In all four neighbour queries skipDisabled defaults to true and filter to null; these
        /// defaults apply when calling through this interface.
        /// </summary>
        IEnumerable<ILayer> GetLayersAbove(bool skipDisabled = true, Func<ILayer, bool> filter = null);

        ILayer GetLayerAbove(bool skipDisabled = true, Func<ILayer, bool> filter = null);

        IEnumerable<ILayer> GetLayersBelow(bool skipDisabled = true, Func<ILayer, bool> filter = null);

        ILayer GetLayerBelow(bool skipDisabled = true, Func<ILayer, bool> filter = null);

        ILayerStack GetParentLayerStack();
    }
}
