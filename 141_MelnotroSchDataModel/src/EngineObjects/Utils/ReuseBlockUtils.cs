/*
 * Works out the name a renamed power object should take, keeping the original's bus bit range.
 */
using System;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils
{
    public static class ReuseBlockUtils
    {
        /// <summary>
        /// An empty or case-insensitively equal new name returns the original with removeMapping
        /// true. Otherwise a bus original keeps its range R: a plain new name N becomes N plus R,
        /// and a bus new name with a different range becomes its base plus R. A bus new name on a
        /// non-bus original is cut to its base. In all these cases removeMapping is false.
        /// </summary>
        public static string CalculateNewPowerObjectName(string originalName, string newName, out bool removeMapping)
        {
            if (string.IsNullOrEmpty(newName) || string.Equals(originalName, newName, StringComparison.OrdinalIgnoreCase))
            {
                removeMapping = true;
                return originalName;
            }

            bool isOriginalNameBusString = EDP.Utils.IsBusString(originalName, out string originalUncoverBusName, out string originalBitrange);
            bool isNewNameBusString = EDP.Utils.IsBusString(newName, out string newUncoverBusName, out string newBitrange);

            if (isOriginalNameBusString)
            {
                if (isNewNameBusString)
                {
                    if (!string.Equals(originalBitrange, newBitrange, StringComparison.OrdinalIgnoreCase))
                    {
                        newName = newUncoverBusName + originalBitrange;
                    }
                }
                else
                {
                    newName += originalBitrange;
                }
            }
            else if (isNewNameBusString)
            {
                newName = newUncoverBusName;
            }

            removeMapping = false;
            return newName;
        }
    }
}
