using System;
using System.Collections.Generic;
using System.Linq;

using Basic;
using Newtonsoft.Json;

using TeldeZa.Contracts.Serialization;
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters
{
    /// <summary>
    /// Converter of PCB property that appears Per Layer in the file format.
    /// </summary>
    internal class PcbPropertyOnLayerConverter<T> : PcbValueConverter<RT_PCB.IPCB_Primitive>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PcbPropertyOnLayerConverter{T}"/> class.
        /// </summary>
        /// <param name="propOnLayerCallback">
        /// The callback that will return the value for the specified layer.
        /// </param>
        public PcbPropertyOnLayerConverter(Func<RT_PCB.IPCB_Primitive, TV7_Layer, T> propOnLayerCallback)
        {
            this.propOnLayerCallback = propOnLayerCallback;
        }

        /// <summary>
        /// Converts value to a string.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="context">
        /// The PCB comparison context that holds data required for correct converting the value to a string.
        /// </param>
        /// <param name="userRepresentation">
        /// Specifies whether the string should be suitable for users or metadata format.
        /// </param>
        /// <returns>
        /// The string representation of the value.
        /// </returns>
        protected virtual string ValueToString(T value, IPcbComparisonContext context, bool userRepresentation)
        {
            // The default uses the plain ToString of T. Override this method for units or a form
            // meant for users.
            return value.ToString();
        }

        /// <summary>
        /// Returns null when the primitive has no board or the board has no signal layers. The
        /// context may be null on the metadata path, and it is passed through as is.
        /// </summary>
        private string? GetStringValue(RT_PCB.IPCB_Primitive prim, IPcbComparisonContext? context, bool userRepresentation)
        {
            var board = prim.GetState_Board();
            if (board is null)
                return null;

            var layerObjectToString = new List<Tuple<RT_PCB.IPCB_LayerObject, string>>();

            // Only signal layers are visited, in the board's iterator order, and that order sets
            // the order of the output.
            var iterator = board.SignalLayerIterator();
            while (iterator.Next())
            {
                var layerObject = iterator.LayerObject();

                var value = this.propOnLayerCallback(prim, layerObject.V7_LayerID());

                var valueString = ValueToString(value, context!, userRepresentation);

                layerObjectToString.Add(Tuple.Create(layerObject, valueString));
            }

            if (!layerObjectToString.Any())
                return null;

            // If every layer gives the same text, a single value is returned without layer names.
            // For example, 50% on every layer becomes just "50%".
            if (layerObjectToString.Select(i => i.Item2).Distinct().Count() == 1)
                return layerObjectToString.First().Item2;

            if (userRepresentation)
            {
                // Gives user text such as "Top=40%, Bottom=60%", using the layer names.
                return string.Join(
                    ", ",
                    layerObjectToString.Select(i => i.Item1.GetState_LayerName() + "=" + i.Item2));
            }
            else
            {
                // Metadata is written as JSON, listing each layer's ID together with its value
                // string.
                return JsonConvert.SerializeObject(
                    layerObjectToString.Select(i =>
                        new LayerAndValue(
                            i.Item1.V7_LayerID().ID,
                            i.Item2))
                    .ToList());
            }
        }

        /// <inheritdoc/>
        public override string ToString(RT_PCB.IPCB_Primitive prim, IPcbComparisonContext context)
        {
            // The result is null when there is no board or there are no signal layers, even though
            // it is suppressed as non-null here.
            return GetStringValue(prim, context, true)!;
        }

        /// <summary>
        /// Generate metadata for the primitive. This method is used by the command line.
        /// </summary>
        public string? ToMetadata(RT_PCB.IPCB_Primitive prim)
        {
            return GetStringValue(prim, null, false);
        }

        private readonly Func<RT_PCB.IPCB_Primitive, TV7_Layer, T> propOnLayerCallback;
    }
}
