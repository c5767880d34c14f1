/*
 * Wraps one TUnit value so that display units can be listed and selected.
 */
using RT_PCB;

namespace Melnotro.PVLIB.DocumentViews.Models
{
    public class MeasureUnit
    {
        public TUnit UnitType { get; set; }

        public MeasureUnit(TUnit unitType)
        {
            UnitType = unitType;
        }
    }
}
