/*
 * Holds the settings of a component clearance rule and plugs them into the base rule machinery:
 * two clearance lengths, a vertical mode and three switches. Each public property writes through
 * the base Set helper and reports changes through GetModelStateChanged. The two GetPropertiesState
 * overloads hand the base the same six properties by name, once against this rule's current fields
 * and once against another rule. Scope assignments go through SetScopeData. After the base call,
 * it pushes the same value to the linked original and mirrored rules using a cached property
 * setter. Copy builds a new instance and leaves the remaining base-level data to CopyData.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Scopes;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Extensions;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.Data.Dimensional;
using Autofac;
using System.Collections.Concurrent;

#endregion

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    /// <summary>
    /// Class represent rule data for Component clearances
    /// </summary>
    public class ComponentClearanceData : BinaryRuleData
    {


        /// <summary>
        /// Min Vertical Clearance
        /// </summary>
        [OverviewProperty("Min Vertical Clearance", 2), ComparableProperty(nameof(Vertical))]
        public LengthValue Vertical
        {
            get => vertical;
            set => Set(ref vertical, value);
        }

        /// <summary>
        /// Asks the base model state, keyed by the property name, whether Vertical has changed;
        /// each Is...Changed member in this class does the same for the name it passes.
        /// </summary>
        public bool IsVerticalChanged => GetModelStateChanged(nameof(Vertical));


        /// <summary>
        /// Min Horizontal Clearance
        /// </summary>
        [OverviewProperty("Min Horizontal Clearance", 1), ComparableProperty(nameof(Horizontal))]
        public LengthValue Horizontal
        {
            get => horizontal;
            set => Set(ref horizontal, value);
        }

        public bool IsHorizontalChanged => GetModelStateChanged(nameof(Horizontal));

        [OverviewProperty("Actual violation distances", 3), ComparableProperty(nameof(ShowActual))]
        public bool ShowActual
        {
            get => showActual;
            set => Set(ref showActual, value);
        }

        public bool IsDontCheckWithout3DBodyChanged => GetModelStateChanged(nameof(DontCheckWithout3DBody));

        /// <summary>
        /// Don't check components without 3D body
        /// </summary>
        [OverviewProperty("Don't check without 3D Body", 4), ComparableProperty(nameof(DontCheckWithout3DBody))]
        public bool DontCheckWithout3DBody
        {
            get => dontCheckWithout3DBody;
            set => Set(ref dontCheckWithout3DBody, value);
        }

        public bool IsCheckByBoundaryChanged => GetModelStateChanged(nameof(CheckByBoundary));

        /// <summary>
        /// Check clearance by component boundary
        /// </summary>
        [OverviewProperty("Check clearance by component boundary", 5), ComparableProperty(nameof(CheckByBoundary))]
        public bool CheckByBoundary
        {
            get => checkByBoundary;
            set => Set(ref checkByBoundary, value);
        }

        public bool IsShowActualChanged => GetModelStateChanged(nameof(ShowActual));

        /// <summary>
        /// Vertical Clearance
        /// </summary>
        [OverviewProperty("Vertical Clearance", 0), ComparableProperty(nameof(VerticalMode))]
        public VerticalClearanceMode VerticalMode
        {
            get => verticalMode;
            set => Set(ref verticalMode, value);
        }

        public bool IsVerticalModeChanged => GetModelStateChanged(nameof(VerticalMode));

        

        #region Public

        public override RuleType RuleType => RuleType.ComponentClearance;

        #endregion

        /// <summary>
        /// A set of scope types passes only if ScopeTypesValidation accepts it against the base's
        /// available types widened with DesignpaceRegion and Components; Union drops duplicates, so
        /// a type the base already lists appears once.
        /// </summary>
        public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
        {
            ScopeType[] allowedScopes = GetAvailableScopeTypes()
                .Union(new[] { ScopeType.DesignpaceRegion, ScopeType.Components })
                .ToArray();

            return ScopeTypesValidation(availableScopes, allowedScopes);
        }

        #region Constructors

        public ComponentClearanceData()
        {
        }

        public ComponentClearanceData(IRuleData source) : base(source)
        {
        }

        #endregion Constructors

        public override void SetScopeData(ref IScopeData source, IScopeData value, ScopeType fallbackScopeType, [CallerMemberName] string propertyName = null)
        {
            // The flag belongs to this instance. While this rule is spreading a scope value, any
            // call that comes back into its SetScopeData returns here without touching source, for
            // example through a linked rule's own spreading. That way a chain of linked rules
            // leading back to this one ends instead of recursing.
            if (isSettingProperty)
            {
                return;
            }

            isSettingProperty = true;
            try
            {
                base.SetScopeData(ref source, value, fallbackScopeType, propertyName);
                
                // With no property name there is no setter to look up, so only the base assignment
                // takes effect.
                if (string.IsNullOrEmpty(propertyName) || propertyName == nameof(MeasureTo)) // setting MeasureTo calls SetScopeData with property name, in this case we skip scope property spreading logic.
                    return;

                Action<ComponentClearanceData, IScopeData> propertySetter;

                // Setters are built once per property name from an expression and kept in
                // PropertySetterMap for reuse. The as cast yields null if a stored entry is a
                // different delegate type, and a null setter is skipped below.
                if (PropertySetterMap.ContainsKey(propertyName))
                    propertySetter = PropertySetterMap[propertyName] as Action<ComponentClearanceData, IScopeData>;
                else
                {
                    propertySetter = ExpressionExtensions.GetPropSetter<ComponentClearanceData, IScopeData>(propertyName);
                    PropertySetterMap.Add(propertyName, propertySetter);
                }

                // The value goes first to the original rule, then to the mirrored one, and a null
                // link is skipped; the casts throw InvalidCastException if a linked rule is not a
                // ComponentClearanceData.
                if (OriginalRule != null && propertySetter != null)
                    propertySetter.Invoke((ComponentClearanceData)OriginalRule, value);

                if (MirroredRule != null && propertySetter != null)
                    propertySetter.Invoke((ComponentClearanceData)MirroredRule, value);
            }
            finally
            {
                // Cleared in finally, so an exception from the base call or a setter does not
                // leave this rule ignoring every later scope assignment.
                isSettingProperty = false;
            }
        }

        public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
        {
            // The initializer writes the new rule's backing fields directly rather than through
            // the setters, so the six copied values never pass through Set. The base constructor
            // receives defaultSource, and CopyData then copies the base-level data with skipScope
            // passed on.
            var copiedRuleData = new ComponentClearanceData(defaultSource)
            {
                vertical = Vertical,
                horizontal = Horizontal,
                showActual = ShowActual,
                verticalMode = VerticalMode,
                dontCheckWithout3DBody = DontCheckWithout3DBody,
                checkByBoundary = CheckByBoundary
            };

            CopyData(copiedRuleData, skipScope);
            return copiedRuleData;
        }


        #region fields

        /// <summary>
        /// Both clearances default to 10 mils and VerticalMode to Specified; the three switches
        /// start false.
        /// </summary>
        private LengthValue vertical = new LengthValue(10, LengthUnit.Mils);
        private LengthValue horizontal = new LengthValue(10, LengthUnit.Mils);
        private bool showActual;
        private bool dontCheckWithout3DBody;
        private bool checkByBoundary;
        private VerticalClearanceMode verticalMode = VerticalClearanceMode.Specified;
        /// <summary>
        /// Re-entrancy flag read and written only by SetScopeData.
        /// </summary>
        private bool isSettingProperty;
        #endregion fields

        #region Implementation of IStateObject

        /// <summary>
        /// Each StateObject gets the field value taken at this call plus a getter that reads the
        /// property later. The names are the same nameof strings the Is...Changed members pass to
        /// GetModelStateChanged.
        /// </summary>
        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            return new List<PropertyState>
            {
                new PropertyState(nameof(Vertical), new StateObject<LengthValue>(vertical, () => Vertical)),
                new PropertyState(nameof(Horizontal),new StateObject<LengthValue>(horizontal, () => Horizontal)),
                new PropertyState(nameof(ShowActual), new StateObject<bool>(showActual, () => ShowActual)),
                new PropertyState(nameof(VerticalMode), new StateObject<VerticalClearanceMode>(verticalMode, () => VerticalMode)),
                new PropertyState(nameof(DontCheckWithout3DBody), new StateObject<bool>(dontCheckWithout3DBody, () => DontCheckWithout3DBody)),
                new PropertyState(nameof(CheckByBoundary), new StateObject<bool>(checkByBoundary, () => CheckByBoundary)),
            };
        }

        /// <summary>
        /// Both sides here are getters, one over the source rule and one over this rule, so values
        /// are read when asked rather than now; the cast throws InvalidCastException for any other
        /// rule type.
        /// </summary>
        protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
        {
            var typedSource = (ComponentClearanceData)source;
            return new List<PropertyState>
            {
                new PropertyState(nameof(Vertical),
                    new StateObject<LengthValue>(() => typedSource.Vertical, () => Vertical)),
                new PropertyState(nameof(Horizontal),
                    new StateObject<LengthValue>(() => typedSource.Horizontal, () => Horizontal)),
                new PropertyState(nameof(ShowActual),
                    new StateObject<bool>(() => typedSource.ShowActual, () => ShowActual)),
                new PropertyState(nameof(VerticalMode), new StateObject<VerticalClearanceMode>(() => typedSource.VerticalMode, () => VerticalMode)),
                new PropertyState(nameof(DontCheckWithout3DBody), new StateObject<bool>(() => typedSource.DontCheckWithout3DBody, () => DontCheckWithout3DBody)),
                new PropertyState(nameof(CheckByBoundary), new StateObject<bool>(() => typedSource.CheckByBoundary, () => CheckByBoundary)),
            };
        }
        #endregion

        /// <summary>
        /// The scopeType argument is not used, and the result always comes from the Board entry. A
        /// Board list that is empty, or whose first item is null, makes FirstOrDefault give null,
        /// and the ?? then falls back to a fresh Board default.
        /// </summary>
        public override IScopeData GetDefaultScopeData(ScopeType scopeType)
        {
            // if scope parts does not contain Board (first scope rule type) create new default scope data
            if (!ScopeParts.ContainsKey(ScopeType.Board))
            {
                return ScopeData.GetDefaultScopeData(ScopeType.Board);
            }

            // return first scope rule type available in scope data, or new default scope data if first rule type is not available (should be available)
            return ScopeParts[ScopeType.Board].FirstOrDefault() ?? ScopeData.GetDefaultScopeData(ScopeType.Board);
        }
    }
}
