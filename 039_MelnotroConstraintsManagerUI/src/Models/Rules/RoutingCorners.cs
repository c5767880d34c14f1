/*
 * Defines the layer-scoped Routing Corners rule over RoutingCornersData items, with three
 * settings: minimum set-back, maximum set-back and corner style. The overview properties read and
 * write across the rule's data items through BaseRule helpers, while the CurrentData properties
 * act on a single current item. Each setting keeps a lazily built DisplayValue: for lengths it is
 * built from the smallest and largest value across items, and for the style from the value and a
 * flag saying whether items differ. Writes and data-change notifications clear these caches and
 * raise property changes, so each one is rebuilt on its next read. Length writes run inside a
 * transaction and defer the cache reset until commit.
 */
namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using Melnotro.ConstraintsManager.Abstractions;
    using Melnotro.ConstraintsManager.Abstractions.DataModel;
    using Melnotro.ConstraintsManager.Helpers;
    using Melnotro.ConstraintsManager.Implementation.Attributes;
    using Melnotro.ConstraintsManager.Implementation.Rules;
    using Melnotro.ConstraintsManager.Infrastructure.Attributes;
    using Melnotro.ConstraintsManager.UI.Models.Presenters;
    using Melnotro.Data.Dimensional;

    [ExportRule("RoutingCorners", "Routing Corners", Models.Rules.RuleClassType.Routing, ScopeGroupType.Layers)]
    public class RoutingCorners : BaseRule<RoutingCornersData>
    {
        /// <summary>
        /// Cached display values; null means the next getter call builds a fresh one from the
        /// current data.
        /// </summary>
        DisplayValue minSetBackDisplayValue;
        DisplayValue maxSetBackDisplayValue;
        /// <summary>
        /// Static, so every instance shares one enum-to-display-text map, which is filled on its
        /// first access.
        /// </summary>
        static Dictionary<RoutingCornerType, string> availableCornerTypes;
        DisplayValue cornerTypeDisplayValue;

        protected override void Initialize()
        {
            // Registers the four comparable columns; each pairs a formatter that reads a value
            // from one data item with an equality test for two items.
            RegisterCompatibleProperty("Layers", "Layers", x => GetDataValue(x, d => FormatScopesData(d, ScopeType.Layer)), (d, d1) => CompareScopesData(d, d1, ScopeType.Layer), true);

            RegisterCompatibleProperty(nameof(MinSetBack), MinSetBackTitle,
                x => GetDataValue(x, d => d.MinSetBack), (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.MinSetBack == data2.MinSetBack));
            RegisterCompatibleProperty(nameof(MaxSetBack), MaxSetBackTitle,
                x => GetDataValue(x, d => d.MaxSetBack), (d1, d2) => CompareValues(d1, d2, (data1, data2) => data1.MaxSetBack == data2.MaxSetBack));
            // The style is shown as its display text from AvailableCornerTypes, but two items are
            // compared by their enum value.
            RegisterCompatibleProperty(nameof(CornerType), CornerTypeTitle, 
                x => GetDataValue(x, d => AvailableCornerTypes[d.CornerType]), (d, d1) => CompareValues(d, d1, (data1, data2) => data1.CornerType == data2.CornerType));
        }

        public RoutingCorners() : base()
        {
            SupportedScopeGroups.Add(ScopeGroupType.Layers);

            // Each display property is registered by name with a getter, so the base can read it
            // without knowing this type.
            RegisterDisplayProperty(nameof(MinSetBackDisplayValue), () => MinSetBackDisplayValue);
            RegisterDisplayProperty(nameof(MaxSetBackDisplayValue), () => MaxSetBackDisplayValue);
            RegisterDisplayProperty(nameof(CornerTypeDisplayValue), () => CornerTypeDisplayValue);
        }

        public override bool AllowEmpty => false;

        #region Overview properties

        #region MinSetBack overview property

        [OverviewProperty("Minimum", 0)]
        [ExportProperty(nameof(MinSetBack), "Minimum", null, 0, true)]
        public LengthValue MinSetBack
        {
            get => GetPropertyValue(data => data.MinSetBack);
            // All items are written first, then the display reset is queued to run on commit, so
            // the cached range is rebuilt from committed values.
            set => EditingService.DoInTransaction(() =>
            {
                SetPropertyValues(data => data.MinSetBack, value, nameof(MinSetBack), true);
                EditingService.ExecuteOnCommit<RoutingCorners>(this, obj => { obj.ResetMinSetBackDisplayValue(); });
            });
        }
        /// <summary>
        /// The null-conditional and the comparison with true make this false when no values are
        /// returned; it is true if any item is flagged.
        /// </summary>
        public bool IsMinSetBackChanged => GetPropertyValues(data => data.IsMinSetBackChanged)?.Any(x => x) == true;
        public string MinSetBackTitle => "Minimum";

        #endregion

        public DisplayValue MinSetBackDisplayValue
        {
            // Built on first read from the current range; for example, set-backs of 2 and 5 across
            // items give From 2 and To 5.
            get => minSetBackDisplayValue ?? (minSetBackDisplayValue = new DisplayValue(this, MinSetBackFrom, MinSetBackTo, nameof(MinSetBackDisplayValue)));
        }
        /// <summary>
        /// Clears the cache, raises the change so bindings re-read and rebuild it, then notifies
        /// the base through OnDisplayValueReset.
        /// </summary>
        protected void ResetMinSetBackDisplayValue()
        {
            minSetBackDisplayValue = null;
            OnPropertyChanged(nameof(MinSetBackDisplayValue));
            OnDisplayValueReset();
        }
        /// <summary>
        /// Null when the helper returns no collection; otherwise this is the smallest value across
        /// items.
        /// </summary>
        public LengthValue? MinSetBackFrom => GetPropertyValues(data => data.MinSetBack)?.Min();
        public LengthValue? MinSetBackTo => GetPropertyValues(data => data.MinSetBack)?.Max();

        #region MaxSetBack overview property

        [OverviewProperty("Maximum", 1)]
        [ExportProperty(nameof(MaxSetBack), "Maximum", null, 1, true)]
        public LengthValue MaxSetBack
        {
            get => GetPropertyValue(data => data.MaxSetBack);
            set => EditingService.DoInTransaction(() =>
            {
                SetPropertyValues(data => data.MaxSetBack, value, nameof(MaxSetBack), true);
                EditingService.ExecuteOnCommit<RoutingCorners>(this, obj => { obj.ResetMaxSetBackDisplayValue(); });
            });
        }
        public bool IsMaxSetBackChanged => GetPropertyValues(data => data.IsMaxSetBackChanged)?.Any(x => x) == true;
        public string MaxSetBackTitle => "Maximum";

        #endregion

        public DisplayValue MaxSetBackDisplayValue
        {
            get => maxSetBackDisplayValue ?? (maxSetBackDisplayValue = new DisplayValue(this, MaxSetBackFrom, MaxSetBackTo, nameof(MaxSetBackDisplayValue)));
        }
        protected void ResetMaxSetBackDisplayValue()
        {
            maxSetBackDisplayValue = null;
            OnPropertyChanged(nameof(MaxSetBackDisplayValue));
            OnDisplayValueReset();
        }
        /// <summary>
        /// Both bounds read the maximum set-back, so the range runs from the smallest maximum to
        /// the largest maximum across items.
        /// </summary>
        public LengthValue? MaxSetBackFrom => GetPropertyValues(data => data.MaxSetBack)?.Min();
        public LengthValue? MaxSetBackTo => GetPropertyValues(data => data.MaxSetBack)?.Max();

        #region CornerType overview property

        [OverviewProperty("Style", 2)]
        [ExportProperty(nameof(CornerType), "Style", null, 2, true)]
        public RoutingCornerType? CornerType
        {
            get => GetPropertyValue<RoutingCornerType?>(data => data.CornerType);
            // The nullable value is unwrapped before writing; unlike the length setters, this
            // write is not wrapped in a transaction and queues no display reset.
            set => SetPropertyValues(data => data.CornerType, GetValueFromNullable<RoutingCornerType>(value), nameof(CornerType), true);
        }
        public bool IsCornerTypeChanged => GetPropertyValues(data => data.IsCornerTypeChanged)?.Any(x => x) == true;
        public Dictionary<RoutingCornerType, string> AvailableCornerTypes
        {
            get
            {
                if (availableCornerTypes == null)
                {
                    availableCornerTypes = new Dictionary<RoutingCornerType, string>();
                    // Adds one entry per enum value with its display text; the Initialize
                    // formatter looks up this map.
                    foreach (var type in EnumHelper<RoutingCornerType>.GetValues())
                    {
                        var value = EnumHelper<RoutingCornerType>.GetDisplayValue(type);
                        availableCornerTypes.Add(type, value);
                    }
                }

                return availableCornerTypes;
            }
        }
        /// <summary>
        /// Styles are cast to int and compared; for example, items with styles 0, 0 and 1 are not
        /// all equal, so this is true.
        /// </summary>
        public bool IsCornerTypeRange => !AllEnumHaveSameValues(GetPropertyValues(data => data.CornerType)?.Select(x => (int)x).ToArray());
        public string CornerTypeTitle => "Style";

        #endregion

        public DisplayValue CornerTypeDisplayValue
        {
            // Built from the overview style value and the range flag rather than from a From and
            // To pair.
            get => cornerTypeDisplayValue ?? (cornerTypeDisplayValue = new DisplayValue(this, CornerType, IsCornerTypeRange, nameof(CornerTypeDisplayValue)));
        }
        protected void ResetCornerTypeDisplayValue()
        {
            cornerTypeDisplayValue = null;
            OnPropertyChanged(nameof(CornerTypeDisplayValue));
            OnDisplayValueReset();
        }

        #endregion

        #region Notifications

        protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
        {
            // Base handling runs first, then each overview value is raised and its display cache
            // cleared, and finally the current-item properties are raised.
            base.NotifyPropertiesChanged(sender, e);

            OnPropertyChanged(nameof(MinSetBack));
            ResetMinSetBackDisplayValue();
            OnPropertyChanged(nameof(MaxSetBack));
            ResetMaxSetBackDisplayValue();
            OnPropertyChanged(nameof(CornerType));
            ResetCornerTypeDisplayValue();

            OnPropertyChanged(nameof(CurrentDataCornerType));
            OnPropertyChanged(nameof(CurrentDataMinSetBack));
            OnPropertyChanged(nameof(CurrentDataMaxSetBack));
        }

        public override void ResetDisplayValues()
        {
            // The three resets are batched; the finally block ensures the batch is always closed,
            // even if a reset throws.
            BeginDisplayValueBatchReset();
            try
            {
                ResetMinSetBackDisplayValue();
                ResetMaxSetBackDisplayValue();
                ResetCornerTypeDisplayValue();
            }
            finally
            {
                EndDisplayValueBatchReset();
            }
        }

        /// <summary>
        /// The rule counts as changed when any item has any of its three settings flagged as
        /// changed.
        /// </summary>
        public override bool IsChanged => IsMinSetBackChanged || IsMaxSetBackChanged || IsCornerTypeChanged;

        protected override void OnCurrentRuleChanged()
        {
            // Refreshes the scope parts collection itself and the property, so views bound to
            // either see the new current rule.
            CurrentDataScopeParts?.NotifyCollectionChanged();
            OnPropertyChanged(nameof(CurrentDataScopeParts));
        }

        #endregion

        #region Current rule properties support

        #region CornerType current rule property

        public RoutingCornerType CurrentDataCornerType
        {
            get => GetPropertyValue(data => data.CornerType);
            set
            {
                // Writes the current item directly and resets the style display value at once,
                // with no transaction or deferral.
                SetPropertyValue(data => data.CornerType, value);
                ResetCornerTypeDisplayValue();
            }
        }

        #endregion

        #region MinSetBack current rule property

        public LengthValue CurrentDataMinSetBack
        {
            get => GetPropertyValue(data => data.MinSetBack);
            set => EditingService.DoInTransaction(() =>
            {
                // Writes only the current item, then queues the display reset for commit, in the
                // same way as the overview length setter.
                SetPropertyValue(data => data.MinSetBack, value);
                EditingService.ExecuteOnCommit<RoutingCorners>(this, x => { x.ResetMinSetBackDisplayValue(); });
            });
        }

        #endregion

        #region MaxSetBack current rule property

        public LengthValue CurrentDataMaxSetBack
        {
            get => GetPropertyValue(data => data.MaxSetBack);
            set => EditingService.DoInTransaction(() =>
            {
                SetPropertyValue(data => data.MaxSetBack, value);
                EditingService.ExecuteOnCommit<RoutingCorners>(this, x => { x.ResetMaxSetBackDisplayValue(); });
            });
        }

        #endregion

        #endregion

        #region Other properties

        /// <summary>
        /// Name is the class name, and Title matches the display name given in ExportRule.
        /// </summary>
        public override string Name => nameof(RoutingCorners);
        public override string Title => "Routing Corners";
        public override RuleClassType RuleClassType => RuleClassType.Routing;

        #endregion
    }
}
