#region ReSharper disable

// ReSharper disable UnusedMember.Global  
// ReSharper disable CheckNamespace
// ReSharper disable InconsistentNaming
// ReSharper disable RedundantUsingDirective
// ReSharper disable RedundantNameQualifier
// ReSharper disable ArrangeTypeMemberModifiers
// ReSharper disable RedundantExtendsListEntry

#endregion

#region Using Directives

using System;
using System.Linq;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Models.Rules.ValueConverters;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.Data.Dimensional;

#endregion

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    /// <summary>
    /// Presents the testpoint style rule's FabricationTestpointData to the editor as bindable
    /// properties. The six size and hole values are written through SetPropertyValues inside an
    /// editing transaction. Each of them has a cached DisplayValue built from the lowest and
    /// highest value that GetPropertyValues returns, and a commit callback or a data-change
    /// notification clears that cache so the next read rebuilds it. The CurrentData properties read
    /// and write single fields through GetPropertyValue and SetPropertyValue, and OnPropertySet
    /// stops the top and bottom side flags from both staying false. Initialize registers nineteen
    /// compatible properties, each with an equality comparer.
    /// </summary>
    [Implementation.Attributes.ExportRule(
        "FabricationTestPoint",
        "Fabrication Testpoint Style",
        RuleClassType.Options
    )]
    public class FabricationTestPoint : BaseRule<FabricationTestpointData>
    {
        #region Fields

        /// <summary>
        /// Lazily built display snapshots, one per size or hole property. Null means the matching
        /// DisplayValue getter creates a new one on its next read, and the Reset methods set them
        /// back to null.
        /// </summary>
        private DisplayValue minSizeDisplayValue;
        private DisplayValue preferredSizeDisplayValue;
        private DisplayValue maxSizeDisplayValue;
        private DisplayValue minHoleDisplayValue;
        private DisplayValue preferredHoleDisplayValue;
        private DisplayValue maxHoleDisplayValue;

        #endregion

        #region Initialization
        /// <summary>
        /// Registers one compatible property per data field, nineteen in all. Each gets a key, a
        /// label, a getter that reads the field through GetDataValue and a comparer that tests two
        /// data items for equality of that field through CompareValues; every call passes false as
        /// its last argument.
        /// </summary>
        protected override void Initialize()
        {
            
            #region RegisterCompatibleProperty

            // Length fields hand the LengthValue itself to GetDataValue. The four boolean fields
            // below go through BoolConverter.Convert for their value but still compare the raw
            // bools.
            RegisterCompatibleProperty(
                "MinSize",
                "Min. Size",
                x => GetDataValue(x, (d) => d.MinSize),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.MinSize == data2.MinSize), 
                false
            );
            
            RegisterCompatibleProperty(
                "MinHole",
                "Min. Hole Size",
                x => GetDataValue(x, (d) => d.MinHole),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.MinHole == data2.MinHole), 
                false
            );
            
            RegisterCompatibleProperty(
                "MaxSize",
                "Max. Size",
                x => GetDataValue(x, (d) => d.MaxSize),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.MaxSize == data2.MaxSize), 
                false
            );
            
            RegisterCompatibleProperty(
                "MaxHole",
                "Max. Hole Size",
                x => GetDataValue(x, (d) => d.MaxHole),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.MaxHole == data2.MaxHole), 
                false
            );
            
            RegisterCompatibleProperty(
                "PreferredSize",
                "Preferred Size",
                x => GetDataValue(x, (d) => d.PreferredSize),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.PreferredSize == data2.PreferredSize), 
                false
            );
            
            RegisterCompatibleProperty(
                "PreferredHole",
                "Preferred Hole Size",
                x => GetDataValue(x, (d) => d.PreferredHole),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.PreferredHole == data2.PreferredHole), 
                false
            );
            
            // The getter converts the bool with BoolConverter.Convert, while the comparer compares
            // the unconverted UseGrid flags, so two items match exactly when both flags are equal.
            RegisterCompatibleProperty(
                "UseGrid",
                "Use Grid",
                x => GetDataValue(x, (d) => BoolConverter.Convert(d.UseGrid)),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.UseGrid == data2.UseGrid), 
                false
            );
            
            RegisterCompatibleProperty(
                "GridOriginX",
                "Grid Origin X",
                x => GetDataValue(x, (d) => d.GridOriginX),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.GridOriginX == data2.GridOriginX), 
                false
            );
            
            RegisterCompatibleProperty(
                "GridOriginY",
                "Grid Origin Y",
                x => GetDataValue(x, (d) => d.GridOriginY),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.GridOriginY == data2.GridOriginY), 
                false
            );
            
            RegisterCompatibleProperty(
                "GridSize",
                "Grid Size",
                x => GetDataValue(x, (d) => d.GridSize),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.GridSize == data2.GridSize), 
                false
            );
            
            RegisterCompatibleProperty(
                "GridTolerance",
                "Grid Tolerance",
                x => GetDataValue(x, (d) => d.GridTolerance),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.GridTolerance == data2.GridTolerance), 
                false
            );
            
            RegisterCompatibleProperty(
                "UnderComponent",
                "Allow Under Component",
                x => GetDataValue(x, (d) => BoolConverter.Convert(d.UnderComponent)),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.UnderComponent == data2.UnderComponent), 
                false
            );
            
            RegisterCompatibleProperty(
                "MinInterSpacing",
                "Min Inter. Spacing",
                x => GetDataValue(x, (d) => d.MinInterSpacing),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.MinInterSpacing == data2.MinInterSpacing), 
                false
            );
            
            RegisterCompatibleProperty(
                "ComponentBodyClearance",
                "Component Body Clearance",
                x => GetDataValue(x, (d) => d.ComponentBodyClearance),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.ComponentBodyClearance == data2.ComponentBodyClearance), 
                false
            );
            
            RegisterCompatibleProperty(
                "BoardEdgeClearance",
                "Board Edge Clearance",
                x => GetDataValue(x, (d) => d.BoardEdgeClearance),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.BoardEdgeClearance == data2.BoardEdgeClearance), 
                false
            );
            
            RegisterCompatibleProperty(
                "DistanceToPadHole",
                "Distance to Pad Hole Centers",
                x => GetDataValue(x, (d) => d.DistanceToPadHole),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.DistanceToPadHole == data2.DistanceToPadHole), 
                false
            );
            
            RegisterCompatibleProperty(
                "DistanceToViaHole",
                "Distance to Via Hole Centers",
                x => GetDataValue(x, (d) => d.DistanceToViaHole),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.DistanceToViaHole == data2.DistanceToViaHole), 
                false
            );
            
            // UseTopSide and UseBottomSide are registered as two separate properties, so a
            // comparison can differ on one side even though OnPropertySet keeps at least one of
            // the pair true.
            RegisterCompatibleProperty(
                "UseTopSide",
                "Use Top Side",
                x => GetDataValue(x, (d) => BoolConverter.Convert(d.UseTopSide)),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.UseTopSide == data2.UseTopSide), 
                false
            );
            
            RegisterCompatibleProperty(
                "UseBottomSide",
                "Use Bottom Side",
                x => GetDataValue(x, (d) => BoolConverter.Convert(d.UseBottomSide)),
                (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.UseBottomSide == data2.UseBottomSide), 
                false
            );
            #endregion
        }

        /// <summary>
        /// Runs with the name of the property just set and keeps at least one side enabled: turning
        /// one side off while the other is already off turns the other side back on. Example: with
        /// UseTopSide true and UseBottomSide false, setting CurrentDataUseTopSide to false leaves
        /// both false, so the first branch sets CurrentDataUseBottomSide to true.
        /// </summary>
        protected override void OnPropertySet(string callerName) {   
            if (callerName == nameof(CurrentDataUseTopSide))
            {
                if (!CurrentDataUseTopSide && !CurrentDataUseBottomSide)
                {
                    CurrentDataUseBottomSide = true;
                }
            }
            // Mirror case: clearing the bottom side while the top is off switches the top side on,
            // so the flag the user just cleared stays cleared and the other one is restored.
            if (callerName == nameof(CurrentDataUseBottomSide))
            {
                if (!CurrentDataUseTopSide && !CurrentDataUseBottomSide)
                {
                    CurrentDataUseTopSide = true;
                }
            }
        }

        /// <summary>
        /// Constant override: this rule reports itself as simple whatever its data holds.
        /// </summary>
        public override bool IsSimple => true;
        #endregion

        #region Constructors

        /// <summary>
        /// Registers each of the six DisplayValue properties under its own nameof name with a
        /// getter lambda. The value is therefore read through the lazy getter at the time it is
        /// asked for, not captured here.
        /// </summary>
        public FabricationTestPoint()
        {
            RegisterDisplayProperty(nameof(MinSizeDisplayValue),             () => MinSizeDisplayValue);
            RegisterDisplayProperty(nameof(PreferredSizeDisplayValue),             () => PreferredSizeDisplayValue);
            RegisterDisplayProperty(nameof(MaxSizeDisplayValue),             () => MaxSizeDisplayValue);
            RegisterDisplayProperty(nameof(MinHoleDisplayValue),             () => MinHoleDisplayValue);
            RegisterDisplayProperty(nameof(PreferredHoleDisplayValue),             () => PreferredHoleDisplayValue);
            RegisterDisplayProperty(nameof(MaxHoleDisplayValue),             () => MaxHoleDisplayValue);
        }
        #endregion
        /// <summary>
        /// Constant override: empty values are not allowed for this rule, regardless of its data.
        /// </summary>
        public override bool AllowEmpty => false;

        #region Properties

        /// <summary>
        /// OverviewProperty and ExportProperty give the six size and hole properties order indexes
        /// 0 to 5, sizes first and then holes. They carry the group names Size and Hole and the
        /// labels Minimum, Preferred and Maximum.
        /// </summary>
        [OverviewProperty("Minimum", 0)]
        [Implementation.Attributes.ExportProperty("MinSize", "Minimum", "Size", 0, true)]        
        public LengthValue MinSize
        {
            // Reads through GetPropertyValue with a selector. The setter, by contrast, writes
            // through SetPropertyValues, the plural helper that the CurrentDataMinSize setter does
            // not use.
            get => GetPropertyValue<LengthValue>((data) => data.MinSize);
            set
            {
                // The write and the registration of the commit callback happen inside one
                // DoInTransaction call. The callback receives this as obj and clears the cached
                // MinSizeDisplayValue, whose From and To were fixed when it was built and would
                // otherwise keep showing the old range.
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValues((data) => data.MinSize, value);
                    EditingService.ExecuteOnCommit(this, (obj) =>
                    {
                        obj.ResetMinSizeDisplayValue();
                    });
                });
            }
        }
        /// <summary>
        /// True when any gathered IsMinSizeChanged flag is true; a null array falls through ?. to
        /// ?? and yields false. Example: flags false and true give true, and two false flags give
        /// false.
        /// </summary>
        public bool IsMinSizeChanged => GetPropertyValues<bool>((data) => data.IsMinSizeChanged)?.Any(x => x) ?? false;

        public string MinSizeTitle => "Minimum";

        /// <summary>
        /// Built once and cached. From and To are computed at construction and passed in as plain
        /// values, so the snapshot stays as it is until ResetMinSizeDisplayValue clears the field.
        /// </summary>
        public DisplayValue MinSizeDisplayValue => minSizeDisplayValue ??= new DisplayValue(this, MinSizeFrom, MinSizeTo, nameof(MinSizeDisplayValue));

        /// <summary>
        /// Clears the cache, raises a change for MinSizeDisplayValue so the next read builds a
        /// fresh snapshot through the getter, then calls OnDisplayValueReset. ResetDisplayValues
        /// wraps six of these calls in a batch.
        /// </summary>
        protected void ResetMinSizeDisplayValue()
        {
            minSizeDisplayValue = null;
            OnPropertyChanged(nameof(MinSizeDisplayValue));
            OnDisplayValueReset();
        }

        /// <summary>
        /// Lowest MinSize among the values GetPropertyValues returns, or null when it returns null.
        /// Example: values 0.2, 0.3 and 0.25 give From 0.2 and To 0.3, and a single value gives the
        /// same From and To.
        /// </summary>
        public LengthValue? MinSizeFrom
        {
            get
            {
                LengthValue[] values = GetPropertyValues<LengthValue>((data) => data.MinSize);
                if (values == null)
                {
                    return null;
                }
                return values.Min();
            }
        }

        /// <summary>
        /// Fetches the same array as MinSizeFrom again but reduces it with Max; both ends feed the
        /// MinSizeDisplayValue snapshot.
        /// </summary>
        public LengthValue? MinSizeTo
        {
            get
            {
                LengthValue[] values = GetPropertyValues<LengthValue>((data) => data.MinSize);
                if (values == null)
                {
                    return null;
                }
                return values.Max();
            }
        }

        /// <summary>
        /// PreferredSize follows the MinSize pattern exactly: a transaction write through
        /// SetPropertyValues and a commit-time reset of its own display cache. It also has a
        /// changed flag folded with Any, and From and To taken as Min and Max of the gathered
        /// values.
        /// </summary>
        [OverviewProperty("Preferred", 1)]
        [Implementation.Attributes.ExportProperty("PreferredSize", "Preferred", "Size", 1, true)]        
        public LengthValue PreferredSize
        {
            get => GetPropertyValue<LengthValue>((data) => data.PreferredSize);
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValues((data) => data.PreferredSize, value);
                    EditingService.ExecuteOnCommit(this, (obj) =>
                    {
                        obj.ResetPreferredSizeDisplayValue();
                    });
                });
            }
        }
        public bool IsPreferredSizeChanged => GetPropertyValues<bool>((data) => data.IsPreferredSizeChanged)?.Any(x => x) ?? false;

        public string PreferredSizeTitle => "Preferred";

        /// <summary>
        /// Snapshot of the PreferredSize spread, cleared by ResetPreferredSizeDisplayValue after a
        /// commit or a data-change notification.
        /// </summary>
        public DisplayValue PreferredSizeDisplayValue => preferredSizeDisplayValue ??= new DisplayValue(this, PreferredSizeFrom, PreferredSizeTo, nameof(PreferredSizeDisplayValue));

        protected void ResetPreferredSizeDisplayValue()
        {
            preferredSizeDisplayValue = null;
            OnPropertyChanged(nameof(PreferredSizeDisplayValue));
            OnDisplayValueReset();
        }

        public LengthValue? PreferredSizeFrom
        {
            get
            {
                LengthValue[] values = GetPropertyValues<LengthValue>((data) => data.PreferredSize);
                if (values == null)
                {
                    return null;
                }
                return values.Min();
            }
        }

        public LengthValue? PreferredSizeTo
        {
            get
            {
                LengthValue[] values = GetPropertyValues<LengthValue>((data) => data.PreferredSize);
                if (values == null)
                {
                    return null;
                }
                return values.Max();
            }
        }

        /// <summary>
        /// MaxSize repeats the same pattern. MaxSizeFrom is the smallest of the gathered maximum
        /// sizes and MaxSizeTo the largest, so the pair is a spread of stored values and not itself
        /// a size limit.
        /// </summary>
        [OverviewProperty("Maximum", 2)]
        [Implementation.Attributes.ExportProperty("MaxSize", "Maximum", "Size", 2, true)]        
        public LengthValue MaxSize
        {
            get => GetPropertyValue<LengthValue>((data) => data.MaxSize);
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValues((data) => data.MaxSize, value);
                    EditingService.ExecuteOnCommit(this, (obj) =>
                    {
                        obj.ResetMaxSizeDisplayValue();
                    });
                });
            }
        }
        public bool IsMaxSizeChanged => GetPropertyValues<bool>((data) => data.IsMaxSizeChanged)?.Any(x => x) ?? false;

        public string MaxSizeTitle => "Maximum";

        public DisplayValue MaxSizeDisplayValue => maxSizeDisplayValue ??= new DisplayValue(this, MaxSizeFrom, MaxSizeTo, nameof(MaxSizeDisplayValue));

        protected void ResetMaxSizeDisplayValue()
        {
            maxSizeDisplayValue = null;
            OnPropertyChanged(nameof(MaxSizeDisplayValue));
            OnDisplayValueReset();
        }

        public LengthValue? MaxSizeFrom
        {
            get
            {
                LengthValue[] values = GetPropertyValues<LengthValue>((data) => data.MaxSize);
                if (values == null)
                {
                    return null;
                }
                return values.Min();
            }
        }

        public LengthValue? MaxSizeTo
        {
            get
            {
                LengthValue[] values = GetPropertyValues<LengthValue>((data) => data.MaxSize);
                if (values == null)
                {
                    return null;
                }
                return values.Max();
            }
        }

        /// <summary>
        /// The hole properties repeat the size pattern against the MinHole, PreferredHole and
        /// MaxHole fields, with overview indexes 3 to 5.
        /// </summary>
        [OverviewProperty("Minimum", 3)]
        [Implementation.Attributes.ExportProperty("MinHole", "Minimum", "Hole", 3, true)]        
        public LengthValue MinHole
        {
            get => GetPropertyValue<LengthValue>((data) => data.MinHole);
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValues((data) => data.MinHole, value);
                    EditingService.ExecuteOnCommit(this, (obj) =>
                    {
                        obj.ResetMinHoleDisplayValue();
                    });
                });
            }
        }
        public bool IsMinHoleChanged => GetPropertyValues<bool>((data) => data.IsMinHoleChanged)?.Any(x => x) ?? false;

        public string MinHoleTitle => "Minimum";

        /// <summary>
        /// Example: two items with MinHole 0.3 and 0.5 give a snapshot from 0.3 to 0.5. After a
        /// commit that sets both to 0.4, ResetMinHoleDisplayValue clears it and the next read
        /// builds 0.4 to 0.4.
        /// </summary>
        public DisplayValue MinHoleDisplayValue => minHoleDisplayValue ??= new DisplayValue(this, MinHoleFrom, MinHoleTo, nameof(MinHoleDisplayValue));

        protected void ResetMinHoleDisplayValue()
        {
            minHoleDisplayValue = null;
            OnPropertyChanged(nameof(MinHoleDisplayValue));
            OnDisplayValueReset();
        }

        public LengthValue? MinHoleFrom
        {
            get
            {
                LengthValue[] values = GetPropertyValues<LengthValue>((data) => data.MinHole);
                if (values == null)
                {
                    return null;
                }
                return values.Min();
            }
        }

        public LengthValue? MinHoleTo
        {
            get
            {
                LengthValue[] values = GetPropertyValues<LengthValue>((data) => data.MinHole);
                if (values == null)
                {
                    return null;
                }
                return values.Max();
            }
        }

        [OverviewProperty("Preferred", 4)]
        [Implementation.Attributes.ExportProperty("PreferredHole", "Preferred", "Hole", 4, true)]        
        public LengthValue PreferredHole
        {
            get => GetPropertyValue<LengthValue>((data) => data.PreferredHole);
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValues((data) => data.PreferredHole, value);
                    EditingService.ExecuteOnCommit(this, (obj) =>
                    {
                        obj.ResetPreferredHoleDisplayValue();
                    });
                });
            }
        }
        public bool IsPreferredHoleChanged => GetPropertyValues<bool>((data) => data.IsPreferredHoleChanged)?.Any(x => x) ?? false;

        public string PreferredHoleTitle => "Preferred";

        /// <summary>
        /// Snapshot of the PreferredHole spread, built from PreferredHoleFrom and PreferredHoleTo
        /// at first read.
        /// </summary>
        public DisplayValue PreferredHoleDisplayValue => preferredHoleDisplayValue ??= new DisplayValue(this, PreferredHoleFrom, PreferredHoleTo, nameof(PreferredHoleDisplayValue));

        protected void ResetPreferredHoleDisplayValue()
        {
            preferredHoleDisplayValue = null;
            OnPropertyChanged(nameof(PreferredHoleDisplayValue));
            OnDisplayValueReset();
        }

        public LengthValue? PreferredHoleFrom
        {
            get
            {
                LengthValue[] values = GetPropertyValues<LengthValue>((data) => data.PreferredHole);
                if (values == null)
                {
                    return null;
                }
                return values.Min();
            }
        }

        public LengthValue? PreferredHoleTo
        {
            get
            {
                LengthValue[] values = GetPropertyValues<LengthValue>((data) => data.PreferredHole);
                if (values == null)
                {
                    return null;
                }
                return values.Max();
            }
        }

        [OverviewProperty("Maximum", 5)]
        [Implementation.Attributes.ExportProperty("MaxHole", "Maximum", "Hole", 5, true)]        
        public LengthValue MaxHole
        {
            get => GetPropertyValue<LengthValue>((data) => data.MaxHole);
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValues((data) => data.MaxHole, value);
                    EditingService.ExecuteOnCommit(this, (obj) =>
                    {
                        obj.ResetMaxHoleDisplayValue();
                    });
                });
            }
        }
        public bool IsMaxHoleChanged => GetPropertyValues<bool>((data) => data.IsMaxHoleChanged)?.Any(x => x) ?? false;

        public string MaxHoleTitle => "Maximum";

        /// <summary>
        /// Snapshot of the MaxHole spread: the smallest and largest stored maximum hole, captured
        /// when first read.
        /// </summary>
        public DisplayValue MaxHoleDisplayValue => maxHoleDisplayValue ??= new DisplayValue(this, MaxHoleFrom, MaxHoleTo, nameof(MaxHoleDisplayValue));

        protected void ResetMaxHoleDisplayValue()
        {
            maxHoleDisplayValue = null;
            OnPropertyChanged(nameof(MaxHoleDisplayValue));
            OnDisplayValueReset();
        }

        public LengthValue? MaxHoleFrom
        {
            get
            {
                LengthValue[] values = GetPropertyValues<LengthValue>((data) => data.MaxHole);
                if (values == null)
                {
                    return null;
                }
                return values.Min();
            }
        }

        public LengthValue? MaxHoleTo
        {
            get
            {
                LengthValue[] values = GetPropertyValues<LengthValue>((data) => data.MaxHole);
                if (values == null)
                {
                    return null;
                }
                return values.Max();
            }
        }
        #endregion

        #region Notification EventHandlers
        /// <summary>
        /// Runs with a DataChangingSource when the data changes. The base handler runs first, then
        /// each of the six size and hole properties raises its change and drops its display cache,
        /// and finally every CurrentData property raises a change so single-field editors re-read
        /// as well.
        /// </summary>
        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e) {
            base.NotifyPropertiesChanged(sender, e);
            
            OnPropertyChanged(nameof(MinSize));
            ResetMinSizeDisplayValue();
            OnPropertyChanged(nameof(PreferredSize));
            ResetPreferredSizeDisplayValue();
            OnPropertyChanged(nameof(MaxSize));
            ResetMaxSizeDisplayValue();
            OnPropertyChanged(nameof(MinHole));
            ResetMinHoleDisplayValue();
            OnPropertyChanged(nameof(PreferredHole));
            ResetPreferredHoleDisplayValue();
            OnPropertyChanged(nameof(MaxHole));
            ResetMaxHoleDisplayValue();
            // The CurrentData grid, side, spacing and clearance properties have no display cache,
            // so a change notification is all they get here.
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
        /// Resets all six caches between BeginDisplayValueBatchReset and EndDisplayValueBatchReset.
        /// The finally block ends the batch even when one of the resets throws, so the batch is not
        /// left open.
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
        #endregion

        #region IsChanged Property

        /// <summary>
        /// Only the six size and hole changed flags count, so a change that touches only grid,
        /// side, spacing or clearance fields leaves this false. Example: IsMaxHoleChanged true and
        /// the other five false give true.
        /// </summary>
        public override bool IsChanged => IsMinSizeChanged || IsPreferredSizeChanged || IsMaxSizeChanged || IsMinHoleChanged || IsPreferredHoleChanged || IsMaxHoleChanged;
        #endregion


        #region CurrentRule related
        /// <summary>
        /// When the current rule changes, the scope parts collection is told to refresh, which ?.
        /// skips when it is null, and the property itself raises a change either way.
        /// </summary>
        protected override void OnCurrentRuleChanged()
        {
            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
        }
        /// <summary>
        /// Reads the field with GetPropertyValue as MinSize does but writes through
        /// SetPropertyValue instead of SetPropertyValues. The write still runs inside a transaction
        /// with the same commit-time reset of MinSizeDisplayValue, so the range shown for MinSize
        /// follows this edit too.
        /// </summary>
        public LengthValue CurrentDataMinSize
        {
            get => GetPropertyValue<LengthValue>((data)=>data.MinSize);
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValue((data)=>data.MinSize, value);
                    EditingService.ExecuteOnCommit(this, (x) =>
                    {
                        x.ResetMinSizeDisplayValue();
                    });
                });
            }
        }
        /// <summary>
        /// Each of these six CurrentData length setters resets the display cache of its own field:
        /// MinHole here, then MaxSize, MaxHole, PreferredSize and PreferredHole.
        /// </summary>
        public LengthValue CurrentDataMinHole
        {
            get => GetPropertyValue<LengthValue>((data)=>data.MinHole);
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValue((data)=>data.MinHole, value);
                    EditingService.ExecuteOnCommit(this, (x) =>
                    {
                        x.ResetMinHoleDisplayValue();
                    });
                });
            }
        }
        public LengthValue CurrentDataMaxSize
        {
            get => GetPropertyValue<LengthValue>((data)=>data.MaxSize);
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValue((data)=>data.MaxSize, value);
                    EditingService.ExecuteOnCommit(this, (x) =>
                    {
                        x.ResetMaxSizeDisplayValue();
                    });
                });
            }
        }
        public LengthValue CurrentDataMaxHole
        {
            get => GetPropertyValue<LengthValue>((data)=>data.MaxHole);
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValue((data)=>data.MaxHole, value);
                    EditingService.ExecuteOnCommit(this, (x) =>
                    {
                        x.ResetMaxHoleDisplayValue();
                    });
                });
            }
        }
        public LengthValue CurrentDataPreferredSize
        {
            get => GetPropertyValue<LengthValue>((data)=>data.PreferredSize);
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValue((data)=>data.PreferredSize, value);
                    EditingService.ExecuteOnCommit(this, (x) =>
                    {
                        x.ResetPreferredSizeDisplayValue();
                    });
                });
            }
        }
        public LengthValue CurrentDataPreferredHole
        {
            get => GetPropertyValue<LengthValue>((data)=>data.PreferredHole);
            set
            {
                EditingService.DoInTransaction(() =>
                {
                    SetPropertyValue((data)=>data.PreferredHole, value);
                    EditingService.ExecuteOnCommit(this, (x) =>
                    {
                        x.ResetPreferredHoleDisplayValue();
                    });
                });
            }
        }
        /// <summary>
        /// From here on, the CurrentData properties write straight through SetPropertyValue with no
        /// transaction and no commit callback, and none of these fields has a DisplayValue to
        /// reset.
        /// </summary>
        public LengthValue CurrentDataGridOriginX
        {
            get => GetPropertyValue<LengthValue>((data)=>data.GridOriginX);
            set => SetPropertyValue((data)=>data.GridOriginX, value);
        }
        public LengthValue CurrentDataGridOriginY
        {
            get => GetPropertyValue<LengthValue>((data)=>data.GridOriginY);
            set => SetPropertyValue((data)=>data.GridOriginY, value);
        }
        public LengthValue CurrentDataGridSize
        {
            get => GetPropertyValue<LengthValue>((data)=>data.GridSize);
            set => SetPropertyValue((data)=>data.GridSize, value);
        }
        public LengthValue CurrentDataGridTolerance
        {
            get => GetPropertyValue<LengthValue>((data)=>data.GridTolerance);
            set => SetPropertyValue((data)=>data.GridTolerance, value);
        }
        public bool CurrentDataUseGrid
        {
            get => GetPropertyValue<bool>((data)=>data.UseGrid);
            set => SetPropertyValue((data)=>data.UseGrid, value);
        }
        public bool CurrentDataUnderComponent
        {
            get => GetPropertyValue<bool>((data)=>data.UnderComponent);
            set => SetPropertyValue((data)=>data.UnderComponent, value);
        }
        /// <summary>
        /// OnPropertySet compares its callerName with the nameof this property and of
        /// CurrentDataUseBottomSide. When both flags read false, it sets the other one to true;
        /// other property names pass through it untouched.
        /// </summary>
        public bool CurrentDataUseTopSide
        {
            get => GetPropertyValue<bool>((data)=>data.UseTopSide);
            set => SetPropertyValue((data)=>data.UseTopSide, value);
        }
        public bool CurrentDataUseBottomSide
        {
            get => GetPropertyValue<bool>((data)=>data.UseBottomSide);
            set => SetPropertyValue((data)=>data.UseBottomSide, value);
        }
        public LengthValue CurrentDataMinInterSpacing
        {
            get => GetPropertyValue<LengthValue>((data)=>data.MinInterSpacing);
            set => SetPropertyValue((data)=>data.MinInterSpacing, value);
        }
        public LengthValue CurrentDataComponentBodyClearance
        {
            get => GetPropertyValue<LengthValue>((data)=>data.ComponentBodyClearance);
            set => SetPropertyValue((data)=>data.ComponentBodyClearance, value);
        }
        public LengthValue CurrentDataBoardEdgeClearance
        {
            get => GetPropertyValue<LengthValue>((data)=>data.BoardEdgeClearance);
            set => SetPropertyValue((data)=>data.BoardEdgeClearance, value);
        }
        public LengthValue CurrentDataDistanceToPadHole
        {
            get => GetPropertyValue<LengthValue>((data)=>data.DistanceToPadHole);
            set => SetPropertyValue((data)=>data.DistanceToPadHole, value);
        }
        public LengthValue CurrentDataDistanceToViaHole
        {
            get => GetPropertyValue<LengthValue>((data)=>data.DistanceToViaHole);
            set => SetPropertyValue((data)=>data.DistanceToViaHole, value);
        }        
        #endregion

        /// <summary>
        /// Name, Title and RuleClassType return the same values given to the ExportRule attribute
        /// on the class, so changing one without the other makes them disagree.
        /// </summary>
        public override string Name => "FabricationTestPoint";
        public override string Title => "Fabrication Testpoint Style";
        public override RuleClassType RuleClassType => RuleClassType.Options;
    }
}
