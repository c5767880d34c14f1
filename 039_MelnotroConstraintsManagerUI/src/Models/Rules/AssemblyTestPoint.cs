/*
 * Presents an assembly test point rule as a bindable model over AssemblyTestpointData items. Six
 * size and hole limits can be written two ways: through exported properties that call
 * SetPropertyValues, or through CurrentData properties that call SetPropertyValue. Both ways run
 * inside an EditingService transaction and register, with ExecuteOnCommit, a reset of a lazily
 * built DisplayValue. That DisplayValue shows the lowest-to-highest spread of the values read with
 * GetPropertyValues. The grid, side and clearance fields have only CurrentData accessors and no
 * display range. When the base reports a data change, NotifyPropertiesChanged re-raises every
 * property and drops all six display caches.
 */
using System.Linq;
using System.Linq.Expressions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.Data.Dimensional;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Rules.ValueConverters;
using Melnotro.ConstraintsManager.Abstractions;
using System;



namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    /// <summary>
    /// The name, title and class type given here are the same values returned by Name, Title and
    /// RuleClassType at the end of the class, so a rename has to change both places.
    /// </summary>
    [ExportRule("AssemblyTestPoint", "Assembly Testpoint Style", RuleClassType.Options)]
    public class AssemblyTestPoint : BaseRule<AssemblyTestpointData>
    {
        #region Base Overrides
        /// <summary>
        /// Registers all 19 data fields with the base. Each field gets a key, a label, a value
        /// getter and an equality comparer, so this list must hold every field that CurrentData
        /// exposes.
        /// </summary>
        protected override void Initialize()
        {
            // Each registration reads one field through GetDataValue and compares that field on
            // two data items through CompareValues. Every registration in this list passes false
            // as its last argument.
            RegisterCompatibleProperty("MinSize", "Min. Size", x => GetDataValue(x, data => data.MinSize), (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.MinSize == data2.MinSize), false);
            RegisterCompatibleProperty("MinHole", "Min. Hole Size", x => GetDataValue(x, data => data.MinHole), (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.MinHole == data2.MinHole), false);
            RegisterCompatibleProperty("MaxSize", "Max. Size", x => GetDataValue(x, data => data.MaxSize), (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.MaxSize == data2.MaxSize), false);
            RegisterCompatibleProperty("MaxHole", "Max. Hole Size", x => GetDataValue(x, data => data.MaxHole), (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.MaxHole == data2.MaxHole), false);
            RegisterCompatibleProperty("PreferredSize", "Preferred Size", x => GetDataValue(x, data => data.PreferredSize), (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.PreferredSize == data2.PreferredSize), false);
            RegisterCompatibleProperty("PreferredHole", "Preferred Hole Size", x => GetDataValue(x, data => data.PreferredHole), (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.PreferredHole == data2.PreferredHole), false);
            // Only the boolean fields pass their value through BoolConverter.Convert for the
            // getter. Their comparers still test the raw bool fields for equality.
            RegisterCompatibleProperty("UseGrid", "Use Grid", x => GetDataValue(x, data => BoolConverter.Convert(data.UseGrid)), (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.UseGrid == data2.UseGrid), false);
            RegisterCompatibleProperty("GridOriginX", "Grid Origin X", x => GetDataValue(x, data => data.GridOriginX), (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.GridOriginX == data2.GridOriginX), false);
            RegisterCompatibleProperty("GridOriginY", "Grid Origin Y", x => GetDataValue(x, data => data.GridOriginY), (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.GridOriginY == data2.GridOriginY), false);
            RegisterCompatibleProperty("GridSize", "Grid Size", x => GetDataValue(x, data => data.GridSize), (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.GridSize == data2.GridSize), false);
            RegisterCompatibleProperty("GridTolerance", "Grid Tolerance", x => GetDataValue(x, data => data.GridTolerance), (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.GridTolerance == data2.GridTolerance), false);
            RegisterCompatibleProperty("UnderComponent", "Allow Under Component", x => GetDataValue(x, data => BoolConverter.Convert(data.UnderComponent)), (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.UnderComponent == data2.UnderComponent), false);
            RegisterCompatibleProperty("MinInterSpacing", "Min Inter. Spacing", x => GetDataValue(x, data => data.MinInterSpacing), (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.MinInterSpacing == data2.MinInterSpacing), false);
            RegisterCompatibleProperty("ComponentBodyClearance", "Component Body Clearance", x => GetDataValue(x, data => data.ComponentBodyClearance), (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.ComponentBodyClearance == data2.ComponentBodyClearance), false);
            RegisterCompatibleProperty("BoardEdgeClearance", "Board Edge Clearance", x => GetDataValue(x, data => data.BoardEdgeClearance), (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.BoardEdgeClearance == data2.BoardEdgeClearance), false);
            RegisterCompatibleProperty("DistanceToPadHole", "Distance to Pad Hole Centers", x => GetDataValue(x, data => data.DistanceToPadHole), (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.DistanceToPadHole == data2.DistanceToPadHole), false);
            RegisterCompatibleProperty("DistanceToViaHole", "Distance to Via Hole Centers", x => GetDataValue(x, data => data.DistanceToViaHole), (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.DistanceToViaHole == data2.DistanceToViaHole), false);
            RegisterCompatibleProperty("UseTopSide", "Use Top Side", x => GetDataValue(x, data => BoolConverter.Convert(data.UseTopSide)), (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.UseTopSide == data2.UseTopSide), false);
            RegisterCompatibleProperty("UseBottomSide", "Use Bottom Side", x => GetDataValue(x, data => BoolConverter.Convert(data.UseBottomSide)), (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.UseBottomSide == data2.UseBottomSide), false);
        }

        /// <summary>
        /// Keeps at least one board side selected. callerName is matched against the two
        /// CurrentData side properties. If the change just applied leaves both flags false, the
        /// other side is turned back on. Example: top is true and bottom is false, then the user
        /// clears top. Both flags are now false, so bottom is set to true and the rule still uses
        /// one side.
        /// </summary>
        protected override void OnPropertySet(string callerName)
        {
            if (callerName == nameof(CurrentDataUseTopSide) && !CurrentDataUseTopSide && !CurrentDataUseBottomSide)
                CurrentDataUseBottomSide = true;
            // When the check above sets the opposite flag, it may re-enter this method with that
            // flag's name. Both flags can no longer be false at that point, so neither check fires
            // again and the pair cannot loop.
            if (callerName == nameof(CurrentDataUseBottomSide) && !CurrentDataUseTopSide && !CurrentDataUseBottomSide)
                CurrentDataUseTopSide = true;
        }
        #endregion

        public override bool IsSimple => true;

        /// <summary>
        /// Registers, by name, only the six size and hole display values, each with a getter that
        /// returns its cached DisplayValue. The grid, side and clearance fields have no
        /// DisplayValue to register.
        /// </summary>
        public AssemblyTestPoint()
        {
            RegisterDisplayProperty(nameof(MinSizeDisplayValue), () => MinSizeDisplayValue);
            RegisterDisplayProperty(nameof(PreferredSizeDisplayValue), () => PreferredSizeDisplayValue);
            RegisterDisplayProperty(nameof(MaxSizeDisplayValue), () => MaxSizeDisplayValue);
            RegisterDisplayProperty(nameof(MinHoleDisplayValue), () => MinHoleDisplayValue);
            RegisterDisplayProperty(nameof(PreferredHoleDisplayValue), () => PreferredHoleDisplayValue);
            RegisterDisplayProperty(nameof(MaxHoleDisplayValue), () => MaxHoleDisplayValue);
        }
        public override bool AllowEmpty => false;

        /// <summary>
        /// The OverviewProperty and ExportProperty order numbers run from 0 to 5 across the six
        /// limits. The export group is Size for the first three limits and Hole for the last three.
        /// </summary>
        [OverviewProperty("Minimum", 0)]
        [ExportProperty("MinSize", "Minimum", "Size", 0, true)]
        public LengthValue MinSize
        {
            get => GetPropertyValue(data => data.MinSize);
            set
            {
                // The write and the cache reset share one DoInTransaction call. The reset is not
                // run inline; it is handed to ExecuteOnCommit with this rule as the target object.
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValues(data => data.MinSize, value);
                    EditingService.ExecuteOnCommit(this, (obj) => obj.ResetMinSizeDisplayValue());
                });
            }
        }
        /// <summary>
        /// True when any data item flags MinSize as changed. If GetPropertyValues returns null, the
        /// conditional Any yields null, which is not equal to true, so the result is false.
        /// </summary>
        public bool IsMinSizeChanged { get => GetPropertyValues(data => data.IsMinSizeChanged)?.Any(x => x) == true; }

        public string MinSizeTitle => "Minimum";
        Presenters.DisplayValue minSizeDisplayValue;
        /// <summary>
        /// Built on first read from MinSizeFrom and MinSizeTo and kept in the field until
        /// ResetMinSizeDisplayValue clears it. Until a reset runs, reads return the range captured
        /// when the value was built.
        /// </summary>
        public DisplayValue MinSizeDisplayValue => minSizeDisplayValue ?? (minSizeDisplayValue = new DisplayValue(this, MinSizeFrom, MinSizeTo, nameof(MinSizeDisplayValue)));
        /// <summary>
        /// The field is cleared before the change is raised, so a binding that re-reads
        /// MinSizeDisplayValue gets a new DisplayValue with a fresh range. OnDisplayValueReset runs
        /// after every single reset, including each one made inside ResetDisplayValues.
        /// </summary>
        protected void ResetMinSizeDisplayValue()
        {
            minSizeDisplayValue = null;
            OnPropertyChanged(nameof(MinSizeDisplayValue));
            OnDisplayValueReset();
        }
        /// <summary>
        /// From and To span the MinSize values of the items returned by GetPropertyValues. For
        /// example, two items at 0.5 mm and 0.8 mm give From 0.5 mm and To 0.8 mm, and equal values
        /// give From equal to To. A null sequence makes both From and To null.
        /// </summary>
        public LengthValue? MinSizeFrom => GetPropertyValues(data => data.MinSize)?.Min(z => z);
        public LengthValue? MinSizeTo => GetPropertyValues(data => data.MinSize)?.Max(z => z);

        /// <summary>
        /// Preferred size follows the MinSize pattern: a transactional write, a reset of the
        /// display cache handed to ExecuteOnCommit, a changed flag that is true for any item, and a
        /// lowest-to-highest display range.
        /// </summary>
        [OverviewProperty("Preferred", 1)]
        [ExportProperty("PreferredSize", "Preferred", "Size", 1, true)]
        public LengthValue PreferredSize
        {
            get => GetPropertyValue(data => data.PreferredSize);
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValues(data => data.PreferredSize, value);
                    EditingService.ExecuteOnCommit(this, (obj) => obj.ResetPreferredSizeDisplayValue());
                });
            }
        }
        /// <summary>
        /// False when GetPropertyValues returns null, as with the other changed flags.
        /// </summary>
        public bool IsPreferredSizeChanged { get => GetPropertyValues(data => data.IsPreferredSizeChanged)?.Any(x => x) == true; }

        public string PreferredSizeTitle => "Preferred";
        Presenters.DisplayValue preferredSizeDisplayValue;
        public DisplayValue PreferredSizeDisplayValue => preferredSizeDisplayValue ?? (preferredSizeDisplayValue = new DisplayValue(this, PreferredSizeFrom, PreferredSizeTo, nameof(PreferredSizeDisplayValue)));
        protected void ResetPreferredSizeDisplayValue()
        {
            preferredSizeDisplayValue = null;
            OnPropertyChanged(nameof(PreferredSizeDisplayValue));
            OnDisplayValueReset();
        }
        public LengthValue? PreferredSizeFrom => GetPropertyValues(data => data.PreferredSize)?.Min(z => z);
        public LengthValue? PreferredSizeTo => GetPropertyValues(data => data.PreferredSize)?.Max(z => z);

        /// <summary>
        /// Maximum size uses the same write, reset and range pattern, with order 2 in the Size
        /// group.
        /// </summary>
        [OverviewProperty("Maximum", 2)]
        [ExportProperty("MaxSize", "Maximum", "Size", 2, true)]
        public LengthValue MaxSize
        {
            get => GetPropertyValue(data => data.MaxSize);
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValues(data => data.MaxSize, value);
                    EditingService.ExecuteOnCommit(this, (obj) => obj.ResetMaxSizeDisplayValue());
                });
            }
        }
        public bool IsMaxSizeChanged { get => GetPropertyValues(data => data.IsMaxSizeChanged)?.Any(x => x) == true; }

        public string MaxSizeTitle => "Maximum";
        Presenters.DisplayValue maxSizeDisplayValue;
        public DisplayValue MaxSizeDisplayValue => maxSizeDisplayValue ?? (maxSizeDisplayValue = new DisplayValue(this, MaxSizeFrom, MaxSizeTo, nameof(MaxSizeDisplayValue)));
        protected void ResetMaxSizeDisplayValue()
        {
            maxSizeDisplayValue = null;
            OnPropertyChanged(nameof(MaxSizeDisplayValue));
            OnDisplayValueReset();
        }
        /// <summary>
        /// For MaxSize, From is still the lowest of the maximum values and To is the highest. The
        /// pair describes the spread across items, not which limit it is.
        /// </summary>
        public LengthValue? MaxSizeFrom => GetPropertyValues(data => data.MaxSize)?.Min(z => z);
        public LengthValue? MaxSizeTo => GetPropertyValues(data => data.MaxSize)?.Max(z => z);

        /// <summary>
        /// The three hole limits repeat the size pattern with order numbers 3 to 5 and Hole as the
        /// export group.
        /// </summary>
        [OverviewProperty("Minimum", 3)]
        [ExportProperty("MinHole", "Minimum", "Hole", 3, true)]
        public LengthValue MinHole
        {
            get => GetPropertyValue(data => data.MinHole);
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValues(data => data.MinHole, value);
                    EditingService.ExecuteOnCommit(this, (obj) => obj.ResetMinHoleDisplayValue());
                });
            }
        }
        public bool IsMinHoleChanged { get => GetPropertyValues(data => data.IsMinHoleChanged)?.Any(x => x) == true; }

        public string MinHoleTitle => "Minimum";
        Presenters.DisplayValue minHoleDisplayValue;
        public DisplayValue MinHoleDisplayValue => minHoleDisplayValue ?? (minHoleDisplayValue = new DisplayValue(this, MinHoleFrom, MinHoleTo, nameof(MinHoleDisplayValue)));
        protected void ResetMinHoleDisplayValue()
        {
            minHoleDisplayValue = null;
            OnPropertyChanged(nameof(MinHoleDisplayValue));
            OnDisplayValueReset();
        }
        public LengthValue? MinHoleFrom => GetPropertyValues(data => data.MinHole)?.Min(z => z);
        public LengthValue? MinHoleTo => GetPropertyValues(data => data.MinHole)?.Max(z => z);

        [OverviewProperty("Preferred", 4)]
        [ExportProperty("PreferredHole", "Preferred", "Hole", 4, true)]
        public LengthValue PreferredHole
        {
            get => GetPropertyValue(data => data.PreferredHole);
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValues(data => data.PreferredHole, value);
                    EditingService.ExecuteOnCommit(this, (obj) => obj.ResetPreferredHoleDisplayValue());
                });
            }
        }
        /// <summary>
        /// Only this flag, together with the other five size and hole flags, feeds IsChanged below.
        /// </summary>
        public bool IsPreferredHoleChanged { get => GetPropertyValues(data => data.IsPreferredHoleChanged)?.Any(x => x) == true; }

        public string PreferredHoleTitle => "Preferred";
        Presenters.DisplayValue preferredHoleDisplayValue;
        public DisplayValue PreferredHoleDisplayValue => preferredHoleDisplayValue ?? (preferredHoleDisplayValue = new DisplayValue(this, PreferredHoleFrom, PreferredHoleTo, nameof(PreferredHoleDisplayValue)));
        protected void ResetPreferredHoleDisplayValue()
        {
            preferredHoleDisplayValue = null;
            OnPropertyChanged(nameof(PreferredHoleDisplayValue));
            OnDisplayValueReset();
        }
        public LengthValue? PreferredHoleFrom => GetPropertyValues(data => data.PreferredHole)?.Min(z => z);
        public LengthValue? PreferredHoleTo => GetPropertyValues(data => data.PreferredHole)?.Max(z => z);

        [OverviewProperty("Maximum", 5)]
        [ExportProperty("MaxHole", "Maximum", "Hole", 5, true)]
        public LengthValue MaxHole
        {
            get => GetPropertyValue(data => data.MaxHole);
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValues(data => data.MaxHole, value);
                    EditingService.ExecuteOnCommit(this, (obj) => obj.ResetMaxHoleDisplayValue());
                });
            }
        }
        public bool IsMaxHoleChanged { get => GetPropertyValues(data => data.IsMaxHoleChanged)?.Any(x => x) == true; }

        public string MaxHoleTitle => "Maximum";
        Presenters.DisplayValue maxHoleDisplayValue;
        public DisplayValue MaxHoleDisplayValue => maxHoleDisplayValue ?? (maxHoleDisplayValue = new DisplayValue(this, MaxHoleFrom, MaxHoleTo, nameof(MaxHoleDisplayValue)));
        protected void ResetMaxHoleDisplayValue()
        {
            maxHoleDisplayValue = null;
            OnPropertyChanged(nameof(MaxHoleDisplayValue));
            OnDisplayValueReset();
        }
        public LengthValue? MaxHoleFrom => GetPropertyValues(data => data.MaxHole)?.Min(z => z);
        public LengthValue? MaxHoleTo => GetPropertyValues(data => data.MaxHole)?.Max(z => z);

        /// <summary>
        /// Runs the base notification first and then re-announces the properties of this class. The
        /// base therefore finishes its own handling before the overrides here fire change events.
        /// </summary>
        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            base.NotifyPropertiesChanged(sender, e);

            // Each exported property is announced and its display cache is dropped, so the next
            // read of its DisplayValue rebuilds the range from the changed data.
            OnPropertyChanged(nameof(MinSize)); ResetMinSizeDisplayValue();
            OnPropertyChanged(nameof(PreferredSize)); ResetPreferredSizeDisplayValue();
            OnPropertyChanged(nameof(MaxSize)); ResetMaxSizeDisplayValue();
            OnPropertyChanged(nameof(MinHole)); ResetMinHoleDisplayValue();
            OnPropertyChanged(nameof(PreferredHole)); ResetPreferredHoleDisplayValue();
            OnPropertyChanged(nameof(MaxHole)); ResetMaxHoleDisplayValue();
            // All 19 CurrentData properties are announced with no cache work, matching the 19
            // fields registered in Initialize. A field added to the data needs an entry in
            // Initialize, here and in the CurrentData region.
            OnPropertyChanged(nameof(CurrentDataMinSize));
            OnPropertyChanged(nameof(CurrentDataMinHole));
            OnPropertyChanged(nameof(CurrentDataMaxSize));
            OnPropertyChanged(nameof(CurrentDataMaxHole));
            OnPropertyChanged(nameof(CurrentDataPreferredSize));
            OnPropertyChanged(nameof(CurrentDataPreferredHole));
            OnPropertyChanged(nameof(CurrentDataGridOriginX));
            OnPropertyChanged(nameof(CurrentDataGridOriginY));
            OnPropertyChanged(nameof(CurrentDataGridSize));
            OnPropertyChanged(nameof(CurrentDataGridTolerance));
            OnPropertyChanged(nameof(CurrentDataUseGrid));
            OnPropertyChanged(nameof(CurrentDataUnderComponent));
            OnPropertyChanged(nameof(CurrentDataUseTopSide));
            OnPropertyChanged(nameof(CurrentDataUseBottomSide));
            OnPropertyChanged(nameof(CurrentDataMinInterSpacing));
            OnPropertyChanged(nameof(CurrentDataComponentBodyClearance));
            OnPropertyChanged(nameof(CurrentDataBoardEdgeClearance));
            OnPropertyChanged(nameof(CurrentDataDistanceToPadHole));
            OnPropertyChanged(nameof(CurrentDataDistanceToViaHole));
        }

        /// <summary>
        /// Drops all six cached ranges between BeginDisplayValueBatchReset and
        /// EndDisplayValueBatchReset. The finally block makes EndDisplayValueBatchReset run even if
        /// a reset or one of its change handlers throws, so the batch is never left open.
        /// </summary>
        public override void ResetDisplayValues()
        {
            BeginDisplayValueBatchReset();
            try
            {
                ResetMinSizeDisplayValue();
                ResetPreferredSizeDisplayValue();
                ResetMaxSizeDisplayValue();
                ResetMinHoleDisplayValue();
                ResetPreferredHoleDisplayValue();
                ResetMaxHoleDisplayValue();
            }
            finally
            {
                EndDisplayValueBatchReset();
            }
        }

        /// <summary>
        /// Only the six size and hole flags count. Edits to the grid, side or clearance fields do
        /// not make IsChanged true.
        /// </summary>
        public override bool IsChanged => IsMinSizeChanged || IsPreferredSizeChanged || IsMaxSizeChanged || IsMinHoleChanged || IsPreferredHoleChanged || IsMaxHoleChanged;

        #region Navigation
        /// <summary>
        /// On a change of the current rule, the scope parts collection is told to notify its
        /// listeners if it is not null. The property itself is then raised again so that bindings
        /// re-read it.
        /// </summary>
        protected override void OnCurrentRuleChanged()
        {
            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
        }
        #endregion

        #region Data

        #region CurrentData
        /// <summary>
        /// The CurrentData accessors read through GetPropertyValue like the exported ones, but they
        /// write through SetPropertyValue, not SetPropertyValues. For the six size and hole fields
        /// they also reset the matching display cache through ExecuteOnCommit inside a transaction.
        /// </summary>
        public LengthValue CurrentDataMinSize
        {
            get => GetPropertyValue(data => data.MinSize);
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValue(data => data.MinSize, value);
                    EditingService.ExecuteOnCommit(this, (x) => x.ResetMinSizeDisplayValue());
                });
            }
        }
        public LengthValue CurrentDataMinHole
        {
            get => GetPropertyValue(data => data.MinHole);
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValue(data => data.MinHole, value);
                    EditingService.ExecuteOnCommit(this, (x) => x.ResetMinHoleDisplayValue());
                });
            }
        }
        public LengthValue CurrentDataMaxSize
        {
            get => GetPropertyValue(data => data.MaxSize);
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValue(data => data.MaxSize, value);
                    EditingService.ExecuteOnCommit(this, (x) => x.ResetMaxSizeDisplayValue());
                });
            }
        }
        public LengthValue CurrentDataMaxHole
        {
            get => GetPropertyValue(data => data.MaxHole);
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValue(data => data.MaxHole, value);
                    EditingService.ExecuteOnCommit(this, (x) => x.ResetMaxHoleDisplayValue());
                });
            }
        }
        public LengthValue CurrentDataPreferredSize
        {
            get => GetPropertyValue(data => data.PreferredSize);
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValue(data => data.PreferredSize, value);
                    EditingService.ExecuteOnCommit(this, (x) => x.ResetPreferredSizeDisplayValue());
                });
            }
        }
        public LengthValue CurrentDataPreferredHole
        {
            get => GetPropertyValue(data => data.PreferredHole);
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValue(data => data.PreferredHole, value);
                    EditingService.ExecuteOnCommit(this, (x) => x.ResetPreferredHoleDisplayValue());
                });
            }
        }
        /// <summary>
        /// From here on, the setters call SetPropertyValue directly, without a DoInTransaction
        /// wrapper. None of them has a DisplayValue to reset.
        /// </summary>
        public LengthValue CurrentDataGridOriginX
        {
            get => GetPropertyValue(data => data.GridOriginX);
            set => SetPropertyValue(data => data.GridOriginX, value);
        }
        public LengthValue CurrentDataGridOriginY
        {
            get => GetPropertyValue(data => data.GridOriginY);
            set => SetPropertyValue(data => data.GridOriginY, value);
        }
        public LengthValue CurrentDataGridSize
        {
            get => GetPropertyValue(data => data.GridSize);
            set => SetPropertyValue(data => data.GridSize, value);
        }
        public LengthValue CurrentDataGridTolerance
        {
            get => GetPropertyValue(data => data.GridTolerance);
            set => SetPropertyValue(data => data.GridTolerance, value);
        }
        /// <summary>
        /// The bool fields here are read and written without BoolConverter, which is used only in
        /// the Initialize getters.
        /// </summary>
        public bool CurrentDataUseGrid
        {
            get => GetPropertyValue(data => data.UseGrid);
            set => SetPropertyValue(data => data.UseGrid, value);
        }
        public bool CurrentDataUnderComponent
        {
            get => GetPropertyValue(data => data.UnderComponent);
            set => SetPropertyValue(data => data.UnderComponent, value);
        }
        /// <summary>
        /// OnPropertySet checks for this property's name and turns UseBottomSide back on if both
        /// side flags end up false.
        /// </summary>
        public bool CurrentDataUseTopSide
        {
            get => GetPropertyValue(data => data.UseTopSide);
            set => SetPropertyValue(data => data.UseTopSide, value);
        }
        /// <summary>
        /// OnPropertySet checks for this property's name as well and turns UseTopSide back on in
        /// the same case.
        /// </summary>
        public bool CurrentDataUseBottomSide
        {
            get => GetPropertyValue(data => data.UseBottomSide);
            set => SetPropertyValue(data => data.UseBottomSide, value);
        }
        public LengthValue CurrentDataMinInterSpacing
        {
            get => GetPropertyValue(data => data.MinInterSpacing);
            set => SetPropertyValue(data => data.MinInterSpacing, value);
        }
        public LengthValue CurrentDataComponentBodyClearance
        {
            get => GetPropertyValue(data => data.ComponentBodyClearance);
            set => SetPropertyValue(data => data.ComponentBodyClearance, value);
        }
        public LengthValue CurrentDataBoardEdgeClearance
        {
            get => GetPropertyValue(data => data.BoardEdgeClearance);
            set => SetPropertyValue(data => data.BoardEdgeClearance, value);
        }
        public LengthValue CurrentDataDistanceToPadHole
        {
            get => GetPropertyValue(data => data.DistanceToPadHole);
            set => SetPropertyValue(data => data.DistanceToPadHole, value);
        }
        public LengthValue CurrentDataDistanceToViaHole
        {
            get => GetPropertyValue(data => data.DistanceToViaHole);
            set => SetPropertyValue(data => data.DistanceToViaHole, value);
        }

        #endregion

        #endregion

        #region BaseRule vars
        /// <summary>
        /// These three values repeat the arguments given to ExportRule on the class.
        /// </summary>
        public override string Name => "AssemblyTestPoint";
        public override string Title => "Assembly Testpoint Style";
        public override RuleClassType RuleClassType => RuleClassType.Options;
        #endregion
    }
}
