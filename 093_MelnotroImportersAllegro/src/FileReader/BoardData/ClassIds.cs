/*
 * Packs and unpacks the tag word on board objects, with the class id in the low byte and the
 * subclass id shifted left by eight bits. The nested classes name known class and subclass codes
 * and precompute the tag words used for exact matches.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData
{
    public static class ClassIds
    {
        /// <summary>
        /// Keeps only the low eight bits, so 0xF207 gives 0x07.
        /// </summary>
        public static uint GetClassId(uint tagData) => tagData & 0xFF;

        /// <summary>
        /// Returns every bit above the low byte without masking, so 0xF207 gives 0xF2 and 0x1F207
        /// gives 0x1F2.
        /// </summary>
        public static uint GetSubClassId(uint tagData) => tagData >> 8;

        /// <summary>
        /// Inverse of the two getters only while classId fits in eight bits, since a wider classId
        /// would overlap the subclass bits. For example, GetTagData(0x07, 0xF2) is 0xF207.
        /// </summary>
        public static uint GetTagData(uint classId, uint subClassId) => subClassId << 8 | classId;

        public static class DeviceType
        {
            /// <summary>
            /// Has subclasses: <see cref="Etch"/>
            /// </summary>
            public const uint Id = 0x03;
        }

        public static class DrawingFormat
        {
            /// <summary>
            /// Has subclasses: <see cref="DrawingOrigin"/>
            /// </summary>
            public const uint Id = 0x04;

            public const uint DrawingOrigin = 0xF8;
        }

        public static class Etch
        {
            /// <summary>
            /// Has subclasses: <see cref="Melnotro.Importers.Allegro.FileReader.BoardData.ClassIds.Etch.Id"/>
            /// </summary>
            public const uint Id = 0x06;

            /// <summary>
            /// Has no subclasses
            /// </summary>
            public const uint IdV16 = 0x15;
        }

        public static class Manufacturing
        {
            /// <summary>
            /// Has subclasses: <see cref="NoProbeTop"/>
            /// </summary>
            public const uint Id = 0x07;

            public const uint NoProbeTop = 0xF2;

            /// <summary>
            /// Shift binds tighter than OR, so (0xF2 &lt;&lt; 8) | 0x07 = 0xF207. An object's
            /// TagData must equal this exactly to count as this subclass.
            /// </summary>
            public const uint NoProbeTopTagData = (NoProbeTop << 8) | Id;
        }

        public static class PackageGeometry
        {
            /// <summary>
            /// Has subclasses:
            ///   <see cref="PlaceBoundTop"/>, <see cref="PlaceBoundBottom"/>,
            ///   <see cref="DFABoundTop"/>, <see cref="DFABoundBottom"/>,
            ///   <see cref="SilkscreenTop"/>
            /// </summary>
            public const uint Id = 0x09;

            public const uint SilkscreenTop = 0xF7;
            public const uint PlaceBoundBottom = 0xFA;
            public const uint PlaceBoundTop = 0xFB;

            public const uint DFABoundBottom = 0xEE;
            public const uint DFABoundTop = 0xEF;

            /// <summary>
            /// Compared for exact equality with each box's TagData in
            /// SymbolInstancesExporter.CalcSymShapeCenterBoxBound; PlaceBoundTop gives 0xFB09.
            /// </summary>
            public const uint PlaceBoundTopTagData = (PlaceBoundTop << 8) | Id;
            public const uint PlaceBoundBottomTagData = (PlaceBoundBottom << 8) | Id;
            public const uint DFABoundTopTagData = (DFABoundTop << 8) | Id;
            public const uint DFABoundBottomTagData = (DFABoundBottom << 8) | Id;
        }

        public static class RefDes
        {
            /// <summary>
            /// Has no subclasses
            /// </summary>
            public const uint Id = 0x0D;
        }
    }
}
