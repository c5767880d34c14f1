/*
 * Holds the editable settings of a solder-mask sliver rule: one length, Sliver, which starts at 10
 * mils, on top of the scope data that BinaryRuleData manages. A write to scope data is passed on
 * through a cached property setter to the linked OriginalRule and MirroredRule. A per-instance
 * flag keeps that propagation from re-entering itself. Copy clones the value into a new instance
 * and then lets CopyData carry over the base data. The two GetPropertiesState overloads describe
 * Sliver, so changes can be tracked against this object's starting value or against another rule
 * of the same type.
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

public class MinimumSolderMaskSliverData : BinaryRuleData
{
    public MinimumSolderMaskSliverData()
    {
    }

    public MinimumSolderMaskSliverData(IRuleData source) : base(source)
    {
    }

    private LengthValue sliver = new(10, LengthUnit.Mils);

    [ComparableProperty(nameof(Sliver))]
    public LengthValue Sliver
    {
        get => sliver;
        set => Set(ref sliver, value);
    }

    public bool IsSliverChanged => GetModelStateChanged(nameof(Sliver));

    public override RuleType RuleType => RuleType.MinimumSolderMaskSliver;

    public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
    {
        // Union adds InNetClass and InFromToNetClasses to the base scope types and drops
        // duplicates, so a type the base already lists appears only once.
        ScopeType[] expectedScopes = GetAvailableScopeTypes()
            .Union(new[] { ScopeType.InNetClass, ScopeType.InFromToNetClasses })
            .ToArray();
        return ScopeTypesValidation(availableScopes, expectedScopes);
    }

    private bool isSettingProperty;

    public override void SetScopeData(ref IScopeData source, IScopeData value, ScopeType fallbackScopeType,
        [CallerMemberName] string? propertyName = null)
    {
        // The flag is an instance field, so only a nested call on this same object is ignored, for
        // example one that comes back here while its change is being pushed to a linked rule.
        if (isSettingProperty)
        {
            return;
        }

        isSettingProperty = true;

        try
        {
            base.SetScopeData(ref source, value, fallbackScopeType, propertyName);
            // Without a name no setter can be looked up, and MeasureTo is never pushed to linked
            // rules; the finally block still clears the flag on this early return.
            if (string.IsNullOrEmpty(propertyName) || propertyName == nameof(MeasureTo))
            {
                return;
            }

            Action<MinimumSolderMaskSliverData, IScopeData> setter;
            if (PropertySetterMap.ContainsKey(propertyName))
            {
                // The as cast yields null when the cached delegate is of another type, and a null
                // setter then skips both linked rules.
                setter = PropertySetterMap[propertyName] as Action<MinimumSolderMaskSliverData, IScopeData>;
            }
            else
            {
                setter = ExpressionExtensions.GetPropSetter<MinimumSolderMaskSliverData, IScopeData>(propertyName);
                PropertySetterMap.Add(propertyName, setter);
            }

            if (OriginalRule is not null && setter is not null)
            {
                // This cast throws if OriginalRule is not a MinimumSolderMaskSliverData.
                setter((MinimumSolderMaskSliverData)OriginalRule, value);
            }

            if (MirroredRule is not null)
            {
                setter?.Invoke((MinimumSolderMaskSliverData)MirroredRule, value);
            }
        }
        finally
        {
            // This runs even when a setter throws, so one failed propagation does not leave every
            // later call on this instance ignored.
            isSettingProperty = false;
        }
    }

    public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
    {
        // The initializer writes the backing field directly, so the value does not pass through
        // Set; CopyData runs afterwards for the base-class data.
        var copy = new MinimumSolderMaskSliverData(defaultSource)
        {
            sliver = this.Sliver,
        };

        this.CopyData(copy, skipScope);
        return copy;
    }

    protected override IEnumerable<PropertyState> GetPropertiesState()
    {
        // The first argument is a snapshot of the field at this call, while the lambda reads the
        // live property whenever the state is checked.
        return new List<PropertyState>()
        {
            new PropertyState(nameof(Sliver), new StateObject<LengthValue>(sliver, () => Sliver)),
        };
    }

    protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
    {
        // The cast throws when source is another rule type; both sides are lambdas here, so the
        // source value is read at check time, not now.
        var typedSource = (MinimumSolderMaskSliverData)source;

        return new List<PropertyState>()
        {
            new PropertyState(nameof(Sliver), new StateObject<LengthValue>(() => typedSource.Sliver, () => Sliver)),
        };
    }
}
