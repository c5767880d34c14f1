/*
 * Edits which rotations (0, 90, 180, 270 degrees, or all) components of a class may take, kept as
 * a flag set in each ComponentOrientationsData record. Initialize registers comparable columns for
 * the room, footprint and layer scopes, one column per rotation bit, and a cached display value.
 * The nullable bool properties read and write flag bits for all rule data and show null when the
 * records disagree, while the CurrentData properties use the single-record accessors. Data changes
 * and display resets both drop the cached OrientationsDisplayValue, so it is rebuilt on its next
 * read.
 */
namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;

    using Abstractions.DataModel;

    using global::Melnotro.ConstraintsManager.Abstractions;
    using global::Melnotro.ConstraintsManager.Helpers;
    using global::Melnotro.ConstraintsManager.Implementation.Attributes;
    using global::Melnotro.ConstraintsManager.Implementation.Rules;
    using global::Melnotro.ConstraintsManager.Infrastructure.Attributes;
    using global::Melnotro.ConstraintsManager.UI.Models.Presenters;

    using UI.Models.Rules.ValueConverters;

    /// <summary>
    /// The ExportRule arguments repeat the Name, Title and RuleClassType overrides at the bottom of
    /// the class, so a change to one needs the same change to the other.
    /// </summary>
    [ExportRule("ComponentOrientations", "Component Orientations", RuleClassType.Placement, ScopeGroupType.ComponentClass)]
    public class ComponentOrientations : BaseRule<ComponentOrientationsData>
    {
        /// <summary>
        /// Cache for OrientationsDisplayValue; null means it must be rebuilt, and
        /// ResetOrientationsDisplayValue sets it back to null.
        /// </summary>
        private DisplayValue orientationsDisplayValue;

        public ComponentOrientations()
        {
            // Limits the rule to the component-class scope group, the same group named in
            // ExportRule.
            SupportedScopeGroups.Add(ScopeGroupType.ComponentClass);
        }

        protected override void Initialize()
        {
            // The three scope columns share one formatter and one comparer and differ only in the
            // ScopeType; the Rooms column reads ScopeType.Area.
            RegisterCompatibleProperty(
                "Rooms",
                "Rooms",
                x => GetDataValue(x, d => FormatScopesData(d, ScopeType.Area)),
                (d, d1) => CompareScopesData(d, d1, ScopeType.Area));
            RegisterCompatibleProperty(
                "Footprints",
                "Footprints",
                x => GetDataValue(x, d => FormatScopesData(d, ScopeType.Footprint)),
                (d, d1) => CompareScopesData(d, d1, ScopeType.Footprint));
            RegisterCompatibleProperty(
                "Layers",
                "Layers",
                x => GetDataValue(x, d => FormatScopesData(d, ScopeType.Layer)),
                (d, d1) => CompareScopesData(d, d1, ScopeType.Layer));
            // Each rotation column displays one bit but compares with CompareOrientations, which
            // looks at the whole flag set, so two records that share this bit but differ in
            // another bit count as different. The trailing false is passed for every rotation
            // column but not for the scope columns.
            RegisterCompatibleProperty(
                nameof(ZeroDegrees),
                "0 Degrees",
                x => GetDisplayValue(x, ComponentOrientationKind.Rotation0),
                CompareOrientations,
                false);
            RegisterCompatibleProperty(
                nameof(NinetyDegrees),
                "90 Degrees",
                x => GetDisplayValue(x, ComponentOrientationKind.Rotation90),
                CompareOrientations,
                false);
            RegisterCompatibleProperty(
                nameof(OneHundredAndEightyDegrees),
                "180 Degrees",
                x => GetDisplayValue(x, ComponentOrientationKind.Rotation180),
                CompareOrientations,
                false);
            RegisterCompatibleProperty(
                nameof(TwoHundredAndSeventyDegrees),
                "270 Degrees",
                x => GetDisplayValue(x, ComponentOrientationKind.Rotation270),
                CompareOrientations,
                false);
            RegisterCompatibleProperty(
                nameof(AllDegrees),
                "All Orientations",
                x => GetDisplayValue(x, ComponentOrientationKind.RotationsAll),
                CompareOrientations,
                false);
            RegisterDisplayProperty(nameof(OrientationsDisplayValue), () => OrientationsDisplayValue);
        }
        
        /// <summary>
        /// Tests one bit: for Orientation Rotation0|Rotation90 and kind Rotation90 the AND is
        /// non-zero, so the converter gets true. Data of any other type yields UndefinedValue
        /// instead of a boolean text.
        /// </summary>
        private string GetDisplayValue(IRuleData data, ComponentOrientationKind kind)
        {
            if (data is ComponentOrientationsData orientationsData)
            {
                return BoolConverter.Convert((orientationsData.Orientation & kind) != 0);
            }

            return UndefinedValue;
        }

        private bool CompareOrientations(IRuleData ruleData1, IRuleData ruleData2)
        {
            var isDataCorrect = IsPassedDataCorrect(
                ruleData1,
                ruleData2,
                out ComponentOrientationsData data1,
                out ComponentOrientationsData data2);
            // Equal only when both records pass IsPassedDataCorrect and hold exactly the same flag
            // set; a partial overlap is not equal.
            return isDataCorrect && data1.Orientation == data2.Orientation;
        }
        
        /// <summary>
        /// True when the Orientation values across the rule data are not all the same integer,
        /// meaning the selection is mixed; the nullable bool properties below then read as null.
        /// </summary>
        public bool IsRangeValue => !AllEnumHaveSameValues(
            GetPropertyValues(
                (ComponentOrientationsData data) => data.Orientation)
                ?.Select(x => (int)x));

        /// <summary>
        /// Null is returned for a mixed selection and ignored on set, so it changes nothing; a real
        /// value goes through SetValue with single false, writing to every record.
        /// </summary>
        public bool? ZeroDegrees
        {
            get => IsRangeValue ? null : GetValue(ComponentOrientationKind.Rotation0);
            set
            {
                if (value == null)
                {
                    return;
                }

                SetValue(ComponentOrientationKind.Rotation0, value.Value, false);
            }
        }

        public bool? NinetyDegrees
        {
            get => IsRangeValue ? null : GetValue(ComponentOrientationKind.Rotation90);
            set
            {
                if (value == null)
                {
                    return;
                }

                SetValue(ComponentOrientationKind.Rotation90, value.Value, false);
            }
        }

        public bool? OneHundredAndEightyDegrees
        {
            get => IsRangeValue ? null : GetValue(ComponentOrientationKind.Rotation180);
            set
            {
                if (value == null)
                {
                    return;
                }

                SetValue(ComponentOrientationKind.Rotation180, value.Value, false);
            }
        }

        public bool? TwoHundredAndSeventyDegrees
        {
            get => IsRangeValue ? null : GetValue(ComponentOrientationKind.Rotation270);
            set
            {
                if (value == null)
                {
                    return;
                }

                SetValue(ComponentOrientationKind.Rotation270, value.Value, false);
            }
        }

        public bool? AllDegrees
        {
            get => IsRangeValue ? null : GetValue(ComponentOrientationKind.RotationsAll);
            set
            {
                if (value == null)
                {
                    return;
                }

                // Choosing all rotations first clears the four single bits, each through its own
                // setter and so each written to every record, and then sets RotationsAll; setting
                // it to false leaves the single bits as they are.
                if (value.Value)
                {
                    ZeroDegrees = false;
                    NinetyDegrees = false;
                    OneHundredAndEightyDegrees = false;
                    TwoHundredAndSeventyDegrees = false;
                }

                SetValue(ComponentOrientationKind.RotationsAll, value.Value, false);
            }
        }

        /// <summary>
        /// The CurrentData properties use the default single mode of SetValue, so only the record
        /// that GetPropertyValue and SetPropertyValue address is changed.
        /// </summary>
        public bool CurrentDataZeroDegrees
        {
            get => GetValue(ComponentOrientationKind.Rotation0);
            set => SetValue(ComponentOrientationKind.Rotation0, value);
        }

        public bool CurrentDataNinetyDegrees
        {
            get => GetValue(ComponentOrientationKind.Rotation90);
            set => SetValue(ComponentOrientationKind.Rotation90, value);
        }

        public bool CurrentDataOneHundredAndEightyDegrees
        {
            get => GetValue(ComponentOrientationKind.Rotation180);
            set => SetValue(ComponentOrientationKind.Rotation180, value);
        }

        public bool CurrentDataTwoHundredAndSeventyDegrees
        {
            get => GetValue(ComponentOrientationKind.Rotation270);
            set => SetValue(ComponentOrientationKind.Rotation270, value);
        }

        /// <summary>
        /// Follows the same rule as AllDegrees, but through the single-record accessors and with no
        /// null case.
        /// </summary>
        public bool CurrentDataAllDegrees
        {
            get => GetValue(ComponentOrientationKind.RotationsAll);
            set
            {
                if (value)
                {
                    CurrentDataZeroDegrees = false;
                    CurrentDataNinetyDegrees = false;
                    CurrentDataOneHundredAndEightyDegrees = false;
                    CurrentDataTwoHundredAndSeventyDegrees = false;   
                }

                SetValue(ComponentOrientationKind.RotationsAll, value);
            }
        }

        private bool GetValue(ComponentOrientationKind kind)
        {
            // Reads Orientation through GetPropertyValue and tests the one bit, giving false when
            // that bit is unset.
            return (GetPropertyValue((ComponentOrientationsData data) => data.Orientation) & kind) != 0;
        }

        /// <summary>
        /// Reads the flag set, sets or clears one bit and writes the result back. Example: from
        /// Rotation0|Rotation90, clearing Rotation90 leaves Rotation0, and setting Rotation180
        /// gives Rotation0|Rotation90|Rotation180.
        /// </summary>
        private void SetValue(ComponentOrientationKind kind, bool value, bool single = true)
        {
            var newOrientation = GetPropertyValue((ComponentOrientationsData data) => data.Orientation);
            if (value)
            {
                newOrientation |= kind;
            }
            else
            {
                newOrientation &= ~kind;
            }

            if (single)
            {
                SetPropertyValue((ComponentOrientationsData data) => data.Orientation, newOrientation);
            }
            else
            {
                // With single false, the value computed from the one read is written to every
                // record, so all records end up with the same full flag set, not only the same
                // bit.
                SetPropertyValues((ComponentOrientationsData data) => data.Orientation, newOrientation);
            }
        }

        #region UI only properties

        /// <summary>
        /// Built on first read from the current Orientations and IsOrientationsRange, and kept
        /// until ResetOrientationsDisplayValue clears the cache.
        /// </summary>
        public DisplayValue OrientationsDisplayValue => orientationsDisplayValue
                                                        ?? (orientationsDisplayValue
                                                            = new DisplayValue(
                                                                this,
                                                                Orientations,
                                                                IsOrientationsRange));

        #endregion UI only properties

        /// <summary>
        /// Reads through the nullable overload of GetPropertyValue; the setter unwraps the value
        /// with GetValueFromNullable and writes it to every record.
        /// </summary>
        [ExportProperty("Orientations", "Orientation")]
        [OverviewProperty("Orientation", -1)]
        public ComponentOrientationKind? Orientations
        {
            get => GetPropertyValue<ComponentOrientationKind?>((ComponentOrientationsData data) => data.Orientation);
            set => SetPropertyValues((ComponentOrientationsData data) => data.Orientation, GetValueFromNullable<ComponentOrientationKind>(value));
        }

        /// <summary>
        /// Counts as a range when any single record holds more than one flag, for example
        /// Rotation0|Rotation90, or when the records disagree with one another.
        /// </summary>
        public bool IsOrientationsRange
        {
            get
            {
                foreach (var data in RulesData)
                {
                    var flags = data.Orientation.GetIndividualFlags()?.ToArray();
                    // A null flag list makes this comparison false, so such a record does not mark
                    // a range by itself.
                    if (flags?.Length > 1)
                    {
                        return true;
                    }
                }

                return !AllEnumHaveSameValues(
                    GetPropertyValues((ComponentOrientationsData data) => data.Orientation)
                        ?.Select(x => (int)x)
                        ?.ToArray());
            }
        }

        /// <summary>
        /// Changed if any record's IsOrientationChanged is true; a null result from
        /// GetPropertyValues counts as unchanged.
        /// </summary>
        public override bool IsChanged => GetPropertyValues((ComponentOrientationsData data) => data.IsOrientationChanged)?.Any(x => x) ?? false;

        /// <summary>
        /// Drops the cache, raises PropertyChanged for the display value, then calls
        /// OnDisplayValueReset.
        /// </summary>
        protected void ResetOrientationsDisplayValue()
        {
            orientationsDisplayValue = null;
            OnPropertyChanged(nameof(OrientationsDisplayValue));
            OnDisplayValueReset();
        }

        /// <summary>
        /// Runs the base notification first, then raises Orientations and rebuilds the display
        /// value, so both reflect the changed data.
        /// </summary>
        protected override void NotifyPropertiesChanged(
            object sender,
            DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);
            NotifyPropertiesChangedImpl();
        }

        public override void ResetDisplayValues()
        {
            // Wraps the reset in a batch; the finally block ends the batch even when the reset
            // throws.
            BeginDisplayValueBatchReset();
            try
            {
                ResetDisplayValuesImpl();
            }
            finally
            {
                EndDisplayValueBatchReset();
            }
        }

        protected override void OnCurrentRuleChanged()
        {
            // The null check skips the collection notification when there are no scope parts, but
            // the property change is still raised.
            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
        }

        private void NotifyPropertiesChangedImpl()
        {
            OnPropertyChanged(nameof(Orientations));

            ResetOrientationsDisplayValue();
        }

        private void ResetDisplayValuesImpl()
        {
            ResetOrientationsDisplayValue();
        }

        /// <summary>
        /// Must match the identifier and title passed to ExportRule above.
        /// </summary>
        public override string Name => "ComponentOrientations";
        public override string Title => "Component Orientations";

        public override RuleClassType RuleClassType => RuleClassType.Placement;
    }
}
