/*
 * Holds a routing-via rule's values, which are a via type plus minimum, maximum and preferred
 * diameter and hole size (starting at 50 and 28 mil), and a list of per-template entries, and it
 * tracks changes to them. Each value setter goes through the base Set with its property name. Each
 * Is...Changed flag reads ModelStates under that same name, which is also the name
 * GetPropertiesState registers. IsDirty and ResetStates extend the base behaviour to the
 * templates. OnTemplateRuleDataChanging passes a change raised by a RoutingViasTemplateData to the
 * entry in Templates with the same TemplateId, and a flag blocks re-entry while it does so.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Extensions;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.Rules.Routing;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.Infrastructure.EventArgs;
using Melnotro.Data.Dimensional;
using System.ComponentModel.DataAnnotations;

namespace Melnotro.ConstraintsManager.Implementation.Rules;

public class RoutingViasData : BaseRuleData
{
    /// <summary>
    /// viaType has no initializer, so it starts at the enum's default (zero) value.
    /// </summary>
    private RoutingViaType viaType;
    private LengthValue viaDiameterMin = new(50, LengthUnit.Mil);
    private LengthValue viaDiameterMax = new(50, LengthUnit.Mil);
    private LengthValue viaDiameterPreferred = new(50, LengthUnit.Mil);
    private LengthValue viaHoleSizeMin = new(28, LengthUnit.Mil);
    private LengthValue viaHoleSizeMax = new(28, LengthUnit.Mil);
    private LengthValue viaHoleSizePreferred = new(28, LengthUnit.Mil);

    /// <summary>
    /// Set only while OnTemplateRuleDataChanging is handling an event, so any changing event that
    /// reaches the handler during that time returns at once instead of being forwarded again.
    /// </summary>
    private bool isRoutingViasUpdatingProperty = false;

    /// <summary>
    /// Starts empty; Copy fills the new rule's list through CopyValues, and IsDirty and ResetStates
    /// walk every entry.
    /// </summary>
    public List<RoutingViasTemplateData> Templates { get; set; } = [];

    [OverviewProperty("Type", 0)]
    [ComparableProperty(nameof(ViaType))]
    public RoutingViaType ViaType
    {
        get
        {
            return viaType;
        }
        set
        {
            Set(ref viaType, value, propertyName: nameof(ViaType));
        }
    }

    /// <summary>
    /// Reads the state stored under the key "ViaType"; this key must stay in step with the name
    /// used in both GetPropertiesState overloads.
    /// </summary>
    public bool IsViaTypesChanged
    {
        get
        {
            return ModelStates[nameof(ViaType)].IsChanged;
        }
    }

    [OverviewProperty("Min Diameter", 1)]
    [ComparableProperty(nameof(ViaDiameterMin))]
    public LengthValue ViaDiameterMin
    {
        get
        {
            return viaDiameterMin;
        }
        set
        {
            Set(ref viaDiameterMin, value, propertyName: nameof(ViaDiameterMin));
        }
    }

    public bool IsViaDiameterMinChanged
    {
        get
        {
            return ModelStates[nameof(ViaDiameterMin)].IsChanged;
        }
    }

    [OverviewProperty("Max Diameter", 2)]
    [ComparableProperty(nameof(ViaDiameterMax))]
    public LengthValue ViaDiameterMax
    {
        get
        {
            return viaDiameterMax;
        }
        set
        {
            Set(ref viaDiameterMax, value, propertyName: nameof(ViaDiameterMax));
        }
    }

    public bool IsViaDiameterMaxChanged
    {
        get
        {
            return ModelStates[nameof(ViaDiameterMax)].IsChanged;
        }
    }

    [OverviewProperty("Preferred Diameter", 3)]
    [ComparableProperty(nameof(ViaDiameterPreferred))]
    public LengthValue ViaDiameterPreferred
    {
        get
        {
            return viaDiameterPreferred;
        }
        set
        {
            Set(ref viaDiameterPreferred, value, propertyName: nameof(ViaDiameterPreferred));
        }
    }

    public bool IsViaDiameterPreferredChanged
    {
        get
        {
            return ModelStates[nameof(ViaDiameterPreferred)].IsChanged;
        }
    }

    [OverviewProperty("Min Hole Size", 4)]
    [ComparableProperty(nameof(ViaHoleSizeMin))]
    public LengthValue ViaHoleSizeMin
    {
        get
        {
            return viaHoleSizeMin;
        }
        set
        {
            Set(ref viaHoleSizeMin, value, propertyName: nameof(ViaHoleSizeMin));
        }
    }

    public bool IsViaHoleSizeMinChanged
    {
        get
        {
            return ModelStates[nameof(ViaHoleSizeMin)].IsChanged;
        }
    }

    [OverviewProperty("Max Hole Size", 5)]
    [ComparableProperty(nameof(ViaHoleSizeMax))]
    public LengthValue ViaHoleSizeMax
    {
        get
        {
            return viaHoleSizeMax;
        }
        set
        {
            Set(ref viaHoleSizeMax, value, propertyName: nameof(ViaHoleSizeMax));
        }
    }

    public bool IsViaHoleSizeMaxChanged
    {
        get
        {
            return ModelStates[nameof(ViaHoleSizeMax)].IsChanged;
        }
    }

    [OverviewProperty("Preferred Hole Size", 6)]
    [ComparableProperty(nameof(ViaHoleSizePreferred))]
    public LengthValue ViaHoleSizePreferred
    {
        get
        {
            return viaHoleSizePreferred;
        }
        set
        {
            Set(ref viaHoleSizePreferred, value, propertyName: nameof(ViaHoleSizePreferred));
        }
    }

    public bool IsViaHoleSizePreferredChanged
    {
        get
        {
            return ModelStates[nameof(ViaHoleSizePreferred)].IsChanged;
        }
    }

    public string TemplatesStr
    {
        get
        {
            // Lists only enabled templates, joined by ", ": for templates A (enabled), B
            // (disabled) and C (enabled) it gives "A, C", and with none enabled it gives an empty
            // string.
            return string.Join(", ", Templates.Where(x => x.IsEnabled).Select(x => x.Name));
        }
    }

    public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
    {
        // Adds InsideComponent and OutsideComponent to the base scope list; Union drops
        // duplicates, so each appears once even if the base list already has it.
        var extendedScopes = GetAvailableScopeTypes().Union(
            new[] { ScopeType.InsideComponent, ScopeType.OutsideComponent })
                                                     .ToArray();
        return ScopeTypesValidation(availableScopes, extendedScopes);
    }

    public override bool IsDirty
    {
        get
        {
            // An edit made only inside a template still marks the rule dirty, because any template
            // reporting IsChanged is enough.
            return base.IsDirty || Templates.Any(x => x.IsChanged);
        }
    }

    public override RuleType RuleType => RuleType.RoutingVias;

    public override void ResetStates()
    {
        base.ResetStates();

        foreach (var template in Templates)
        {
            // The null-conditional call skips null entries in Templates.
            template?.ResetStates();
        }
    }

    protected override void OnTemplateRuleDataChanging(object sender, PropertyChangingEventArgs e)
    {
        // Returns early while this handler is already forwarding, while the base is mid-update
        // (IsUpdatingProperty), or when the change was cancelled.
        if (isRoutingViasUpdatingProperty || IsUpdatingProperty || e.Cancel)
        {
            return;
        }

        // Cleared in finally, so the early returns below and an exception in the setter or the
        // base handler all leave the flag reset for later events.
        isRoutingViasUpdatingProperty = true;

        try
        {
            // no property is changed.
            if (string.IsNullOrEmpty(e.Change.PropertyName))
            {
                return;
            }

            if (sender is RoutingViasTemplateData template)
            {
                var propertyName = e.Change.PropertyName;

                // Matched by TemplateId rather than by reference, so the sender can be a different
                // instance than the one held in Templates; if no entry matches, the change is
                // dropped.
                var destTemplate = Templates.FirstOrDefault(x => x.TemplateId == template.TemplateId);

                if (destTemplate is null)
                {
                    return;
                }

                var setter = ExpressionExtensions.GetPropSetter(propertyName, destTemplate, e.Change.NewValue);

                // Without a setter for the named property, the change is ignored.
                if (setter is null)
                {
                    return;
                }

                // Applies the new value to the matched entry; any changing event raised while it
                // runs finds the guard flag set and returns.
                setter.DynamicInvoke(destTemplate, e.Change.NewValue);

                return;
            }

            // Senders that are not RoutingViasTemplateData go to the base handling, still under
            // the guard flag.
            base.OnTemplateRuleDataChanging(sender, e);
        }
        finally
        {
            isRoutingViasUpdatingProperty = false;
        }
    }

    public RoutingViasData()
    {
    }

    public RoutingViasData(IRuleData source) : base(source)
    {
    }

    public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
    {
        // The initializer writes the backing fields directly, so the copied values bypass Set;
        // they come from this instance, not from defaultSource.
        var destination = new RoutingViasData(defaultSource)
        {
            viaType = ViaType,
            viaDiameterMin = ViaDiameterMin,
            viaDiameterMax = ViaDiameterMax,
            viaDiameterPreferred = ViaDiameterPreferred,
            viaHoleSizeMin = ViaHoleSizeMin,
            viaHoleSizeMax = ViaHoleSizeMax,
            viaHoleSizePreferred = ViaHoleSizePreferred
        };
        // The templates are taken from defaultSource rather than from this instance, and each copy
        // is bound to the new rule.
        CopyValues(destination, defaultSource);
        // The base CopyData then copies the remaining rule data, with skipScope passed through
        // unchanged.
        CopyData(destination, skipScope);

        return destination;
    }

    private void CopyValues(IRuleData destination, IRuleData source)
    {
        // Both casts need RoutingViasData, and any other IRuleData throws InvalidCastException;
        // templates are appended, so entries already in the destination list are kept.
        var typedSource = (RoutingViasData)destination;

        typedSource.Templates.AddRange(((RoutingViasData)source).Templates.Select(s => s.Copy(typedSource)));
    }

    protected override IEnumerable<PropertyState> GetPropertiesState()
    {
        // Each entry pairs the field's value at the time of this call with a getter that reads the
        // live property, under the name the Is...Changed flags look up.
        return new List<PropertyState>()
        {
            new(nameof(ViaType), new StateObject<RoutingViaType>(viaType, () => ViaType)),
            new(nameof(ViaDiameterMin), new StateObject<LengthValue>(viaDiameterMin, () => ViaDiameterMin)),
            new(nameof(ViaDiameterMax), new StateObject<LengthValue>(viaDiameterMax, () => ViaDiameterMax)),
            new(nameof(ViaDiameterPreferred), new StateObject<LengthValue>(viaDiameterPreferred, () => ViaDiameterPreferred)),
            new(nameof(ViaHoleSizeMin), new StateObject<LengthValue>(viaHoleSizeMin, () => ViaHoleSizeMin)),
            new(nameof(ViaHoleSizeMax), new StateObject<LengthValue>(viaHoleSizeMax, () => ViaHoleSizeMax)),
            new(nameof(ViaHoleSizePreferred), new StateObject<LengthValue>(viaHoleSizePreferred, () => ViaHoleSizePreferred))
        };
    }

    protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
    {
        // Unlike the parameterless overload, the first argument is a getter on source, so source
        // is read each time the state is evaluated rather than once here; a source that is not
        // RoutingViasData throws InvalidCastException.
        var typedSource = (RoutingViasData)source;

        return new List<PropertyState>()
        {
            new(nameof(ViaType), new StateObject<RoutingViaType>(() => typedSource.ViaType, () => ViaType)),
            new(nameof(ViaDiameterMin), new StateObject<LengthValue>(() => typedSource.ViaDiameterMin, () => ViaDiameterMin)),
            new(nameof(ViaDiameterMax), new StateObject<LengthValue>(() => typedSource.ViaDiameterMax, () => ViaDiameterMax)),
            new(nameof(ViaDiameterPreferred), new StateObject<LengthValue>(() => typedSource.ViaDiameterPreferred, () => ViaDiameterPreferred)),
            new(nameof(ViaHoleSizeMin), new StateObject<LengthValue>(() => typedSource.ViaHoleSizeMin, () => ViaHoleSizeMin)),
            new(nameof(ViaHoleSizeMax), new StateObject<LengthValue>(() => typedSource.ViaHoleSizeMax, () => ViaHoleSizeMax)),
            new(nameof(ViaHoleSizePreferred), new StateObject<LengthValue>(() => typedSource.ViaHoleSizePreferred, () => ViaHoleSizePreferred))
        };
    }
}
