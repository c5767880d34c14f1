/*
 * Holds the settings of a silk-to-silk clearance rule: one Clearance length, which starts at 10
 * mils, on top of the scope data that BinaryRuleData manages. Scope data written here is copied on
 * to OriginalRule and MirroredRule through a property setter that is built once per name and then
 * cached. An instance flag stops that step from running again inside itself. Copy and the two
 * GetPropertiesState overloads carry and describe Clearance for cloning and change tracking.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.Data.Dimensional;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Melnotro.ConstraintsManager.Implementation.Rules;

public class SilkToSilkClearanceData : BinaryRuleData
{
    public SilkToSilkClearanceData()
    {
    }

    public SilkToSilkClearanceData(IRuleData source) : base(source)
    {
    }

    private LengthValue clearance = new(10, LengthUnit.Mils);

    [ComparableProperty(nameof(Clearance))]
    public LengthValue Clearance
    {
        get => clearance;
        set => Set(ref clearance, value);
    }

    public bool IsClearanceChanged => GetModelStateChanged(nameof(Clearance));

    public override RuleType RuleType => RuleType.SilkToSilkClearance;

    public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
    {
        // Union merges InNetClass and InFromToNetClasses into the base scope types without
        // repeating any type.
        ScopeType[] expectedScopes = GetAvailableScopeTypes()
            .Union(new[] { ScopeType.InNetClass, ScopeType.InFromToNetClasses })
            .ToArray();
        return ScopeTypesValidation(availableScopes, expectedScopes);
    }

    private bool isSettingProperty;

    public override void SetScopeData(ref IScopeData source, IScopeData value, ScopeType fallbackScopeType,
        [CallerMemberName] string? propertyName = null)
    {
        // A call that arrives while this instance is already propagating returns at once, so a
        // change bounced back from a linked rule is not applied twice.
        if (isSettingProperty)
        {
            return;
        }

        isSettingProperty = true;

        try
        {
            base.SetScopeData(ref source, value, fallbackScopeType, propertyName);
            // A null or empty name cannot map to a setter, and MeasureTo is deliberately kept
            // local to this rule; finally still resets the flag.
            if (string.IsNullOrEmpty(propertyName) || propertyName == nameof(MeasureTo))
            {
                return;
            }

            Action<SilkToSilkClearanceData, IScopeData> setter;
            if (PropertySetterMap.ContainsKey(propertyName))
            {
                // A delegate cached for another type turns into null here, and a null setter means
                // neither linked rule is updated.
                setter = PropertySetterMap[propertyName] as Action<SilkToSilkClearanceData, IScopeData>;
            }
            else
            {
                setter = ExpressionExtensions.GetPropSetter<SilkToSilkClearanceData, IScopeData>(propertyName);
                PropertySetterMap.Add(propertyName, setter);
            }

            if (OriginalRule is not null && setter is not null)
            {
                // The cast throws if OriginalRule is not a SilkToSilkClearanceData.
                setter((SilkToSilkClearanceData)OriginalRule, value);
            }

            if (MirroredRule is not null)
            {
                setter?.Invoke((SilkToSilkClearanceData)MirroredRule, value);
            }
        }
        finally
        {
            // The flag is cleared on every exit, including exceptions from the base call or a
            // setter.
            isSettingProperty = false;
        }
    }

    public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
    {
        // Clearance goes straight into the field rather than through Set; CopyData then copies the
        // base-class data.
        var copy = new SilkToSilkClearanceData(defaultSource)
        {
            clearance = this.Clearance,
        };

        this.CopyData(copy, skipScope);
        return copy;
    }

    protected override IEnumerable<PropertyState> GetPropertiesState()
    {
        // The snapshot of the field taken now, against the live property read by the lambda, is
        // what lets a later edit be detected.
        return new List<PropertyState>()
        {
            new PropertyState(nameof(Clearance), new StateObject<LengthValue>(clearance, () => Clearance)),
        };
    }

    protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
    {
        // The cast throws for any other rule type, and the source's clearance is read only when
        // the state is evaluated.
        var typedSource = (SilkToSilkClearanceData)source;

        return new List<PropertyState>()
        {
            new PropertyState(nameof(Clearance), new StateObject<LengthValue>(() => typedSource.Clearance, () => Clearance)),
        };
    }
}
