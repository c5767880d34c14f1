/*
 * Holds the settings of a silk-to-solder-mask clearance rule: a Clearance length, which starts at
 * 10 mils, and a ClearanceCheckingMode. Both sit on top of the scope data that BinaryRuleData
 * manages. A scope-data write is pushed through a cached property setter to OriginalRule and
 * MirroredRule, with a per-instance flag blocking re-entry. Copy clones both values before
 * CopyData runs. The two GetPropertiesState overloads list Clearance and Mode so that edits to
 * either can be tracked against a snapshot or another rule of this type.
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

public class SilkToSolderMaskClearanceData : BinaryRuleData
{
    public SilkToSolderMaskClearanceData()
    {
    }

    public SilkToSolderMaskClearanceData(IRuleData source) : base(source)
    {
    }

    private LengthValue clearance = new(10, LengthUnit.Mils);

    /// <summary>
    /// Mode has no initializer, so it starts as the enum's zero value until it is set or copied.
    /// </summary>
    ClearanceCheckingMode mode;

    [ComparableProperty(nameof(Clearance))]
    public LengthValue Clearance
    {
        get => clearance;
        set => Set(ref clearance, value);
    }

    public bool IsClearanceChanged => GetModelStateChanged(nameof(Clearance));
    [ComparableProperty(nameof(Mode))]
    public ClearanceCheckingMode Mode
    {
        get => mode;
        set => Set(ref mode, value);
    }

    public bool IsModeChanged => GetModelStateChanged(nameof(Mode));

    public override RuleType RuleType => RuleType.SilkToSolderMaskClearance;

    public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
    {
        // InNetClass and InFromToNetClasses are added to the base scope types; Union keeps each
        // type once.
        ScopeType[] expectedScopes = GetAvailableScopeTypes()
            .Union(new[] { ScopeType.InNetClass, ScopeType.InFromToNetClasses })
            .ToArray();
        return ScopeTypesValidation(availableScopes, expectedScopes);
    }

    private bool isSettingProperty;

    public override void SetScopeData(ref IScopeData source, IScopeData value, ScopeType fallbackScopeType,
        [CallerMemberName] string? propertyName = null)
    {
        // The guard is per instance, so only a nested call on this object is dropped, for example
        // one that comes back here during propagation to a linked rule.
        if (isSettingProperty)
        {
            return;
        }

        isSettingProperty = true;

        try
        {
            base.SetScopeData(ref source, value, fallbackScopeType, propertyName);
            // No setter can be found for a null or empty name, and MeasureTo is never copied to
            // linked rules; the finally block still runs on this return.
            if (string.IsNullOrEmpty(propertyName) || propertyName == nameof(MeasureTo))
            {
                return;
            }

            Action<SilkToSolderMaskClearanceData, IScopeData> setter;
            if (PropertySetterMap.ContainsKey(propertyName))
            {
                // If the cached delegate is of another type, the as cast gives null and no linked
                // rule is updated.
                setter = PropertySetterMap[propertyName] as Action<SilkToSolderMaskClearanceData, IScopeData>;
            }
            else
            {
                setter = ExpressionExtensions.GetPropSetter<SilkToSolderMaskClearanceData, IScopeData>(propertyName);
                PropertySetterMap.Add(propertyName, setter);
            }

            if (OriginalRule is not null && setter is not null)
            {
                // This cast throws if OriginalRule is not a SilkToSolderMaskClearanceData.
                setter((SilkToSolderMaskClearanceData)OriginalRule, value);
            }

            if (MirroredRule is not null)
            {
                // MirroredRule is updated independently of OriginalRule, so either one alone can
                // receive the value.
                setter?.Invoke((SilkToSolderMaskClearanceData)MirroredRule, value);
            }
        }
        finally
        {
            // Resetting here keeps the instance usable after a setter throws; otherwise every
            // later call would return early.
            isSettingProperty = false;
        }
    }

    public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
    {
        // Both fields are written directly, so Set is bypassed; dropping Mode here would leave the
        // copy on the enum's zero value.
        var copy = new SilkToSolderMaskClearanceData(defaultSource)
        {
            clearance = this.Clearance,
            mode = this.Mode
        };

        this.CopyData(copy, skipScope);
        return copy;
    }

    protected override IEnumerable<PropertyState> GetPropertiesState()
    {
        // Each entry snapshots the field now and reads the live property through its lambda, so
        // Clearance and Mode are tracked separately.
        return new List<PropertyState>()
        {
            new PropertyState(nameof(Clearance), new StateObject<LengthValue>(clearance, () => Clearance)),
            new PropertyState(nameof(Mode), new StateObject<ClearanceCheckingMode>(mode, () => Mode)),
        };
    }

    protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
    {
        // The cast throws when source is another rule type; both source values are read through
        // lambdas at evaluation time.
        var typedSource = (SilkToSolderMaskClearanceData)source;

        return new List<PropertyState>()
        {
            new PropertyState(nameof(Clearance), new StateObject<LengthValue>(() => typedSource.Clearance, () => Clearance)),
            new PropertyState(nameof(Mode), new StateObject<ClearanceCheckingMode>(() => typedSource.Mode, () => Mode))
        };
    }
}
