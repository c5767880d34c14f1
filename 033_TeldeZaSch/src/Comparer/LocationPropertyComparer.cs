/*
 * Reports a location property change only when two objects' X/Y offset is nonzero and differs from
 * the last reported offset. That offset is stored on the shared SchComparisonContext, so objects
 * moved by one common shift stay quiet after the first report.
 */
using TeldeZa.Contracts;
using TeldeZa.Contracts.Differences;
using TeldeZa.Contracts.Implementation;
using TeldeZa.Sch.Context;
using rt_basic;
using System;

namespace TeldeZa.Sch.Comparer
{
    internal class LocationPropertyComparer<TObj>
        : SimplePropertyComparer<TObj, TLocation>
    {
        /// <summary>
        /// Only the name, context, getter and converter reach the base; the other base arguments
        /// are passed as null.
        /// </summary>
        public LocationPropertyComparer(string name, IComparisonContext context, GetPropertyValueFunc<TObj, TLocation> getPropertyValue, IValueConverter<TLocation> converter) 
            : base(name, context, getPropertyValue, null, converter, null, null, null)
        {
        }

        public override PropertyDifference Compare(TObj obj1, TObj obj2)
        {
            TLocation value = GetPropertyValueFunc(obj1);
            TLocation value2 = GetPropertyValueFunc(obj2);
            int deltaX = value2.X - value.X;
            int deltaY = value2.Y - value.Y;
            SchComparisonContext schComparisonContext = (SchComparisonContext)Context;
            // Example: the last reported offset is (10,0) and this pair also differs by (10,0), so
            // null is returned and nothing is reported.
            if ((deltaX == 0 && deltaY == 0) || (deltaX == schComparisonContext.LocationDeltaX && deltaY == schComparisonContext.LocationDeltaY))
            {
                return null;
            }
            else
            {
                // Recorded so that later comparisons with the same offset are suppressed.
                schComparisonContext.LocationDeltaX = deltaX;
                schComparisonContext.LocationDeltaY = deltaY;
                return new SimplePropertyDifference(Name, null, ToString(value), ToString(value2));
            }
        }
    }
}
