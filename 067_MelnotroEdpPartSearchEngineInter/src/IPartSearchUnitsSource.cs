/*
 * Supplies the attribute units as a sequence of AttributeUnit records.
 */
using System.Collections.Generic;

namespace Melnotro.Edp.PartSearch.Engine.Interfaces
{
    public interface IPartSearchUnitsSource 
    {
        IEnumerable<AttributeUnit> GetUnits();
    }
}
