/*
 * Maps supplier lifecycle status IDs to display text and turns raw or nullable integers into
 * status IDs. It falls back to the Unknown text, or to value 0, when an input is outside what it
 * knows.
 */
using System.Collections.Generic;
using RT_Catalog2;
using RT_Supplier;

namespace PartCatalog
{
    public static class SupplierLifecycleStatusHelper
    {
        private static readonly Dictionary<TSupplierLifecycleStatusID, string> lifecycleStatusDisplayName =
            new Dictionary<TSupplierLifecycleStatusID, string>
            {
                { TSupplierLifecycleStatusID.sSourceLifecycleInfo_Unknown, "Unknown" },
                { TSupplierLifecycleStatusID.sSourceLifecycleInfo_NewProduct, "New Product" },
                { TSupplierLifecycleStatusID.sSourceLifecycleInfo_VolumeProduction, "Volume Production" },
                { TSupplierLifecycleStatusID.sSourceLifecycleInfo_NotRecommendedForNewDesign, "Not Recommended for New Design" },
                { TSupplierLifecycleStatusID.sSourceLifecycleInfo_EOL, "End of Life" },
                { TSupplierLifecycleStatusID.sSourceLifecycleInfo_Obsolete, "Obsolete" },
            };

        /// <summary>
        /// Extension method; IDs missing from the table get the Unknown text rather than an
        /// exception.
        /// </summary>
        public static string GetDisplayName(this TSupplierLifecycleStatusID lifecycleStatusID)
        {
            if (!lifecycleStatusDisplayName.TryGetValue(lifecycleStatusID, out string displayName))
            {
                return lifecycleStatusDisplayName[TSupplierLifecycleStatusID.sSourceLifecycleInfo_Unknown];
            }
            return displayName;
        }

        public static TSupplierLifecycleStatusID GetIDFromInt(int lifecycleStatusID)
        {
            // Accepts 0 through the enum's name count minus one; with six names, 3 stays 3 while 6
            // or -1 become 0, and the result is then cast through byte to the enum.
            var maxStatus = System.Enum.GetNames(typeof(TSupplierLifecycleStatusID)).Length - 1;
            if (lifecycleStatusID < 0 || lifecycleStatusID > maxStatus)
            {
                lifecycleStatusID = 0;
            }
            return (TSupplierLifecycleStatusID)(byte)lifecycleStatusID;
        }

        public static TSupplierLifecycleStatusID GetIDFromInt(int? lifecycleStatusID)
        {
            // A null input becomes 0 before the range check.
            return GetIDFromInt(lifecycleStatusID.GetValueOrDefault());
        }
    }
}
