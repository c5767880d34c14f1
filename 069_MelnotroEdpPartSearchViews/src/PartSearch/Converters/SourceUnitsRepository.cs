/*
 * Static cache of attribute units keyed by Id, filled lazily. Each public method first calls
 * RetrieveDataIfNeed, which loads every unit from the part-search units source on first use and
 * skips the load afterwards. TryGetBaseUnit then follows ParentId links up to a unit that has no
 * parent.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.PartSearch.Engine.Interfaces;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Converters
{
    public static class SourceUnitsRepository
    {
        private static bool isNeedToRetrieve = true;

        private static IReadOnlyDictionary<string, AttributeUnit> units;

        public static IReadOnlyDictionary<string, AttributeUnit> GetAll()
        {
            RetrieveDataIfNeed();
            return units;
        }

        public static bool TryGetUnit(string unitId, out AttributeUnit unit)
        {
            RetrieveDataIfNeed();
            return units.TryGetValue(unitId, out unit);
        }

        public static bool TryGetBaseUnit(string unitId, out AttributeUnit unit)
        {
            RetrieveDataIfNeed();

            // If unit U has parent P and P has no parent, the result is P with true. If any id
            // along the chain is unknown, the result is false.
            while (units.TryGetValue(unitId, out unit))
            {
                if (string.IsNullOrEmpty(unit.ParentId))
                {
                    return true;
                }

                unitId = unit.ParentId;
            }

            return false;
        }

        private static void RetrieveDataIfNeed()
        {
            if (!isNeedToRetrieve)
            {
                return;
            }

            // ToDictionary throws when two units share an Id. The flag is cleared only after a
            // successful load, so a failed load is retried on the next call.
            units = ServiceFactory.Instance.GetPartSearchUnitsSource().GetUnits().ToDictionary(x => x.Id);
            isNeedToRetrieve = false;
        }
    }
}
