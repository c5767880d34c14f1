/*
 * Holds connection settings for one polygon connect primitive type as a child of a rule: air gap
 * and conductor width (10 Mmils each), connect style, rotation and conductor count. The type is
 * fixed at construction and Name is derived from its display value; neither takes part in change
 * tracking. The five settings are registered in both GetPropertiesState overloads under the same
 * property names that each Is...Changed property looks up in ModelStates. Copy carries the
 * settings across to a new child bound to a different rule.
 */
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Implementation.Rules;

public class PolygonConnectStyleByTypeData : RuleChildData
{
    private LengthValue airGap = new(10, LengthUnit.Mmils);
    private LengthValue conductorWidth = new(10, LengthUnit.Mmils);
    private PlaneConnectStyle connectStyle = PlaneConnectStyle.ReliefConnect;
    private PlaneRotation rotation = PlaneRotation.NinetyDegrees;
    private ConductorsCountType conductorsCount = ConductorsCountType.Four;

    public PolygonConnectStyleByTypeData(PolygonConnectPrimitiveType type, BaseRuleData ruleData) : base(ruleData)
    {
        Type = type;
        // Name is computed once here; assigning Type later does not refresh it.
        Name = type.GetDisplayValue();
    }

    /// <summary>
    /// Type and Name therefore come from THPad, and the instance is attached to no rule.
    /// </summary>
    public PolygonConnectStyleByTypeData() : this(PolygonConnectPrimitiveType.THPad, null)
    {
    }

    /// <summary>
    /// Form used by Copy: it hands the source child to the base constructor along with the new
    /// owning rule.
    /// </summary>
    public PolygonConnectStyleByTypeData(PolygonConnectPrimitiveType type, BaseRuleData ruleData, RuleChildData source)
        : base(ruleData, source)
    {
        Type = type;
        Name = type.GetDisplayValue();
    }

    public PolygonConnectPrimitiveType Type { get; set; }

    public string Name { get; set; }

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

    public PlaneRotation Rotation
    {
        get => rotation;
        set => Set(ref rotation, value);
    }

    public bool IsRotationChanged => ModelStates[nameof(Rotation)].IsChanged;

    public ConductorsCountType ConductorsCount
    {
        get => conductorsCount;
        set => Set(ref conductorsCount, value);
    }

    public bool IsConductorsCountChanged => ModelStates[nameof(ConductorsCount)].IsChanged;

    public PolygonConnectStyleByTypeData Copy(BaseRuleData ruleData)
    {
        // Keeps Type and passes this as the source, then writes the five backing fields directly,
        // so Set runs for none of them. Name is recomputed from Type by the constructor.
        return new PolygonConnectStyleByTypeData(Type, ruleData, this)
        {
            airGap = AirGap,
            conductorWidth = ConductorWidth,
            connectStyle = ConnectStyle,
            rotation = Rotation,
            conductorsCount = ConductorsCount,
        };
    }

    protected override IEnumerable<PropertyState> GetPropertiesState()
    {
        // Snapshot form: each entry captures the current field value and a lambda that reads the
        // property on later calls.
        return new List<PropertyState>
        {
            new(nameof(AirGap), new StateObject<LengthValue>(airGap, () => AirGap)),
            new(nameof(ConductorWidth), new StateObject<LengthValue>(conductorWidth, () => ConductorWidth)),
            new(nameof(ConnectStyle), new StateObject<PlaneConnectStyle>(connectStyle, () => ConnectStyle)),
            new(nameof(Rotation), new StateObject<PlaneRotation>(rotation, () => Rotation)),
            new(nameof(ConductorsCount), new StateObject<ConductorsCountType>(conductorsCount, () => ConductorsCount)),
        };
    }

    protected override IEnumerable<PropertyState> GetPropertiesState(RuleChildData source)
    {
        // The cast fails with InvalidCastException for any other RuleChildData. Values are read
        // from the source through lambdas rather than copied.
        var typedSource = (PolygonConnectStyleByTypeData)source;
        return new List<PropertyState>
        {
            new(nameof(AirGap),
                new StateObject<LengthValue>(() => typedSource.AirGap, () => AirGap)),
            new(nameof(ConductorWidth),
                new StateObject<LengthValue>(() => typedSource.ConductorWidth, () => ConductorWidth)),
            new(nameof(ConnectStyle), new StateObject<PlaneConnectStyle>(() => typedSource.ConnectStyle, () => ConnectStyle)),
            new(nameof(Rotation), new StateObject<PlaneRotation>(() => typedSource.Rotation, () => Rotation)),
            new(nameof(ConductorsCount),
                new StateObject<ConductorsCountType>(() => typedSource.ConductorsCount, () => ConductorsCount)),
        };
    }
}
