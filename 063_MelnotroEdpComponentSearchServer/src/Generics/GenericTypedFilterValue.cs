/*
 * Holds one filter value with its display text, raw value, usage count and an optional lazily
 * loaded footprint GUID. When a unit is given, the constructor parses the display text as a number
 * into a dimensional value and a normalized typed string. The typed string stays empty when there
 * is no unit or parsing fails, which makes HasTypedValue false.
 */
using System.Threading.Tasks;
using Melnotro.Common.Wpf;
using Melnotro.Data.Dimensional;
using Melnotro.GenericComponents.Contracts.Filters;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Generics
{
    public class GenericTypedFilterValue : IGenericTypedFilterValue
    {
        private readonly AsyncLazy<string> getFootPrintGuid;
        private DimUnitId? unitId;

        public GenericTypedFilterValue(string displayText, string value, DimUnitId? unitId, AsyncLazy<string> getFootPrintGuid, long usageCount)
        {
            this.DisplayText = displayText;
            Value = value;
            this.unitId = unitId;
            this.getFootPrintGuid = getFootPrintGuid;
            UsageCount = usageCount;

            // DimValue is parsed from displayText, not from Value, and must be set before
            // TypedValue, which is derived from it.
            DimValue = GetDimValue(displayText, unitId);
            TypedValue = GetTypedValueString(DimValue);
        }

        public string TypedValue { get; }
        public bool HasTypedValue => !string.IsNullOrEmpty(this.TypedValue);
        public string DisplayText { get; }
        public string Value { get; }

        public DimValue? DimValue { get; }

        private static DimValue? GetDimValue(string value, DimUnitId? unitId)
        {
            if (unitId is not null)
            {
                // The culture-sensitive parse returns false for non-numeric text, which gives
                // null.
                if (double.TryParse(value, out var number))
                {
                    return new DimValue(number, (DimUnitId)unitId);
                }
            }

            return null;
        }

        private static string GetTypedValueString(DimValue? dimValue)
        {
            if (dimValue is not null)
            {
                // Temperatures are converted to the standard unit and formatted with plain
                // ToString. Other dimensions pick a unit within their own unit system and use the
                // invariant string.
                if (dimValue.Value.DimUnitId.Dimension == Dimension.Temperature)
                {
                    var value = dimValue.Value.ToStandardUnit();
                    return value.ToString();
                }
                else
                {
                    var value = dimValue.Value.AutoSelectUnit(dimValue.Value.DimUnit.System);
                    return value.ToInvariantAsIsString();
                }
            }

            return string.Empty;
        }

        public override string ToString()
        {
            return this.DisplayText;
        }

        public async Task<string> GetFootPrintGuid()
        {
            // Without a loader this returns an empty string rather than throwing.
            if (getFootPrintGuid is null)
                return string.Empty;

            return await getFootPrintGuid.Value;
        }

        public long UsageCount { get; }
    }
}
