/*
 * Holds a power object's style, 90-degree rotation and location together; the constructor sets all
 * three properties, which stay settable afterwards.
 */
using KiCadLib.SCH;
using SCH;

namespace SDKImporter.KiCad.SCH
{
    class PowerPortInfo
    {
        public TPowerObjectStyle Style { get; set; }
        public TRotationBy90 Rotation { get; set; }
        public Pt Location { get; set; }

        public PowerPortInfo(TPowerObjectStyle style, TRotationBy90 rotation, Pt location)
        {
            Style = style;
            Rotation = rotation;
            Location = location;
        }
    }
}
