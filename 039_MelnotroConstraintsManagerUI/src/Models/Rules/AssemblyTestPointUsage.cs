/*
 * Adapts assembly testpoint usage data for the UI, centred on one testpoint kind plus an
 * allow-multiple flag. Initialize registers both values with display text and equality comparers.
 * The four Is* flags act as radio buttons: each writes CurrentDataKind and notifies all four
 * flags. Kind spans every data item, and IsKindRange reports when those items hold different
 * kinds. KindDisplayValue is cached and dropped by ResetKindDisplayValue whenever the data or the
 * current kind changes.
 */
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Models.Rules.ValueConverters;
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions.DataModel;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    [ExportRule("AssemblyTestPointUsage", "Assembly Testpoint Usage", RuleClassType.Options)]
    public class AssemblyTestPointUsage : BaseRule<AssemblyTestPointUsageData>
    {
        /// <summary>
        /// Static, so one map is shared by every instance; it is filled once, on the first read of
        /// AvailableKinds.
        /// </summary>
        private static Dictionary<TestpointValidKind, string> availableKinds;
        /// <summary>
        /// A null value means KindDisplayValue is rebuilt on its next read.
        /// </summary>
        private DisplayValue kindDisplayValue;

        protected override void Initialize()
        {
            // The display text is looked up in AvailableKinds by kind, and the data is cast to
            // BaseTestpointUsageData, so any data passed here must derive from it.
            RegisterCompatibleProperty(
                nameof(Kind),
                KindTitle,
                x => GetDataValue(x, d => AvailableKinds[ ((BaseTestpointUsageData)d).Kind]),
                (d, d1) => CompareValues(d, d1, (data1, data2) => ((BaseTestpointUsageData)data1).Kind == ((BaseTestpointUsageData)data2).Kind),
                false);

            // Registered under the key "AllowMultiply"; the flag is shown through BoolConverter,
            // and two items match when their AllowMultiple values are equal.
            RegisterCompatibleProperty(
                "AllowMultiply",
                "Allow More",
                x => GetDataValue(x, d => BoolConverter.Convert(((BaseTestpointUsageData)d).AllowMultiple)),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => ((BaseTestpointUsageData)data1).AllowMultiple == ((BaseTestpointUsageData)data2).AllowMultiple),
                false);
        }

        public bool IsRequired
        {
            // This is true for both Require and RequireAtLeafs, so with RequireAtLeafs set,
            // IsRequired and IsRequireAtLeafs both read true.
            get => CurrentDataKind == TestpointValidKind.Require || CurrentDataKind == TestpointValidKind.RequireAtLeafs;
            set
            {
                // Assigning false changes nothing except the notifications, so unchecking a flag
                // keeps the current kind.
                if (value)
                {
                    CurrentDataKind = TestpointValidKind.Require;
                }
                // All sibling flags are notified because one kind change can flip any of them.
                OnPropertyChanged(nameof(IsRequired));
                OnPropertyChanged(nameof(CurrentDataKind));
                OnPropertyChanged(nameof(IsRequireAtLeafs));
                OnPropertyChanged(nameof(IsProhibited));
                OnPropertyChanged(nameof(IsDontCare));
            }
        }

        public bool IsRequireAtLeafs
        {
            get => CurrentDataKind == TestpointValidKind.RequireAtLeafs;
            set
            {
                if (value)
                {
                    CurrentDataKind = TestpointValidKind.RequireAtLeafs;
                }
                OnPropertyChanged(nameof(IsRequired));
                OnPropertyChanged(nameof(CurrentDataKind));
                OnPropertyChanged(nameof(IsRequireAtLeafs));
                OnPropertyChanged(nameof(IsProhibited));
                OnPropertyChanged(nameof(IsDontCare));
            }
        }

        public bool IsProhibited
        {
            // The Invalid kind is what the UI presents as prohibited.
            get => CurrentDataKind == TestpointValidKind.Invalid;
            set
            {
                if (value)
                {
                    CurrentDataKind = TestpointValidKind.Invalid;
                }
                OnPropertyChanged(nameof(IsProhibited));
                OnPropertyChanged(nameof(IsRequired));
                OnPropertyChanged(nameof(CurrentDataKind));
                OnPropertyChanged(nameof(IsRequireAtLeafs));
                OnPropertyChanged(nameof(IsDontCare));
            }
        }

        public bool IsDontCare
        {
            // The Ignore kind is what the UI presents as don't care.
            get => CurrentDataKind == TestpointValidKind.Ignore;
            set
            {
                if (value)
                {
                    CurrentDataKind = TestpointValidKind.Ignore;
                }
                OnPropertyChanged(nameof(IsProhibited));
                OnPropertyChanged(nameof(IsRequired));
                OnPropertyChanged(nameof(CurrentDataKind));
                OnPropertyChanged(nameof(IsRequireAtLeafs));
                OnPropertyChanged(nameof(IsDontCare));
            }
        }

        public override bool IsSimple => true;

        public AssemblyTestPointUsage()
        {
            RegisterDisplayProperty(nameof(KindDisplayValue), () => KindDisplayValue);
        }

        public override bool AllowEmpty => false;

        [OverviewProperty("Testpoint(s)")]
        [ExportProperty(nameof(Kind), "Testpoint(s)")]
        public TestpointValidKind? Kind
        {
            get => GetPropertyValue<TestpointValidKind?>(data => data.Kind, nameof(Kind));
            // The nullable value is unwrapped and written to every data item through
            // SetPropertyValues.
            set => SetPropertyValues(data => data.Kind, GetValueFromNullable<TestpointValidKind>(value), nameof(Kind), true);
        }

        public bool IsKindChanged
        {
            get
            {
                var values = GetPropertyValues(data => data.IsKindChanged, nameof(IsKindChanged));
                // The result is false when no values come back, and true if any item reports a
                // change; for example [false, true] gives true.
                return values?.Any(x => x) == true;
            }
        }

        public Dictionary<TestpointValidKind, string> AvailableKinds
        {
            get
            {
                if (availableKinds == null)
                {
                    availableKinds = new Dictionary<TestpointValidKind, string>();
                    // The keys are every value EnumHelper returns, each mapped to its display
                    // string.
                    foreach (var value in EnumHelper<TestpointValidKind>.GetValues())
                    {
                        var displayValue = EnumHelper<TestpointValidKind>.GetDisplayValue(value);
                        availableKinds.Add(value, displayValue);
                    }
                }
                return availableKinds;
            }
        }

        /// <summary>
        /// Kinds are compared as ints and the result is negated, so a selection holding Require and
        /// Ignore gives true.
        /// </summary>
        public bool IsKindRange => !AllEnumHaveSameValues(GetPropertyValues(data => data.Kind, nameof(IsKindRange))?.Select(x => (int)x).ToArray());

        public string KindTitle => "Testpoint(s)";

		/// <summary>
		/// Built from the current Kind and IsKindRange on first read, then reused until
		/// ResetKindDisplayValue clears it.
		/// </summary>
		public DisplayValue KindDisplayValue => kindDisplayValue ?? (kindDisplayValue = new DisplayValue(this, Kind, IsKindRange, nameof(KindDisplayValue)));

		/// <summary>
		/// Clearing the field before notifying makes bound views rebuild the value instead of
		/// reading stale text.
		/// </summary>
		protected void ResetKindDisplayValue()
        {
            kindDisplayValue = null;
            OnPropertyChanged(nameof(KindDisplayValue));
            OnDisplayValueReset();
        }

        /// <summary>
        /// Runs on every data change, so Kind, its cached display value and the current-data
        /// properties are all refreshed together.
        /// </summary>
        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);

            OnPropertyChanged(nameof(Kind));

            ResetKindDisplayValue();

            OnPropertyChanged(nameof(CurrentDataKind));
            OnPropertyChanged(nameof(CurrentDataAllowMultiple));
        }

        public override void ResetDisplayValues()
        {
            // The finally block makes sure EndDisplayValueBatchReset runs even if the reset
            // throws.
            BeginDisplayValueBatchReset();
            try
            {
                ResetKindDisplayValue();
            }
            finally
            {
                EndDisplayValueBatchReset();
            }
        }

        /// <summary>
        /// Only kind edits count as a change, so editing AllowMultiple alone leaves IsChanged
        /// false.
        /// </summary>
        public override bool IsChanged => IsKindChanged;
        protected override void OnCurrentRuleChanged()
        {
            // With no scope parts, the collection notice is skipped but the property notice still
            // fires.
            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
        }

        public TestpointValidKind CurrentDataKind
        {
            get => GetPropertyValue(data => data.Kind, nameof(CurrentDataKind));
            set
            {
                // This writes only the current data item, then drops the cached display text
                // because it shows the kind.
                SetPropertyValue(data => data.Kind, value, nameof(CurrentDataKind));

                ResetKindDisplayValue();
            }
        }

        public bool CurrentDataAllowMultiple
        {
            get => GetPropertyValue(data => data.AllowMultiple, nameof(CurrentDataAllowMultiple));
            // There is no display reset here, because the cached display value depends only on the
            // kind.
            set => SetPropertyValue(data => data.AllowMultiple, value, nameof(CurrentDataAllowMultiple));
        }

        /// <summary>
        /// These values repeat the arguments of the ExportRule attribute on the class.
        /// </summary>
        public override string Name => "AssemblyTestPointUsage";

        public override string Title => "Assembly Testpoint Usage";

        public override RuleClassType RuleClassType => RuleClassType.Options;
    }
}
