/*
 * Serializable snapshot of a wire bond loop's standard, height and optional angles.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using RT_Basic;
using RT_PCB;
using TeldeZa.Helpers;

namespace TeldeZa.Contracts.Serialization
{
    public class PcbWireLoop
    {
        /// <summary>
        /// Lets the JSON deserializer create an instance before it fills the properties.
        /// </summary>
        public PcbWireLoop()
        { }

        public PcbWireLoop(IPCB_WireLoop wireLoop)
        {
            WirebondStandard = wireLoop.GetProperty_Standard();
            // Height is read only for loops that expose the JEDEC interface. The angles are read
            // only when the standard is also the JEDEC value; otherwise they stay null.
            if (wireLoop is IPCB_WireLoopJedec jedec)
            {
                Height = jedec.GetProperty_Height().CoordToMil();
                if (WirebondStandard == TWirebondStandard.eWirebondStandardJedec)
                {
                    StartAngle = jedec.GetProperty_StartAngle().CoordToMil();
                    EndAngle = jedec.GetProperty_EndAngle().CoordToMil();
                }
            }
        }

        /// <summary>
        /// Writes the enum as its member name rather than a number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public TWirebondStandard WirebondStandard { get; set; }

        public double Height { get; set; }

        public double? StartAngle { get; set; }

        public double? EndAngle { get; set; }

        /// <summary>
        /// Null angles are left out of the JSON.
        /// </summary>
        public bool ShouldSerializeStartAngle()
        {
            return StartAngle != null;
        }

        public bool ShouldSerializeEndAngle()
        {
            return EndAngle != null;
        }
    }
}
