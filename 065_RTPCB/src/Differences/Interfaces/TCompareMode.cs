using System.Linq;

namespace Differences.Interfaces
{
    /// <summary>
    /// Specifies the mode for a document compare.
    /// </summary>
    public enum TCompareMode : byte
    {
        /// <summary>
        /// Do only the compare, don't update the document.
        /// </summary>
        eCompareOnly = 0,
        /// <summary>
        /// Do only the compare, don't update the document. Caches only physical connectivity.
        /// </summary>
        eCompareOnlyPhysical = 1,
        /// <summary>
        /// Update document 1 from document 2.
        /// </summary>
        eCompareAndUpdate1 = 2,
        /// <summary>
        /// Update document 2 from document 1.
        /// </summary>
        eCompareAndUpdate2 = 3,
        eCompareMode_Default = 4,
        /// <summary>
        /// Part 167's BOM synchronizations: the PCB's BOM updated from the project, and the
        /// project's BOM updated from the PCB (the two swap when the projects swap).
        /// </summary>
        ePCBBOMSynchronize = 5,
        eProjectBOMSynchronize = 6
    }
    /// <summary>
    /// First and Last bound the valid range 0 to 3; range checks or loops over the modes rely on
    /// the values staying contiguous.
    /// </summary>
    public static class TCompareModeConsts
    {
        public const TCompareMode First = TCompareMode.eCompareOnly;
        public const TCompareMode Last = TCompareMode.eProjectBOMSynchronize;
    }
}
