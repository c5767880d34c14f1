/*
 * Defines a two-value byte enum choosing between a single clearance and per-object clearances,
 * with range constants.
 */
namespace RT_PCB
{
    public enum TClearanceConstraintMode : byte
    {
        /// <summary>
        /// SingleClearance is 0, so a zeroed field selects it.
        /// </summary>
        eClearanceConstraintMode_SingleClearance = 0,
        eClearanceConstraintMode_ObjectsClearance = 1
    }

    public static class TClearanceConstraintModeConsts
    {
        public const TClearanceConstraintMode First = TClearanceConstraintMode.eClearanceConstraintMode_SingleClearance;
        public const TClearanceConstraintMode Last = TClearanceConstraintMode.eClearanceConstraintMode_ObjectsClearance;
    }
}
