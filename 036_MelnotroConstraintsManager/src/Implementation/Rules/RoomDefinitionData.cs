/*
 * Describes a room rule: a bounding box given by X1, Y1, X2 and Y2 (1000 to 6000 Mmils by
 * default), lock flags for the room and its components, a placement, a confinement style and a
 * list of edges. Each tracked property pairs a setter that uses Set with an Is...Changed lookup in
 * ModelStates by property name. IsBoundingBoxChanged combines the four coordinate lookups. Edges
 * sits outside that scheme: Copy does not copy it, and neither GetPropertiesState overload
 * registers it. RoomDefinitionEdge is a plain holder for one edge entry.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Implementation.Rules;

public class RoomDefinitionData : BaseRuleData
{
    private LengthValue x1 = new LengthValue(1000, LengthUnit.Mmils);
    private LengthValue x2 = new LengthValue(6000, LengthUnit.Mmils);
    private LengthValue y1 = new LengthValue(1000, LengthUnit.Mmils);
    private LengthValue y2 = new LengthValue(6000, LengthUnit.Mmils);
    
    private bool roomLocked;
    private bool componentLocked;
    /// <summary>
    /// placement and style have no initializer, so they start at their enums' default values.
    /// </summary>
    private RoomPlacementType placement;
    private ConfinementStyle style;

    /// <summary>
    /// Getter-only, so the list instance is fixed per object while its contents can change freely;
    /// nothing in this type copies or tracks them.
    /// </summary>
    public List<RoomDefinitionEdge> Edges { get; } = new();

    [OverviewProperty("Locked", 0)]
    [ComparableProperty("RoomLocked")]
    public bool RoomLocked
    {
        get => roomLocked;
        set => Set(ref roomLocked, value);
    }
    
    public bool IsRoomLockedChanged => ModelStates[nameof(RoomLocked)].IsChanged;
    
    [OverviewProperty("Component Locked", 1)]
    [ComparableProperty("ComponentLocked")]
    public bool ComponentLocked
    {
        get => componentLocked;
        set => Set(ref componentLocked, value);
    }

    public bool IsComponentLockedChanged => ModelStates[nameof(ComponentLocked)].IsChanged;


    /// <summary>
    /// The overview order numbers interleave the coordinates as X1, Y1, X2, Y2 (2 to 5), unlike the
    /// declaration order.
    /// </summary>
    [OverviewProperty("X1", 2)]
    [ComparableProperty("X1")]
    public LengthValue X1
    {
        get => x1;
        set => Set(ref x1, value);
    }

    public bool IsX1Changed => ModelStates[nameof(X1)].IsChanged;

    [OverviewProperty("X2", 4)]
    [ComparableProperty("X2")]
    public LengthValue X2
    {
        get => x2;
        set => Set(ref x2, value);
    }

    public bool IsX2Changed => ModelStates[nameof(X2)].IsChanged;

    [OverviewProperty("Y1", 3)]
    [ComparableProperty("Y1")]
    public LengthValue Y1
    {
        get => y1;
        set => Set(ref y1, value);
    }

    public bool IsY1Changed => ModelStates[nameof(Y1)].IsChanged;

    [OverviewProperty("Y2", 5)]
    [ComparableProperty("Y2")]
    public LengthValue Y2
    {
        get => y2;
        set => Set(ref y2, value);
    }

    public bool IsY2Changed => ModelStates[nameof(Y2)].IsChanged;

    [OverviewProperty("Placement", 6)]
    [ComparableProperty("Placement")]
    public RoomPlacementType Placement
    {
        get => placement;
        set => Set(ref placement, value);
    }
    
    /// <summary>
    /// True when any of the four coordinates is marked changed; for example, editing only Y2 gives
    /// true.
    /// </summary>
    public bool IsBoundingBoxChanged => IsX1Changed || IsX2Changed || IsY1Changed || IsY2Changed;

    public bool IsPlacementChanged => ModelStates[nameof(Placement)].IsChanged;

    [OverviewProperty("Style", 7)]
    [ComparableProperty("Style")]
    public ConfinementStyle Style
    {
        get => style;
        set => Set(ref style, value);
    }

    public bool IsStyleChanged => ModelStates[nameof(Style)].IsChanged;

    public override RuleType RuleType => RuleType.RoomDefinition;

    public RoomDefinitionData() { }

    public RoomDefinitionData(IRuleData source) : base(source)
    {
    }

    public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
    {
        // Component is added to the base scope types; Union drops it if it is already there.
        var requiredScopes = GetAvailableScopeTypes().Union(new[]
        {
            ScopeType.Component
        }).ToArray();
        return ScopeTypesValidation(availableScopes, requiredScopes);
    }

    public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
    {
        // Copies the eight tracked fields straight into the backing fields, skipping Set; Edges of
        // the new instance starts empty.
        var copy = new RoomDefinitionData(defaultSource)
        {
            roomLocked = RoomLocked,
            componentLocked = ComponentLocked,
            x1 = X1,
            x2 = X2,
            y1 = Y1,
            y2 = Y2,
            placement = Placement,
            style = Style,
        };
        CopyData(copy, skipScope);
        return copy;
    }

    protected override IEnumerable<PropertyState> GetPropertiesState()
    {
        // Uses the same nameof keys that the Is...Changed properties look up in ModelStates. Each
        // entry captures the field value now and reads the property on later calls.
        return new List<PropertyState>
        {
            new(nameof(RoomLocked), new StateObject<bool>(roomLocked, () => RoomLocked)),
            new(nameof(ComponentLocked), new StateObject<bool>(componentLocked, () => ComponentLocked)),
            new(nameof(X1), new StateObject<LengthValue>(x1, () => X1)),
            new(nameof(X2), new StateObject<LengthValue>(x2, () => X2)),
            new(nameof(Y1), new StateObject<LengthValue>(y1, () => Y1)),
            new(nameof(Y2), new StateObject<LengthValue>(y2, () => Y2)),
            new(nameof(Placement), new StateObject<RoomPlacementType>(placement, () => Placement)),
            new(nameof(Style), new StateObject<ConfinementStyle>(style, () => Style)),
        };
    }

    protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
    {
        // Throws InvalidCastException unless source is RoomDefinitionData; every value is read
        // from the source lazily through a lambda.
        var typedSource = (RoomDefinitionData)source;
        return new List<PropertyState>
        {
            new(nameof(RoomLocked), new StateObject<bool>(() => typedSource.RoomLocked, () => RoomLocked)),
            new(nameof(ComponentLocked), new StateObject<bool>(() => typedSource.ComponentLocked, () => ComponentLocked)),
            new(nameof(X1),
                new StateObject<LengthValue>(() => typedSource.X1, () => X1)),
            new(nameof(X2),
                new StateObject<LengthValue>(() => typedSource.X2, () => X2)),
            new(nameof(Y1),
                new StateObject<LengthValue>(() => typedSource.Y1, () => Y1)),
            new(nameof(Y2),
                new StateObject<LengthValue>(() => typedSource.Y2, () => Y2)),
            new(nameof(Placement), new StateObject<RoomPlacementType>(() => typedSource.Placement, () => Placement)),
            new(nameof(Style), new StateObject<ConfinementStyle>(() => typedSource.Style, () => Style)),
        };
    }
}

/// <summary>
/// Holds one edge as an index, integer X and Y coordinates and an angle stored as a double. All
/// four are settable after construction, and no validation is applied.
/// </summary>
public class RoomDefinitionEdge
{
    public RoomDefinitionEdge(int index, int x, int y, double angle)
    {
        Index = index;
        X = x;
        Y = y;
        Angle = angle;
    }

    public int Index { get; set; }

    public int X { get; set; }

    public int Y { get; set; }

    public double Angle { get; set; }
}
