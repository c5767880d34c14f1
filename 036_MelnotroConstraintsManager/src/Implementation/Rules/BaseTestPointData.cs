/*
 * Holds the editable settings of a test point rule: size and hole limits, grid placement, allowed
 * board sides and clearances. Each setting is a private field behind a property whose setter goes
 * through the base Set helper. The two GetPropertiesState overloads give the base class one
 * PropertyState per property, keyed by the property's name, pairing an initial value with a lambda
 * that reads the current one. The Is...Changed properties read ModelStates back under those same
 * names. Derived rule classes build their copies with the protected CopyValues, and RuleType is
 * fixed to FabricationTestpoint here unless a derived class overrides it.
 */
using System.Collections.Generic;

using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    /// <summary>
    /// Abstract, so only derived rule types such as FabricationTestpointData are created. It adds
    /// nineteen tracked settings on top of BaseRuleData, and each one appears in both
    /// GetPropertiesState overloads, in CopyValues and in its own Is...Changed property.
    /// </summary>
    public abstract class BaseTestPointData : BaseRuleData
    {
        /// <summary>
        /// Size defaults are ordered min 40, preferred 60, max 100, given to LengthValue as bare
        /// numbers.
        /// </summary>
        private LengthValue minSize = new LengthValue(40);
        /// <summary>
        /// Hole defaults are ordered in the same way: min 0, preferred 32, max 40.
        /// </summary>
        private LengthValue minHole = new LengthValue(0);
        private LengthValue maxSize = new LengthValue(100);
        private LengthValue maxHole = new LengthValue(40);
        private LengthValue preferredSize = new LengthValue(60);
        private LengthValue preferredHole = new LengthValue(32);
        /// <summary>
        /// Grid defaults are an origin of (0, 0), a step of 1 and a tolerance of 0.01. The useGrid
        /// flag starts false.
        /// </summary>
        private LengthValue gridOriginX = new LengthValue(0);
        private LengthValue gridOriginY = new LengthValue(0);
        private LengthValue gridSize = new LengthValue(1);
        private LengthValue gridTolerance = new LengthValue(0.01);
        private bool useGrid = false;
        /// <summary>
        /// Placement under components starts disabled, and both board sides start enabled.
        /// </summary>
        private bool underComponent = false;
        private bool useTopSide = true;
        private bool useBottomSide = true;
        /// <summary>
        /// The spacing and clearance distances below all default to zero.
        /// </summary>
        private LengthValue minInterSpacing = new LengthValue(0);
        private LengthValue componentBodyClearance = new LengthValue(0);
        private LengthValue boardEdgeClearance = new LengthValue(0);
        private LengthValue distanceToPadHole = new LengthValue(0);
        private LengthValue distanceToViaHole = new LengthValue(0);

        /// <summary>
        /// C# runs the field initializers above before the base constructor call, so any use of
        /// these fields during base construction already sees the defaults.
        /// </summary>
        public BaseTestPointData()
            : base()
        {
        }

        /// <summary>
        /// The source goes to BaseRuleData. GetPropertiesState(IRuleData) below casts it, so it is
        /// expected to be a BaseTestPointData.
        /// </summary>
        public BaseTestPointData(IRuleData source) : base(source)
        {
        }

        /// <summary>
        /// Used when there is no source. For each entry, the first StateObject argument is the
        /// field's value at the moment the list is built, and the second is a lambda that reads the
        /// property each time it is invoked. Each entry therefore holds a fixed starting value next
        /// to a live view of the current one.
        /// </summary>
        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            // Every name here must match the nameof used by the matching Is...Changed property,
            // because those properties index ModelStates by that string. An entry added, renamed
            // or dropped here has to be mirrored in the source overload below.
            return new List<PropertyState>
            {
                new PropertyState(nameof(MinSize), new StateObject<LengthValue>(minSize, () => MinSize)),
                new PropertyState(nameof(MinHole), new StateObject<LengthValue>(minHole, () => MinHole)),
                new PropertyState(nameof(MaxSize), new StateObject<LengthValue>(maxSize, () => MaxSize)),
                new PropertyState(nameof(MaxHole), new StateObject<LengthValue>(maxHole, () => MaxHole)),
                new PropertyState(nameof(PreferredSize), new StateObject<LengthValue>(preferredSize, () => PreferredSize)),
                new PropertyState(nameof(PreferredHole), new StateObject<LengthValue>(preferredHole, () => PreferredHole)),
                new PropertyState(nameof(UseGrid), new StateObject<bool>(useGrid, () => UseGrid)),
                new PropertyState(nameof(GridOriginX), new StateObject<LengthValue>(gridOriginX, () => GridOriginX)),
                new PropertyState(nameof(GridOriginY), new StateObject<LengthValue>(gridOriginY, () => GridOriginY)),
                new PropertyState(nameof(GridSize), new StateObject<LengthValue>(gridSize, () => GridSize)),
                new PropertyState(nameof(GridTolerance), new StateObject<LengthValue>(gridTolerance, () => GridTolerance)),
                new PropertyState(nameof(UnderComponent), new StateObject<bool>(underComponent, () => UnderComponent)),
                new PropertyState(nameof(UseTopSide), new StateObject<bool>(useTopSide, () => UseTopSide)),
                new PropertyState(nameof(UseBottomSide), new StateObject<bool>(useBottomSide, () => UseBottomSide)),
                new PropertyState(nameof(MinInterSpacing), new StateObject<LengthValue>(minInterSpacing, () => MinInterSpacing)),
                new PropertyState(nameof(ComponentBodyClearance), new StateObject<LengthValue>(componentBodyClearance, () => ComponentBodyClearance)),
                new PropertyState(nameof(BoardEdgeClearance), new StateObject<LengthValue>(boardEdgeClearance, () => BoardEdgeClearance)),
                new PropertyState(nameof(DistanceToPadHole), new StateObject<LengthValue>(distanceToPadHole, () => DistanceToPadHole)),
                new PropertyState(nameof(DistanceToViaHole), new StateObject<LengthValue>(distanceToViaHole, () => DistanceToViaHole))
            };
        }

        /// <summary>
        /// Uses the same nineteen names as the parameterless overload. The first argument is a
        /// lambda reading the source's property instead of a fixed value, so each read sees the
        /// source's value at that moment rather than a snapshot.
        /// </summary>
        protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
        {
            // A direct cast: a source of any other rule type throws InvalidCastException here. A
            // null source passes the cast, and the lambdas below then throw NullReferenceException
            // when they are invoked.
            var typedSource = (BaseTestPointData)source;
            
            return new List<PropertyState>
            {
                new PropertyState(nameof(MinSize), new StateObject<LengthValue>(() => typedSource.MinSize, () => MinSize)),
                new PropertyState(nameof(MinHole), new StateObject<LengthValue>(() => typedSource.MinHole, () => MinHole)),
                new PropertyState(nameof(MaxSize), new StateObject<LengthValue>(() => typedSource.MaxSize, () => MaxSize)),
                new PropertyState(nameof(MaxHole), new StateObject<LengthValue>(() => typedSource.MaxHole, () => MaxHole)),
                new PropertyState(nameof(PreferredSize), new StateObject<LengthValue>(() => typedSource.PreferredSize, () => PreferredSize)),
                new PropertyState(nameof(PreferredHole), new StateObject<LengthValue>(() => typedSource.PreferredHole, () => PreferredHole)),
                new PropertyState(nameof(UseGrid), new StateObject<bool>(() => typedSource.UseGrid, () => UseGrid)),
                new PropertyState(nameof(GridOriginX), new StateObject<LengthValue>(() => typedSource.GridOriginX, () => GridOriginX)),
                new PropertyState(nameof(GridOriginY), new StateObject<LengthValue>(() => typedSource.GridOriginY, () => GridOriginY)),
                new PropertyState(nameof(GridSize), new StateObject<LengthValue>(() => typedSource.GridSize, () => GridSize)),
                new PropertyState(nameof(GridTolerance), new StateObject<LengthValue>(() => typedSource.GridTolerance, () => GridTolerance)),
                new PropertyState(nameof(UnderComponent), new StateObject<bool>(() => typedSource.UnderComponent, () => UnderComponent)),
                new PropertyState(nameof(UseTopSide), new StateObject<bool>(() => typedSource.UseTopSide, () => UseTopSide)),
                new PropertyState(nameof(UseBottomSide), new StateObject<bool>(() => typedSource.UseBottomSide, () => UseBottomSide)),
                new PropertyState(nameof(MinInterSpacing), new StateObject<LengthValue>(() => typedSource.MinInterSpacing, () => MinInterSpacing)),
                new PropertyState(nameof(ComponentBodyClearance), new StateObject<LengthValue>(() => typedSource.ComponentBodyClearance, () => ComponentBodyClearance)),
                new PropertyState(nameof(BoardEdgeClearance), new StateObject<LengthValue>(() => typedSource.BoardEdgeClearance, () => BoardEdgeClearance)),
                new PropertyState(nameof(DistanceToPadHole), new StateObject<LengthValue>(() => typedSource.DistanceToPadHole, () => DistanceToPadHole)),
                new PropertyState(nameof(DistanceToViaHole), new StateObject<LengthValue>(() => typedSource.DistanceToViaHole, () => DistanceToViaHole))
            };
        }

        /// <summary>
        /// Applies to every derived type that does not override it. FabricationTestpointData
        /// overrides it with the same value.
        /// </summary>
        public override RuleType RuleType => RuleType.FabricationTestpoint;

        #region ConstraintData

        /// <summary>
        /// Every setting below follows one pattern: the getter returns the field, the setter passes
        /// the field by ref to the base Set, and an Is...Changed companion reads ModelStates under
        /// the same nameof key.
        /// </summary>
        [OverviewProperty("Min Size", 1)]
        [ComparableProperty(nameof(MinSize))]
        public LengthValue MinSize { get => minSize; set => Set(ref minSize, value); }
        /// <summary>
        /// This indexes ModelStates by name, so renaming MinSize must be matched by its entries in
        /// both GetPropertiesState overloads.
        /// </summary>
        public bool IsMinSizeChanged => ModelStates[nameof(MinSize)].IsChanged;

        [OverviewProperty("Min Hole Size", 2)]
        [ComparableProperty(nameof(MinHole))]
        public LengthValue MinHole { get => minHole; set => Set(ref minHole, value); }
        public bool IsMinHoleChanged => ModelStates[nameof(MinHole)].IsChanged;

        [OverviewProperty("Max Size", 3)]
        [ComparableProperty(nameof(MaxSize))]
        public LengthValue MaxSize { get => maxSize; set => Set(ref maxSize, value); }
        public bool IsMaxSizeChanged => ModelStates[nameof(MaxSize)].IsChanged;

        [OverviewProperty("Max Hole Size", 4)]
        [ComparableProperty(nameof(MaxHole))]
        public LengthValue MaxHole { get => maxHole; set => Set(ref maxHole, value); }
        public bool IsMaxHoleChanged => ModelStates[nameof(MaxHole)].IsChanged;

        /// <summary>
        /// Only the six size and hole settings carry OverviewProperty, each with a label and a
        /// number. The settings after them carry ComparableProperty alone.
        /// </summary>
        [OverviewProperty("Pref Size", 6)]
        [ComparableProperty(nameof(PreferredSize))]
        public LengthValue PreferredSize { get => preferredSize; set => Set(ref preferredSize, value); }
        public bool IsPreferredSizeChanged => ModelStates[nameof(PreferredSize)].IsChanged;

        [OverviewProperty("Pref Hole", 6)]
        [ComparableProperty(nameof(PreferredHole))]
        public LengthValue PreferredHole { get => preferredHole; set => Set(ref preferredHole, value); }
        public bool IsPreferredHoleChanged => ModelStates[nameof(PreferredHole)].IsChanged;

        /// <summary>
        /// Nothing in this class ties UseGrid to the grid values that follow. Those values are
        /// stored and tracked whether the flag is on or off.
        /// </summary>
        [ComparableProperty(nameof(UseGrid))]
        public bool UseGrid { get => useGrid; set => Set(ref useGrid, value); }
        public bool IsUseGridChanged => ModelStates[nameof(UseGrid)].IsChanged;

        [ComparableProperty(nameof(GridOriginX))]
        public LengthValue GridOriginX { get => gridOriginX; set => Set(ref gridOriginX, value); }
        public bool IsGridOriginXChanged => ModelStates[nameof(GridOriginX)].IsChanged;

        [ComparableProperty(nameof(GridOriginY))]
        public LengthValue GridOriginY { get => gridOriginY; set => Set(ref gridOriginY, value); }
        public bool IsGridOriginYChanged => ModelStates[nameof(GridOriginY)].IsChanged;

        [ComparableProperty(nameof(GridSize))]
        public LengthValue GridSize { get => gridSize; set => Set(ref gridSize, value); }
        public bool IsGridSizeChanged => ModelStates[nameof(GridSize)].IsChanged;

        [ComparableProperty(nameof(GridTolerance))]
        public LengthValue GridTolerance { get => gridTolerance; set => Set(ref gridTolerance, value); }
        public bool IsGridToleranceChanged => ModelStates[nameof(GridTolerance)].IsChanged;

        /// <summary>
        /// The three placement flags are separate boolean settings, and each one has its own change
        /// lookup.
        /// </summary>
        [ComparableProperty(nameof(UnderComponent))]
        public bool UnderComponent { get => underComponent; set => Set(ref underComponent, value); }
        public bool IsUnderComponentChanged => ModelStates[nameof(UnderComponent)].IsChanged;

        [ComparableProperty(nameof(UseTopSide))]
        public bool UseTopSide { get => useTopSide; set => Set(ref useTopSide, value); }
        public bool IsUseTopSideChanged => ModelStates[nameof(UseTopSide)].IsChanged;

        [ComparableProperty(nameof(UseBottomSide))]
        public bool UseBottomSide { get => useBottomSide; set => Set(ref useBottomSide, value); }
        public bool IsUseBottomSideChanged => ModelStates[nameof(UseBottomSide)].IsChanged;

        /// <summary>
        /// The five distance settings from here on are LengthValue properties built like the size
        /// settings.
        /// </summary>
        [ComparableProperty(nameof(MinInterSpacing))]
        public LengthValue MinInterSpacing { get => minInterSpacing; set => Set(ref minInterSpacing, value); }
        public bool IsMinInterSpacingChanged => ModelStates[nameof(MinInterSpacing)].IsChanged;

        [ComparableProperty(nameof(ComponentBodyClearance))]
        public LengthValue ComponentBodyClearance { get => componentBodyClearance; set => Set(ref componentBodyClearance, value); }
        public bool IsComponentBodyClearanceChanged => ModelStates[nameof(ComponentBodyClearance)].IsChanged;

        [ComparableProperty(nameof(BoardEdgeClearance))]
        public LengthValue BoardEdgeClearance { get => boardEdgeClearance; set => Set(ref boardEdgeClearance, value); }
        public bool IsBoardEdgeClearanceChanged => ModelStates[nameof(BoardEdgeClearance)].IsChanged;

        [ComparableProperty(nameof(DistanceToPadHole))]
        public LengthValue DistanceToPadHole { get => distanceToPadHole; set => Set(ref distanceToPadHole, value); }
        public bool IsDistanceToPadHoleChanged => ModelStates[nameof(DistanceToPadHole)].IsChanged;

        [ComparableProperty(nameof(DistanceToViaHole))]
        public LengthValue DistanceToViaHole { get => distanceToViaHole; set => Set(ref distanceToViaHole, value); }
        public bool IsDistanceToViaHoleChanged => ModelStates[nameof(DistanceToViaHole)].IsChanged;

        #endregion

        /// <summary>
        /// Writes this rule's current property values into the target's private fields, which C#
        /// allows because the target is of the same class. The target's setters, and so its Set
        /// calls, are bypassed for these values.
        /// </summary>
        protected void CopyValues(BaseTestPointData copyValue)
        {
            // The assignments must cover every field declared above. A setting left out here keeps
            // whatever value the target received from its own construction.
            copyValue.minSize = MinSize;
            copyValue.minHole = MinHole;
            copyValue.maxSize = MaxSize;
            copyValue.maxHole = MaxHole;
            copyValue.preferredSize = PreferredSize;
            copyValue.preferredHole = PreferredHole;
            copyValue.useGrid = UseGrid;
            copyValue.gridOriginX = GridOriginX;
            copyValue.gridOriginY = GridOriginY;
            copyValue.gridSize = GridSize;
            copyValue.gridTolerance = GridTolerance;
            copyValue.underComponent = UnderComponent;
            copyValue.useTopSide = UseTopSide;
            copyValue.useBottomSide = UseBottomSide;
            copyValue.minInterSpacing = MinInterSpacing;
            copyValue.componentBodyClearance = ComponentBodyClearance;
            copyValue.boardEdgeClearance = BoardEdgeClearance;
            copyValue.distanceToPadHole = DistanceToPadHole;
            copyValue.distanceToViaHole = DistanceToViaHole;
        }
    }
}
