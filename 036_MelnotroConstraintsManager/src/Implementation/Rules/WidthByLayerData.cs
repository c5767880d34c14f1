/*
 * Holds one layer's minimum, preferred and maximum width for a rule, all starting at 0 mil,
 * together with the layer's identity, order and stack data. Only the three widths go through the
 * base Set and are tracked under their property names, and the Is...Changed flags read those names
 * from ModelStates. Copy builds an entry bound to another rule with all values carried over. The
 * two GetPropertiesState overloads compare the widths either with the values held at call time or
 * with a live source entry.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Implementation.Rules;

public class WidthByLayerData : RuleChildData
{
    // XML names of the serializer (the names its reader reads).
    public const string s_xmlAttributeWidthByLayerLayerStackId = "LayerStackId";
    public const string s_xmlAttributeWidthByLayerLayerStackName = "LayerStackName";
    public const string s_xmlAttributeWidthByLayerLayerId = "LayerId";
    public const string s_xmlAttributeWidthByLayerLayerName = "LayerName";
    public const string s_xmlAttributeWidthByLayerLayerColor = "LayerColor";
    public const string s_xmlAttributeWidthByLayerMinimum = "Minimum";
    public const string s_xmlAttributeWidthByLayerPreferred = "Preferred";
    public const string s_xmlAttributeWidthByLayerMaximum = "Maximum";

    private LengthValue minimum = new(0, LengthUnit.Mil);
    private LengthValue preferred = new(0, LengthUnit.Mil);
    private LengthValue maximum = new(0, LengthUnit.Mil);

    public WidthByLayerData(BaseRuleData rule) : base(rule)
    {
    }

    public WidthByLayerData(BaseRuleData rule, RuleChildData source) : base(rule, source)
    {
    }

    /// <summary>
    /// These plain auto-properties are not tracked: they are left out of GetPropertiesState and do
    /// not affect any Is...Changed flag.
    /// </summary>
    public int Order { get; set; }
    public uint LayerId { get; set; }
    public string LayerName { get; set; }
    public uint LayerColor { get; set; }
    public LayerTypeEnum LayerType { get; set; }
    public LayerStackData LayerStackData { get; set; }

    public LengthValue Minimum
    {
        get
        {
            return minimum;
        }
        set
        {
            Set(ref minimum, value,  nameof(Minimum));
        }
    }

    public bool IsMinimumChanged
    {
        get
        {
            // The key must match the name registered in both GetPropertiesState overloads.
            return ModelStates[nameof(Minimum)].IsChanged;
        }
    }

    public LengthValue Preferred
    {
        get
        {
            return preferred;
        }
        set
        {
            Set(ref preferred, value, nameof(Preferred));
        }
    }

    public bool IsPreferredChanged
    {
        get
        {
            return ModelStates[nameof(Preferred)].IsChanged;
        }
    }

    public LengthValue Maximum
    {
        get
        {
            return maximum;
        }
        set
        {
            Set(ref maximum, value,  nameof(Maximum));
        }
    }

    public bool IsMaximumChanged
    {
        get
        {
            return ModelStates[nameof(Maximum)].IsChanged;
        }
    }

    /// <summary>
    /// The width fields are written directly, bypassing Set, and LayerStackData is assigned as it
    /// is rather than copied here.
    /// </summary>
    public WidthByLayerData Copy(BaseRuleData rule)
    {
        return new WidthByLayerData(rule, this)
        {
            Order = Order,
            LayerId = LayerId,
            LayerName = LayerName,
            LayerColor = LayerColor,
            minimum = Minimum,
            preferred = Preferred,
            maximum = Maximum,
            LayerType = LayerType,
            LayerStackData = LayerStackData
        };
    }

    protected override IEnumerable<PropertyState> GetPropertiesState()
    {
        // Each entry pairs the width's value at the time of this call with a getter for the live
        // property.
        return new List<PropertyState>()
        {
            new(nameof(Minimum), new StateObject<LengthValue>(minimum, () => Minimum)),
            new(nameof(Preferred), new StateObject<LengthValue>(preferred, () => Preferred)),
            new(nameof(Maximum), new StateObject<LengthValue>(maximum, () => Maximum))
        };
    }

    protected override IEnumerable<PropertyState> GetPropertiesState(RuleChildData source)
    {
        // A source that is not WidthByLayerData throws InvalidCastException; its widths are read
        // through getters each time the state is evaluated, not captured here.
        var typedSource = (WidthByLayerData)source;

        return new List<PropertyState>()
        {
            new(nameof(Minimum), new StateObject<LengthValue>(() => typedSource.Minimum, () => Minimum)),
            new(nameof(Preferred), new StateObject<LengthValue>(() => typedSource.Preferred, () => Preferred)),
            new(nameof(Maximum), new StateObject<LengthValue>(() => typedSource.Maximum, () => Maximum))
        };
    }
}
