/*
 * Formats a location as text. The static helper converts it to a point and uses that point's
 * ToString. The interface method reads the document's unit from the schematic comparison context
 * and prints mils for imperial or millimetre numbers for metric. It falls back to the point form
 * when there is no document context or the unit is some other value.
 */
using TeldeZa.Contracts;
using TeldeZa.Sch.Context;
using Melnotro.Edp.Classes;
using Rt_Schematic;
using rt_basic;

namespace TeldeZa.Sch.Converters
{
    internal class SchLocationConverter : IValueConverter<TLocation>
    {
        public static string ToString(TLocation value)
        {
            return Helper.ToPoint(value).ToString();
        }

        string IValueConverter<TLocation>.ToString(TLocation value, IComparisonContext context)
        {
            // The context must be a SchComparisonContext, otherwise the cast throws
            // InvalidCastException.
            SchDocumentComparisonContext documentContext = ((SchComparisonContext)context).DocumentContext;
            if (documentContext != null)
            {
                TUnit unit = documentContext.Unit;
                switch (unit)
                {
                    case (TUnit.eImperial):
                        string x = (EDP.Utils.CoordToMilStr((int)value.X));
                        string y = (EDP.Utils.CoordToMilStr((int)value.Y));
                        // Doubled braces in the interpolated string produce literal braces, giving
                        // text of the form {X=…,Y=…}.
                        return $"{{X={x},Y={y}}}";
                    case (TUnit.eMetric):
                        string xmm = (EDP.Utils.CoordToMMStrNoUnit((int)value.X, 0)); 
                        string ymm = (EDP.Utils.CoordToMMStrNoUnit((int)value.Y, 0));
                        return $"{{X={xmm},Y={ymm}}}";
                    // Any unit other than imperial or metric uses the plain point form.
                    default:
                        return ToString(value);
                }
            }
            return ToString(value);
        }
    }
}
