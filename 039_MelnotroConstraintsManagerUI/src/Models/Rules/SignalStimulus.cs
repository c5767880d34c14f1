using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Constants;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    /// <summary>
    /// View Model of the Signal integrity rule.
    /// </summary>
    /// <remarks>
    /// This class presents Signal Stimulus rule a specific scope. This class is bridge between the UI and
    /// Constraints Manager API.
    /// </remarks>
    [ExportRule("SignalStimulus", "Signal Stimulus", RuleClassType.SignalIntegrity)]
    public class SignalStimulus : BaseRule<SignalStimulusData>
    {
        #region SignalStimulus Properties
        
        [OverviewPropertyAttribute(nameof(Kind))]
        [ExportProperty("Kind", "Kind")]
        /// <summary>
        /// Gets or sets the signal Kind.
        /// </summary>
        public StimulusKind? Kind
        {
            // Reads Kind across the selected rule instances through the base class.
            get { return GetPropertyValue<StimulusKind?>(data => data.Kind); }
            // The nullable value from the editor is converted by GetValueFromNullable before it is
            // written to the selected rule data.
            set { SetPropertyValues(data => data.Kind, GetValueFromNullable<StimulusKind>(value)); }
        }

        /// <summary>
        /// Gets if the Kind Changed.
        /// </summary>
        public bool IsKindChanged => GetPropertyValues(data => data.IsKindChanged)?.Any(x => x) ?? false;

        /// <summary>
        /// Shared by every instance, so the display names are built once per process on first read
        /// and reused by all rule models.
        /// </summary>
        private static Dictionary<StimulusKind, string> availableKinds;

        /// <summary>
        /// Gets available kind to selection
        /// </summary>
        public Dictionary<StimulusKind, string> AvailableKinds
        {
            get
            {
                // The cache is filled lazily inside the getter, with no lock, so first use is
                // expected on a single thread such as the UI thread.
                if (availableKinds == null)
                {
                    availableKinds = new Dictionary<StimulusKind, string>();

                    // Each enum member gets its display text through EnumHelper. Initialize
                    // indexes this dictionary with the stored Kind, so every member must be listed
                    // here.
                    foreach (var item in EnumHelper<StimulusKind>.GetValues())
                    {
                        var displayValue = EnumHelper<StimulusKind>.GetDisplayValue(item);
                        // Add throws on a duplicate key. That cannot happen here because each enum
                        // member is visited once.
                        availableKinds.Add(item, displayValue);
                    }
                }

                return availableKinds;
            }
        }

        /// <summary>
        /// If the property is range value
        /// </summary>
        public bool IsKindRange => !AllEnumHaveSameValues(GetPropertyValues(data => data.Kind)?.Select(x => (int)x).ToArray());

        /// <summary>
        /// Title of Kind.
        /// </summary>
        public string KindTitle => "Kind";

        private DisplayValue kindDisplayValue;

        /// <summary>
        /// Built on first read and kept until a Reset method clears it. This avoids rebuilding the
        /// mixed-value display on every binding refresh.
        /// </summary>
        public DisplayValue KindDisplayValue => kindDisplayValue ?? (kindDisplayValue = new DisplayValue(this, Kind, IsKindRange));

        /// <summary>
        /// Clearing the cache alone would leave bindings on the old value. Raising the change makes
        /// the UI read the getter again, and that rebuilds it from the current Kind and
        /// IsKindRange.
        /// </summary>
        protected void ResetKindDisplayValue()
        {
            kindDisplayValue = null;
            OnPropertyChanged(nameof(KindDisplayValue));
            // Told to the base class after every reset. ResetDisplayValues wraps several resets in
            // a batch so they can be handled together.
            OnDisplayValueReset();
        }


        [OverviewPropertyAttribute("Start Level", 1)]
        [ExportProperty("StartLevel", "Start Level", null, 1)]
        /// <summary>
        /// Gets or sets the signal Start Level.
        /// </summary>
        public SignalLevelKind? StartLevel
        {
            get { return GetPropertyValue<SignalLevelKind?>(data => data.StartLevel); }
            set { SetPropertyValues(data => data.StartLevel, GetValueFromNullable<SignalLevelKind>(value)); }
        }

        /// <summary>
        /// Gets if the Start Level Changed.
        /// </summary>
        public bool IsStartLevelChanged => GetPropertyValues(data => data.IsStartLevelChanged)?.Any(x => x) ?? false;

        /// <summary>
        /// Shared static cache of start-level display names, built once and kept for the life of
        /// the process, like availableKinds.
        /// </summary>
        private static Dictionary<SignalLevelKind, string> availableStartLevels;

        /// <summary>
        /// Gets available start Level to selection
        /// </summary>
        public Dictionary<SignalLevelKind, string> AvailableStartLevels
        {
            get
            {
                if (availableStartLevels == null)
                {
                    availableStartLevels = new Dictionary<SignalLevelKind, string>();

                    foreach (var item in EnumHelper<SignalLevelKind>.GetValues())
                    {
                        var displayValue = EnumHelper<SignalLevelKind>.GetDisplayValue(item);
                        availableStartLevels.Add(item, displayValue);
                    }
                }

                return availableStartLevels;
            }
        }

        /// <summary>
        /// If the property is range value
        /// </summary>
        public bool IsStartLevelRange => !AllEnumHaveSameValues(GetPropertyValues(data => data.StartLevel)?.Select(x => (int)x).ToArray());

        /// <summary>
        /// Title of Start Level.
        /// </summary>
        public string StartLevelTitle => "Start Level";

        private DisplayValue startLevelDisplayValue;

        public DisplayValue StartLevelDisplayValue => startLevelDisplayValue ?? (startLevelDisplayValue = new DisplayValue(this, StartLevel, IsStartLevelRange));

        /// <summary>
        /// Same pattern as ResetKindDisplayValue, applied to the start-level display value.
        /// </summary>
        protected void ResetStartLevelDisplayValue()
        {
            startLevelDisplayValue = null;
            OnPropertyChanged(nameof(StartLevelDisplayValue));
            OnDisplayValueReset();
        }

        [ExportProperty("StartTime", "Start Time", null, 1)]
        /// <summary>
        /// Gets or sets the signal Start Time.
        /// </summary>
        public TimeNanosecondValue StartTime
        {
            get { return GetPropertyValue(data => data.StartTime); }
            // Writes the same start time to every selected rule instance.
            set { SetPropertyValues(data => data.StartTime, value); }
        }

        /// <summary>
        /// Gets if the Start Time Changed.
        /// </summary>
        public bool IsStartTimeChanged => GetPropertyValues(data => data.IsStartTimeChanged)?.Any(x => x) ?? false;

        /// <summary>
        /// Gets the From value of range value.
        /// </summary>
        public TimeNanosecondValue? StartTimeFrom => GetPropertyValues(data => data.StartTime)?.Min();

        /// <summary>
        /// Gets the To value of range value.
        /// </summary>
        public TimeNanosecondValue? StartTimeTo => GetPropertyValues(data => data.StartTime)?.Max();

        /// <summary>
        /// Gets or sets the signal Stop Time.
        /// </summary>
        public TimeNanosecondValue StopTime
        {
            get { return GetPropertyValue(data => data.StopTime); }
            set { SetPropertyValues(data => data.StopTime, value); }
        }

        /// <summary>
        /// Gets if the Stop Time Changed.
        /// </summary>
        public bool IsStopTimeChanged => GetPropertyValues(data => data.IsStopTimeChanged)?.Any(x => x) ?? false;

        /// <summary>
        /// Gets the From value of range value.
        /// </summary>
        public TimeNanosecondValue? StopTimeFrom => GetPropertyValues(data => data.StopTime)?.Min();

        /// <summary>
        /// Gets the To value of range value.
        /// </summary>
        public TimeNanosecondValue? StopTimeTo => GetPropertyValues(data => data.StopTime)?.Max();

        /// <summary>
        /// Gets or sets the signal Period Time.
        /// </summary>
        public TimeNanosecondValue PeriodTime
        {
            get { return GetPropertyValue(data => data.PeriodTime); }
            set { SetPropertyValues(data => data.PeriodTime, value); }
        }

        /// <summary>
        /// Gets if the Period Time Changed.
        /// </summary>
        public bool IsPeriodTimeChanged => GetPropertyValues(data => data.IsPeriodTimeChanged)?.Any(x => x) ?? false;

        /// <summary>
        /// Gets the From value of range value.
        /// </summary>
        public TimeNanosecondValue? PeriodTimeFrom => GetPropertyValues(data => data.PeriodTime)?.Min();

        /// <summary>
        /// Gets the To value of range value.
        /// </summary>
        public TimeNanosecondValue? PeriodTimeTo => GetPropertyValues(data => data.PeriodTime)?.Max();



        #endregion

        #region SignalStimulus UI Properties

        /// <summary>
        /// If the Kind property is range value
        /// </summary>
        public bool IsKindRangeValue => AllEnumHaveSameValues(GetPropertyValues(data => data.Kind)?.Select(x => (int)x));

        /// <summary>
        /// The range flags are computed properties with no backing field, so the UI is only told
        /// they changed when the matching property is set through SetPropertyValues.
        /// </summary>
        protected override void OnPropertiesSet(string callerName)
        {
            switch (callerName)
            {
                case nameof(Kind):
                    OnPropertyChanged(nameof(IsKindRangeValue));
                    break;
                case nameof(StartLevel):
                    OnPropertyChanged(nameof(IsStartLevelRangeValue));
                    break;
            }
            // Base handling runs after the range flags are raised.
            base.OnPropertiesSet(callerName);
        }

        /// <summary>
        /// If the StartLevel property is range value
        /// </summary>
        public bool IsStartLevelRangeValue => AllEnumHaveSameValues(GetPropertyValues(data => data.StartLevel)?.Select(x => (int)x));

        protected override void Initialize()
        {
            // Registers how Kind is shown and compared across rule instances. The display text
            // comes from AvailableKinds, so a Kind value missing from that dictionary would throw
            // here.
            RegisterCompatibleProperty(nameof(Kind), "Stimulus Kind",
                x => GetDataValue(x, d => AvailableKinds[d.Kind]),
                (d, d1) => CompareValues(d, d1, (data1, data2) => data1.Kind == data2.Kind), false);
            
            // Two instances are compatible on start level only when their levels are equal. The
            // text shown comes from AvailableStartLevels.
            RegisterCompatibleProperty(nameof(StartLevel), "Start Level",
                x => GetDataValue(x, d => AvailableStartLevels[d.StartLevel]), (d, d1) =>
                {
                    return CompareValues(d, d1, (data1, data2) => data1.StartLevel == data2.StartLevel);
                }, false);

            // The three time properties compare by equality of TimeNanosecondValue and show the
            // stored value. The title carries the unit in seconds.
            RegisterCompatibleProperty(nameof(StartTime), "Start Time (s)", x => GetDataValue(x, d => d.StartTime), (d1, d2) =>
            {
                return CompareValues(d1, d2, (data1, data2) => data1.StartTime == data2.StartTime);
            }, false);

            RegisterCompatibleProperty(nameof(StopTime), "Stop Time (s)", x => GetDataValue(x, d => d.StopTime), (d1, d2) =>
            {
                return CompareValues(d1, d2, (data1, data2) => data1.StopTime == data2.StopTime);
            }, false);

            RegisterCompatibleProperty(nameof(PeriodTime), "Period Time (s)", x => GetDataValue(x, d => d.PeriodTime), (d1, d2) =>
            {
                return CompareValues(d1, d2, (data1, data2) => data1.PeriodTime == data2.PeriodTime);
            }, false);
        }

        /// <inheritdoc />
        public override bool IsSimple => true;

        #endregion

        #region SignalStimulus Public

        /// <inheritdoc />
        public SignalStimulus()
        {
            // Lets the base class reach the two display values by name, so the overview grid can
            // show the cached display objects.
            RegisterDisplayProperty(nameof(KindDisplayValue), () => KindDisplayValue);
            RegisterDisplayProperty(nameof(StartLevelDisplayValue), () => StartLevelDisplayValue);
        }

        /// <summary>
        /// Runs when the underlying data changes from another source. Every property bound to the
        /// data is raised again, and the display caches are dropped so they are rebuilt from the
        /// new values.
        /// </summary>
        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);

            // The notification for Kind comes before its display value is reset, so anything
            // reading DisplayValue sees the current Kind.
            OnPropertyChanged(nameof(Kind));
            ResetKindDisplayValue();

            OnPropertyChanged(nameof(StartLevel));
            ResetStartLevelDisplayValue();

            // The CurrentData properties read the same data through GetPropertyValue and have no
            // change notifications of their own, so they are raised here.
            OnPropertyChanged(nameof(CurrentDataKind));
            OnPropertyChanged(nameof(CurrentDataStartLevel));
            OnPropertyChanged(nameof(CurrentDataStartTime));
            OnPropertyChanged(nameof(CurrentDataStopTime));
            OnPropertyChanged(nameof(CurrentDataPeriodTime));
        }



        /// <inheritdoc />
        public override void ResetDisplayValues()
        {
            // Starts a batch so the two resets below can be handled together. The finally block
            // makes sure the batch is ended even if a reset throws.
            BeginDisplayValueBatchReset();
            try
            {
                ResetKindDisplayValue();
                ResetStartLevelDisplayValue();
            }
            finally
            {
                EndDisplayValueBatchReset();
            }
        }


        /// <inheritdoc />
		public override bool IsChanged
		{
			get
			{
				return IsKindChanged || IsStartLevelChanged || IsStartTimeChanged || IsStopTimeChanged || IsPeriodTimeChanged;
			}
		}

        /// <inheritdoc />
        protected override void OnCurrentRuleChanged()
        {
            // The scope-parts collection is told its contents changed before the property itself
            // is raised, so bindings pick up the new rule's parts.
            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
        }

        #endregion

        #region OverviewDataTypes
        /// <summary>
        /// Gets or sets the current data kind.
        /// </summary>
        public StimulusKind CurrentDataKind
        {
            get { return GetPropertyValue(data => data.Kind); }
            set
            {
                // Writes through SetPropertyValue to the single current rule data, unlike the Kind
                // setter, which writes through SetPropertyValues.
                SetPropertyValue(data => data.Kind, value);
                // The display value caches Kind, so it is reset after each write to keep the
                // overview text current.
                ResetKindDisplayValue();
            }
        }

        /// <summary>
        /// Gets or sets the current data Start Level.
        /// </summary>
        public SignalLevelKind CurrentDataStartLevel
        {
            get { return GetPropertyValue(data => data.StartLevel); }
            set
            {
                SetPropertyValue(data => data.StartLevel, value);
                // Same cache reset as CurrentDataKind, here for the start-level display.
                ResetStartLevelDisplayValue();
            }
        }

        /// <summary>
        /// Gets or sets the current data Start Time.
        /// </summary>
        public TimeNanosecondValue CurrentDataStartTime
        {
            get { return GetPropertyValue(data => data.StartTime); }
            set { SetPropertyValue(data => data.StartTime, value); }
        }

        /// <summary>
        /// Gets or sets the current data Stop Time.
        /// </summary>
        public TimeNanosecondValue CurrentDataStopTime
        {
            get { return GetPropertyValue(data => data.StopTime); }
            set { SetPropertyValue(data => data.StopTime, value); }
        }

        /// <summary>
        /// Gets or sets the current data Period Time.
        /// </summary>
        public TimeNanosecondValue CurrentDataPeriodTime
        {
            get { return GetPropertyValue(data => data.PeriodTime); }
            set { SetPropertyValue(data => data.PeriodTime, value); }
        }

        /// <inheritdoc />
        public override string Name => "SignalStimulus";

		public override string Title => "Signal Stimulus";

		public override RuleClassType RuleClassType => RuleClassType.SignalIntegrity;
        #endregion
    }
}
