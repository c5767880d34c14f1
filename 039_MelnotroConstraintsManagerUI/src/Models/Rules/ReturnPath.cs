/*
 * Holds the return-path rule model: which properties can be compared, impedance profile selection,
 * and the exclude pad/via voids flag. Several rule data items can be viewed at once. Impedance and
 * ExcludePadOrViasVoids combine all items into one value, or an undefined or null value when the
 * items differ. The CurrentData members work on the current rule data. Available profiles and the
 * selected profile are cached lazily. OnRuleChanged clears the selected profile so that it is
 * looked up again for the new rule.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.Validation;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Models.Rules.ValueConverters;
using Melnotro.Data.Dimensional;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    [ExportRule("ReturnPath", "Return Path", RuleClassType.HighSpeed, ScopeGroupType.Net)]
    public partial class ReturnPath : BaseRule<Implementation.Rules.ReturnPathData>
    {
        /// <summary>
        /// Lazily built wrappers around RuleData.Impedances. This field stays null until RuleData
        /// has impedances.
        /// </summary>
        private ObservableCollection<ImpedanceProfile> availableImpedanceProfiles;
        /// <summary>
        /// Cache of the profile matching the current rule data's impedance, cleared in
        /// OnRuleChanged.
        /// </summary>
        private ImpedanceProfile currentDataImpedanceProfile;
        private DisplayValue impedanceDisplayValue;
        private DisplayValue excludePadOrViasVoidsDisplayValue;
        private DisplayValue gapDisplayValue;

        /// <summary>
        /// Registers three properties, each with a key, a title, a value extractor and a comparer.
        /// The exclude-voids value is passed through BoolConverter before display.
        /// </summary>
        protected override void Initialize()
        {
            RegisterCompatibleProperty("Gap", GapTitle, x => this.GetDataValue(x, d => d.Gap), (d1, d2) =>
                CompareValues(d1, d2, (data1, data2) => data1.Gap == data2.Gap), false);
            RegisterCompatibleProperty("Impedance", "Impedance", x => this.GetDataValue(x, d => d.Impedance), (d1, d2) =>
                CompareValues(d1, d2, (data1, data2) => data1.Impedance == data2.Impedance), false);
            RegisterCompatibleProperty("ExcludePadOrViasVoids", "Exclude Pad/Via voids", x => this.GetDataValue(x, d => BoolConverter.Convert(d.ExcludePadOrViasVoids)), (d1, d2) =>
                CompareValues(d1, d2, (data1, data2) => data1.ExcludePadOrViasVoids == data2.ExcludePadOrViasVoids), false);

            RegisterDisplayProperty(nameof(ExcludePadOrViasVoidsDisplayValue), () => ExcludePadOrViasVoidsDisplayValue);
        }

        [OverviewProperty("Impedance", 2)]
        public string Impedance { get => RulesData?.Select(x => x.Impedance).ToArray() is { } impedanceProfilesData && impedanceProfilesData?.Any() == true ? impedanceProfilesData.Distinct().Count() is var profilesCount && profilesCount == 1 ? impedanceProfilesData[0]?.Name ?? UndefinedValue : UndefinedValue : UndefinedValue; }

        /// <summary>
        /// Cached like the gap display value. Its reset does not call OnDisplayValueReset.
        /// </summary>
        public DisplayValue ImpedanceDisplayValue => impedanceDisplayValue ?? (impedanceDisplayValue = new DisplayValue(this, Impedance));
        protected void ResetImpedanceDisplayValue()
        {
            impedanceDisplayValue = null;
            OnPropertyChanged(nameof(ImpedanceDisplayValue));
        }

        [OverviewProperty("Exclude Pad/Via voids", 2)]
        public bool? ExcludePadOrViasVoids
        {
            // If all items share one value, that value is read through GetPropertyValue. If they
            // differ, the result is null. For example, [true, true] gives true and [true, false]
            // gives null.
            get => AllBoolHaveSameValues(GetPropertyValues(data => data.ExcludePadOrViasVoids)) ? GetPropertyValue(data => data.ExcludePadOrViasVoids) : (bool?)null;
            set
            {
                // A null value, meaning the mixed state, is ignored, so it never overwrites the
                // items with one value.
                if (value.HasValue)
                {
                    SetPropertyValues(data => data.ExcludePadOrViasVoids, value.Value);
                }
            }
        }

        public bool IsExcludePadOrViasVoidsChanged => GetPropertyValues(data => data.IsExcludePadOrViasVoidsChanged)?.Any(x => x) == true;

        public DisplayValue ExcludePadOrViasVoidsDisplayValue => excludePadOrViasVoidsDisplayValue ?? (excludePadOrViasVoidsDisplayValue = new DisplayValue(this, ExcludePadOrViasVoids));
        protected void ResetExcludePadOrViasVoidsDisplayValue()
        {
            excludePadOrViasVoidsDisplayValue = null;
            OnPropertyChanged(nameof(ExcludePadOrViasVoidsDisplayValue));
            OnDisplayValueReset();
        }

        public ImpedanceProfile CurrentDataImpedanceProfile
        {
            get
            {
                // A failed lookup leaves the cache null, so later reads try again.
                if (currentDataImpedanceProfile == null)
                {
                    if (RuleData?.Impedance != null)
                    {
                        // Matches by Id, not by reference, because AvailableImpedanceProfiles
                        // holds new wrapper objects.
                        currentDataImpedanceProfile = AvailableImpedanceProfiles.FirstOrDefault(x => x.Id == RuleData.Impedance.Id);
                    }
                }
                return currentDataImpedanceProfile;
            }
            set
            {
                // Writes to the data only when the reference differs. Setting null stores a null
                // impedance.
                if (currentDataImpedanceProfile != value)
                {
                    currentDataImpedanceProfile = value;
                    SetPropertyValue(d => d.Impedance, value?.Data);
                }
            }
        }

        public bool CurrentDataIsImpedanceProfileChanged => GetPropertyValues(data => data.IsImpedanceChanged)?.Any(x => x) == true;

        /// <summary>
        /// True when any data item reports that its impedance profile exists. A null collection
        /// gives false.
        /// </summary>
        public bool CurrentDataIsImpedanceProfileExist => GetPropertyValues(data => data.IsImpedanceProfileExist)?.Any(x => x) == true;

        public ObservableCollection<ImpedanceProfile> AvailableImpedanceProfiles
        {
            get
            {
                if (availableImpedanceProfiles == null)
                {
                    // If Impedances is null, the property returns null and the next read tries
                    // again.
                    if (RuleData?.Impedances != null)
                    {
                        IEnumerable<ImpedanceProfile> profiles = RuleData.Impedances.Select(x => new ImpedanceProfile(x));
                        availableImpedanceProfiles = new ObservableCollection<ImpedanceProfile>(profiles);
                    }
                }
                return availableImpedanceProfiles;
            }
        }

        /// <summary>
        /// Clears the selected profile before calling the base handler, so the profile is looked up
        /// again against the new RuleData.
        /// </summary>
        protected override void OnRuleChanged()
        {
            currentDataImpedanceProfile = null;
            base.OnRuleChanged();
        }

        public override bool IsSimple => true;
    }
}
