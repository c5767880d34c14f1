/*
 * Wraps one parameter filter value for display and for result-count updates. The constructor
 * copies the unit, value kind and conversion flag from the descriptor, then tries to read a number
 * from the value, then builds the display text from that number. The parse has to run first,
 * because the display text depends on DigitalValue and on the unit, which the parse may replace.
 * ResultsCount raises change notifications, so the owning list can push new counts into an
 * existing instance.
 */
using System;
using Melnotro.Common.Extensions;
using Melnotro.Data.Dimensional;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.Search.Common.View.Converters;
using Melnotro.Edp.Search.Common.View.Services;
using Melnotro.Edp.Search.Common.View.Utils;

namespace Melnotro.Edp.Search.Common.View.ViewModels
{
    public class ParameterFilterValueViewModel : FilterValueViewModel
    {
        private readonly ParameterFilterValue value;
        private readonly ValueKind valueKind;
        private readonly bool preventUnitConversion;
        private IDimUnit unit;
        private long? resultsCount;
        /// <summary>
        /// Set only when the dimensional parse succeeds; it keeps the parsed quantity together with
        /// the unit it was written in.
        /// </summary>
        private DimValue dimvalue;
        /// <summary>
        /// Stays null when there is no unit or when both parse attempts fail; GetDisplayName then
        /// falls back to the raw value text.
        /// </summary>
        public double? DigitalValue { get; private set; }

        public override string DisplayValue { get; }


        public override string BreadcrumpText { get; }


        public object ValueId
        {
            get { return this.value?.Id; }
        }

        public long? ResultsCount
        {
            get => resultsCount;
            set => this.Set(ref resultsCount, value, nameof(ResultsCount));
        }

        public override bool IsMatch(string filter)
        {
            return IsMatchByBaseRule(filter);
        }

        public ParameterFilterValueViewModel( IEventManager eventManager, ParameterFilterValue value, ValueDescriptor descriptor) : base(eventManager, value)
        {
            this.value = value;
            this.unit = descriptor.Unit;
            this.valueKind = descriptor.ValueKind;
            this.preventUnitConversion = descriptor.PreventUnitConversion;
            // Must come before GetDisplayName, which reads DigitalValue and the unit that this
            // call may have swapped.
            TryParseDigitalValue();
            // Both texts get the same string, so a breadcrumb always shows exactly what the list
            // shows.
            this.DisplayValue = this.BreadcrumpText = GetDisplayName();
            ResultsCount = value.ResultsCount;
        }

        /// <summary>
        /// With no unit nothing is parsed. With a known unit the value is first parsed as a
        /// dimensional quantity against the unit id. If the unit is unknown or that parse fails,
        /// the normalized text is parsed as a plain invariant-culture number, which gives a number
        /// but no unit change.
        /// </summary>
        private void TryParseDigitalValue()
        {
            if (unit != null)
            {
                if (!UnitsHelper.IsUnkown(unit) && DimValue.TryParse(this.value.Value, unit.Id, out DimValue value))
                {
                    dimvalue = value;
                    DigitalValue = value.Value;

                    // Keeping the parsed value's own unit means the converter formats the number
                    // in the unit it was actually parsed in.
                    if (dimvalue.DimUnitId != unit.Id)
                    {
                        // the value may be expressed in a unit other than the filter's unit
                        unit = dimvalue.DimUnit;
                    }
                }
                else
                {
                    // values like '0.0022F'
                    if (NumericParser.TryParseToDoubleInvariant(this.value.NormalizedValue, out double digitalValue))
                    {
                        DigitalValue = digitalValue;
                    }
                }
            }
        }

        /// <summary>
        /// Only quantity values that have a unit and a parsed number go through the unit converter.
        /// Every other case returns the raw Value string unchanged.
        /// </summary>
        private string GetDisplayName()
        {
            if (valueKind == ValueKind.Quantity && unit != null)
            {
                if (DigitalValue.HasValue)
                {
                    return ValueToDisplayValueConverter.Convert(
                        DigitalValue,
                        unit,
                        preventUnitConversion);
                }
            }
            return this.value.Value;
        }
    }
}
