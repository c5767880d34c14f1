/*
 * Holds one per-primitive-type entry of a power plane connect style rule: expansion, air gap,
 * conductor width, connect style and conductor count, with change tracking keyed by property name.
 * Setters go through Set, and the Is…Changed flags read the ModelStates entries named in
 * GetPropertiesState. Copy builds an entry under a new parent rule and carries the current values
 * across.
 */
using System.Collections.Generic;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Implementation.Rules;

public class PowerPlaneConnectStyleByTypeData : RuleChildData
{
    private ConductorsCountType conductorsCount;
    
    /// <summary>
    /// Defaults are 20 mil expansion, 10 mil air gap and conductor width, and relief connect;
    /// conductorsCount starts at its enum default.
    /// </summary>
    private LengthValue expansion = new LengthValue(20, LengthUnit.Mil);
    private LengthValue airGap = new LengthValue(10, LengthUnit.Mil);
    private LengthValue conductorWidth = new LengthValue(10, LengthUnit.Mil);
    private PlaneConnectStyle connectStyle = PlaneConnectStyle.ReliefConnect;

    /// <summary>
    /// Name is the display text for the type, as given by EnumHelper.GetDisplayValue.
    /// </summary>
    public PowerPlaneConnectStyleByTypeData(PlaneConnectPrimitiveType type, BaseRuleData ruleData) : base(ruleData)
    {
        Name = EnumHelper.GetDisplayValue(type);
        Type = type;
    }

    /// <summary>
    /// Creates a Pad entry with no parent rule.
    /// </summary>
    public PowerPlaneConnectStyleByTypeData() : this(PlaneConnectPrimitiveType.Pad, null)
    {
        
    }

    public PowerPlaneConnectStyleByTypeData(PlaneConnectPrimitiveType type, BaseRuleData ruleData, RuleChildData source) : base(ruleData, source)
    {
        Type = type;
        Name = EnumHelper.GetDisplayValue(type);
    }

    public PlaneConnectPrimitiveType Type { get; set; }
    public string Name { get; set; }

    public LengthValue Expansion
    {
        get => expansion;
        set => Set(ref expansion, value);
    }

    /// <summary>
    /// The ModelStates key must match a name registered in GetPropertiesState, so renaming a
    /// property means changing both places.
    /// </summary>
    public bool IsExpansionChanged => ModelStates[nameof(Expansion)].IsChanged;
    
    public LengthValue AirGap
    {
        get => airGap;
        set => Set(ref airGap, value);
    }

    public bool IsAirGapChanged => ModelStates[nameof(AirGap)].IsChanged;
    
    public LengthValue ConductorWidth
    {
        get => conductorWidth;
        set => Set(ref conductorWidth, value);
    }
    public bool IsConductorWidthChanged => ModelStates[nameof(ConductorWidth)].IsChanged;
    
    public PlaneConnectStyle ConnectStyle
    {
        get => connectStyle;
        set => Set(ref connectStyle, value);
    }

    public bool IsConnectStyleChanged => ModelStates[nameof(ConnectStyle)].IsChanged;
    
    public ConductorsCountType ConductorsCount
    {
        get => conductorsCount;
        set => Set(ref conductorsCount, value);
    }
    public bool IsConductorsCountChanged => ModelStates[nameof(ConductorsCount)].IsChanged;

    /// <summary>
    /// The initializer assigns the backing fields rather than the properties, so the copied values
    /// are stored without calling Set.
    /// </summary>
    public PowerPlaneConnectStyleByTypeData Copy(BaseRuleData ruleData)
    {
        return new PowerPlaneConnectStyleByTypeData(Type, ruleData, this)
        {
            airGap = AirGap,
            conductorWidth = ConductorWidth,
            connectStyle = ConnectStyle,
            expansion = Expansion,
            conductorsCount = ConductorsCount
        };
    }

    /// <summary>
    /// Records each field's current value as the state baseline and pairs it with the live getter
    /// to detect changes.
    /// </summary>
    protected override IEnumerable<PropertyState> GetPropertiesState()
    {
        return new List<PropertyState>()
        {
            new (nameof(AirGap), new StateObject<LengthValue>(airGap, () => AirGap)),
            new (nameof(ConductorWidth), new StateObject<LengthValue>(conductorWidth, () => ConductorWidth)),
            new (nameof(ConnectStyle), new StateObject<PlaneConnectStyle>(connectStyle, () => ConnectStyle)),
            new (nameof(Expansion), new StateObject<LengthValue>(expansion, () => Expansion)),
            new (nameof(ConductorsCount), new StateObject<ConductorsCountType>(conductorsCount, () => ConductorsCount)),
        };
    }
    
    /// <summary>
    /// Compares against the source's live values instead of a stored baseline; source must be a
    /// PowerPlaneConnectStyleByTypeData, or the cast throws.
    /// </summary>
    protected override IEnumerable<PropertyState> GetPropertiesState(RuleChildData source)
    {
        var typedSource = (PowerPlaneConnectStyleByTypeData)source;

        return new List<PropertyState>()
        {
            new (nameof(AirGap), new StateObject<LengthValue>(() => typedSource.AirGap, () => AirGap)),
            new (nameof(ConductorWidth), new StateObject<LengthValue>(() => typedSource.ConductorWidth, () => ConductorWidth)),
            new (nameof(ConnectStyle), new StateObject<PlaneConnectStyle>(() => typedSource.ConnectStyle, () => ConnectStyle)),
            new (nameof(Expansion), new StateObject<LengthValue>(() => typedSource.Expansion, () => Expansion)),
            new (nameof(ConductorsCount), new StateObject<ConductorsCountType>(() => typedSource.ConductorsCount, () => ConductorsCount)),
        };
    }
}
