using System;

using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters
{
    /// <summary>
    /// Converter of percent integers that appear Per Layer in the file format.
    /// </summary>
    internal class PcbPercentOnLayerConverter : PcbPropertyOnLayerConverter<byte>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PcbPercentOnLayerConverter"/> class.
        /// </summary>
        /// <param name="propOnLayerCallback">
        /// The callback that will return the value for the specified layer.
        /// </param>
        public PcbPercentOnLayerConverter(
            Func<RT_PCB.IPCB_Primitive, Basic.TV7_Layer, byte> propOnLayerCallback)
            : base(propOnLayerCallback)
        {
        }

        /// <inheritdoc/>
        protected override string ValueToString(byte value, IPcbComparisonContext context, bool userRepresentation)
        {
            // Metadata gets the bare number so it can be parsed back. Only the user-facing form
            // adds the percent sign.
            if (!userRepresentation)
                return value.ToString();
            return $"{value}%";
        }
    }
}
