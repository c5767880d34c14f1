/*
 * Stores the settings of a stimulus rule: a kind, a start level and three times named start, stop
 * and period. Each setting has a backing field with a default, a property whose setter goes
 * through Set, and an Is...Changed flag read from ModelStates under the setting's name. Copy
 * builds a new instance from a default source, writes all five fields directly, then calls
 * CopyData. The two GetPropertiesState overloads list the same five names, one pairing current
 * field values with live reads, the other pairing another instance's values with live reads.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Melnotro.Data.Dimensional;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Messaging;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    /// <summary>
    /// SignalStimulus rule implementation
    /// </summary>
    public class SignalStimulusData : BaseRuleData
    {
        public override RuleType RuleType => RuleType.SignalStimulus;

        StimulusKind kind = StimulusKind.SinglePulse;
        [ComparableProperty("Kind")]
        public StimulusKind Kind
        {
            get { return kind; }
            set
            {
                Set(ref kind, value);
            }
        }
        public bool IsKindChanged => ModelStates["Kind"].IsChanged;

        /// <summary>
        /// With no initializer this field holds the enum's zero value until it is set.
        /// </summary>
        SignalLevelKind startLevel;
        [ComparableProperty("StartLevel")]
        public SignalLevelKind StartLevel
        {
            get { return startLevel; }
            set
            {
                Set(ref startLevel, value);
            }
        }
        public bool IsStartLevelChanged => ModelStates["StartLevel"].IsChanged;

        /// <summary>
        /// The three times default to 10.0, 60.0 and 100.0 as passed to TimeNanosecondValue;
        /// nothing in this class compares them with one another.
        /// </summary>
        TimeNanosecondValue startTime = new TimeNanosecondValue(10.0);
        [ComparableProperty("StartTime")]
        public TimeNanosecondValue StartTime
        {
            get { return startTime; }
            set
            {
                Set(ref startTime, value);
            }
        }
        public bool IsStartTimeChanged => ModelStates["StartTime"].IsChanged;

        TimeNanosecondValue stopTime = new TimeNanosecondValue(60.0);
        [ComparableProperty("StopTime")]
        public TimeNanosecondValue StopTime
        {
            get { return stopTime; }
            set
            {
                Set(ref stopTime, value);
            }
        }
        public bool IsStopTimeChanged => ModelStates["StopTime"].IsChanged;

        TimeNanosecondValue periodTime = new TimeNanosecondValue(100.0);
        [ComparableProperty("PeriodTime")]
        public TimeNanosecondValue PeriodTime
        {
            get { return periodTime; }
            set
            {
                Set(ref periodTime, value);
            }
        }
        public bool IsPeriodTimeChanged => ModelStates["PeriodTime"].IsChanged;

        public SignalStimulusData()
        {
        }

        /// <summary>
        /// Initializes a new instance using the specified source.
        /// </summary>
        public SignalStimulusData(IRuleData source)
            : base(source)
        {
        }

        public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
        {
            // All five values go into the copy's backing fields rather than through the
            // properties, so Set is not invoked for them; CopyData then runs on the filled copy
            // with skipScope.
            var copy = new SignalStimulusData(defaultSource)
            {
                kind = Kind,
                startLevel = StartLevel,
                startTime = StartTime,
                stopTime = StopTime,
                periodTime = PeriodTime
            };
            CopyData(copy, skipScope);
            return copy;
        }

        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            // Each entry pairs a field value read at this call with a lambda that reads the
            // property later, so the two sides can diverge once a setter runs.
            return new List<PropertyState>
            {
                new PropertyState("Kind", new StateObject<StimulusKind>(kind, () => Kind)),
                new PropertyState("StartLevel", new StateObject<SignalLevelKind>(startLevel, () => StartLevel)),
                new PropertyState("StartTime", new StateObject<TimeNanosecondValue>(startTime, () => StartTime)),
                new PropertyState("StopTime", new StateObject<TimeNanosecondValue>(stopTime, () => StopTime)),
                new PropertyState("PeriodTime", new StateObject<TimeNanosecondValue>(periodTime, () => PeriodTime)),
            };
        }

        protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
        {
            // The cast throws InvalidCastException for any other rule class; every value of source
            // is read lazily through a lambda, so a change to source after this call is seen too.
            var typedSource = (SignalStimulusData)source;
            return new List<PropertyState>
            {
                new PropertyState("Kind", new StateObject<StimulusKind>(() => typedSource.Kind, () => Kind)),
                new PropertyState("StartLevel", new StateObject<SignalLevelKind>(() => typedSource.StartLevel, () => StartLevel)),
                new PropertyState("StartTime", new StateObject<TimeNanosecondValue>(() => typedSource.StartTime, () => StartTime)),
                new PropertyState("StopTime", new StateObject<TimeNanosecondValue>(() => typedSource.StopTime, () => StopTime)),
                new PropertyState("PeriodTime", new StateObject<TimeNanosecondValue>(() => typedSource.PeriodTime, () => PeriodTime)),
            };
        }
    }
}
