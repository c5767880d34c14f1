using Rt_Schematic;

namespace Melnotro.Edp.Interfaces
{
    /// <summary>
    /// Text forms of the host's schematic values.
    /// </summary>
    public static class SchematicUtils
    {
        /// <summary>
        /// A quarter-turn rotation as its angle in degrees ("0", "90", "180", "270").
        /// </summary>
        public static string RotationBy90ToString(this TRotationBy90 rotation)
        {
            switch (rotation)
            {
                case TRotationBy90.eRotate0: return "0";
                case TRotationBy90.eRotate90: return "90";
                case TRotationBy90.eRotate180: return "180";
                case TRotationBy90.eRotate270: return "270";
                default: return rotation.ToString();
            }
        }

        /// <summary>
        /// An object kind's name as the schematic objects' identifier strings give it (the host's
        /// table, Consts.cStringForObjectId); a kind the table lacks by its enum name.
        /// </summary>
        public static string TObjectIdToIdentifierString(TObjectId objectId) =>
            Rt_Schematic.Consts.cStringForObjectId.TryGetValue(objectId, out var name) ? name : objectId.ToString();
    }
}
