/*
 * Converts thermal relief settings between the PCB's native structure and a serializable form.
 * Only the two widths are converted: to mils in FromPcb and back to coordinates in ToPcb. The
 * defined type, connect style, rotation and entry count are copied unchanged.
 */
using RT_PCB;
using TeldeZa.Helpers;

namespace TeldeZa.Contracts.Serialization
{
    /// <summary>
    /// Helper class which is able to serialize/deserialize thermal relief data from and to mils
    /// </summary>
    public class PcbThermalReliefData
    {
        /// <summary>
        /// This is the only constructor, so every instance starts filled from a source structure.
        /// </summary>
        public PcbThermalReliefData(TPadViaThermalReliefData source)
        {
            FromPcb(source);
        }

        public TThermalReliefDefinedType DefinedType { get; set; }
        public TPlaneConnectStyle ConnectStyle { get; set; }
        public double AirGapWidth { get; set; }
        public double ConductorWidth { get; set; }
        public TPolygonReliefAngle Rotation { get; set; }
        public uint Entries { get; set; }

        /// <summary>
        /// Mirrors FromPcb field by field, applying MilToCoord where FromPcb applies CoordToMil,
        /// and builds a new structure on each call.
        /// </summary>
        public TPadViaThermalReliefData ToPcb()
        {
            return new TPadViaThermalReliefData
            {
                DefinedType = DefinedType,
                ConnectStyle = ConnectStyle,
                AirGapWidth = AirGapWidth.MilToCoord(),
                ConductorWidth = ConductorWidth.MilToCoord(),
                Rotation = Rotation,
                Entries = Entries
            };
        }

        public void FromPcb(TPadViaThermalReliefData source)
        {
            DefinedType = source.DefinedType;
            ConnectStyle = source.ConnectStyle;
            AirGapWidth = source.AirGapWidth.CoordToMil();
            ConductorWidth = source.ConductorWidth.CoordToMil();
            Rotation = source.Rotation;
            Entries = source.Entries;
        }
    }
}
