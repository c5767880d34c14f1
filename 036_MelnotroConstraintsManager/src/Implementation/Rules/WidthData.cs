/*
 * Holds a width rule: minimum, preferred and maximum widths, a connected flag, and an optional
 * impedance profile, plus per-layer width entries grouped by layer stack. While per-layer entries
 * exist, the three width getters read from the first one; otherwise they fall back to their own
 * fields. Setting a width writes the value into every entry currently visible through
 * WidthByLayerMap. Visibility comes from GetWidthByLayerMapByLayerStack, which narrows each stack
 * to enabled transmission lines of the selected profile when UseImpedanceProfile is on. Change
 * events from per-layer entries are handled in OnTemplateRuleDataChanging, and Copy duplicates the
 * per-layer maps so that the copied entries belong to the new rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.Infrastructure.EventArgs;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public class WidthData : BaseRuleData
    {
        // XML names of the serializer (the names its reader reads).
        public const string s_xmlAttributeWidthDataConnected = "Connected";
        public const string s_xmlAttributeWidthDataImpedanceId = "ImpedanceId";
        public const string s_xmlAttributeUseImpedanceProfile = "UseImpedanceProfile";
        public const string s_xmlElementWidthByLayer = "WidthByLayer";

        /// <summary>
        /// These fallback widths, all 10 mil, are returned by the getters only while
        /// WidthByLayerMap is empty.
        /// </summary>
        private LengthValue minimum = new LengthValue(10, LengthUnit.Mil);
        private LengthValue maximum = new LengthValue(10, LengthUnit.Mil);
        private LengthValue preferred = new LengthValue(10, LengthUnit.Mil);
        private bool connected;
        private ImpedanceProfileData impedance;
        private bool useImpedanceProfile;
        /// <summary>
        /// Set for the duration of OnTemplateRuleDataChanging, so that a nested call returns at
        /// once.
        /// </summary>
        private bool isWidthUpdatingProperty;

        /// <summary>
        /// Maps each layer stack to its per-layer entries keyed by layer id. Its keys are
        /// LayerStacks, and the filtered views built from it make up WidthByLayerMap.
        /// </summary>
        public Dictionary<LayerStackData, Dictionary<uint, WidthByLayerData>> LayerStackToLayerDataMap { get; } = new Dictionary<LayerStackData, Dictionary<uint, WidthByLayerData>>();

        [OverviewProperty("Min Width", 2)]
        [ComparableProperty(nameof(Minimum))]
        public LengthValue Minimum
        {
            // When per-layer entries are present the first one wins, so the value returned may
            // differ from other layers and from the field.
            get => WidthByLayerMap.FirstOrDefault()?.Minimum ?? minimum;
            // The action passed to Set writes the value into each visible per-layer entry, and
            // entries hidden by the impedance filter keep their old value. For example, in a stack
            // with layers 1, 2 and 3 where only 1 and 3 have enabled transmission lines, only
            // layers 1 and 3 receive the new minimum.
            set =>
                Set(ref minimum, value, () => WidthByLayerMap.ForEach(x => x.Minimum = value));
        }
        /// <summary>
        /// True when the rule-level state changed or when any visible per-layer entry reports its
        /// own minimum as changed.
        /// </summary>
        public bool IsMinimumChanged => ModelStates["Minimum"].IsChanged || WidthByLayerMap.Any(x => x.IsMinimumChanged);

        [OverviewProperty("Preferred Width", 4)]
        [ComparableProperty(nameof(Preferred))]
        public LengthValue Preferred
        {
            get => WidthByLayerMap.FirstOrDefault()?.Preferred ?? preferred;
            set =>
                Set(ref preferred, value, () => WidthByLayerMap.ForEach(x => x.Preferred = value));
        }
        public bool IsPreferredChanged => ModelStates["Preferred"].IsChanged || WidthByLayerMap.Any(x => x.IsPreferredChanged);

        [OverviewProperty("Max Width", 3)]
        [ComparableProperty(nameof(Maximum))]
        public LengthValue Maximum
        {
            get => WidthByLayerMap.FirstOrDefault()?.Maximum ?? maximum;
            set =>
                Set(ref maximum, value, () => WidthByLayerMap.ForEach(x => x.Maximum = value));
        }
        public bool IsMaximumChanged => ModelStates["Maximum"].IsChanged || WidthByLayerMap.Any(x => x.IsMaximumChanged);

        [OverviewProperty("Connected", 1)]
        [ComparableProperty(nameof(Connected))]
        public bool Connected
        {
            get => connected;
            set => Set(ref connected, value);
        }
        public bool IsConnectedChanged => ModelStates["Connected"].IsChanged;

        /// <summary>
        /// Builds a new list on every read by concatenating the filtered maps of every stack.
        /// Adding to or removing from the returned list therefore does not alter
        /// LayerStackToLayerDataMap, although the entries themselves are shared.
        /// </summary>
        public List<WidthByLayerData> WidthByLayerMap
        {
            get
            {
                var result = new List<WidthByLayerData>();
                foreach (var layerStack in LayerStacks)
                {
                    var layerWidthMap = GetWidthByLayerMapByLayerStack(layerStack);
                    result.AddRange(layerWidthMap.Values);
                }
                return result;
            }
        }
        /// <summary>
        /// Returned for a null stack and shared by all instances, so callers must not add entries
        /// to it.
        /// </summary>
        private static Dictionary<uint, WidthByLayerData> emptyWidthByLayer = new Dictionary<uint, WidthByLayerData>();

        public Dictionary<uint, WidthByLayerData> GetWidthByLayerMapByLayerStack(LayerStackData layerStackData)
        {
            if (layerStackData == null)
            {
                return emptyWidthByLayer;
            }

            // The filter applies only when the flag is on and a profile is set. Otherwise the
            // stored dictionary itself is returned, live and unfiltered.
            if (UseImpedanceProfile && Impedance != null)
            {
                // Collects the layer ids of enabled transmission lines whose SubStackId equals
                // this stack's Id.
                var transmissionLines = impedance.TransmissionLines.Where(x => x.SubStackId == layerStackData.Id && x.IsEnabled).Select(x => x.LayerId).ToArray();

                // Builds a new dictionary from the matching ids. For example, lines for layer 1
                // (enabled), layer 2 (disabled) and layer 4 on another sub-stack leave only key 1.
                var result =
                LayerStackToLayerDataMap[layerStackData].Where(x => transmissionLines.Contains(x.Key)).ToDictionary(k => k.Key, v => v.Value);
                return result;
            }

            // The indexer throws KeyNotFoundException for a stack that is not a key of
            // LayerStackToLayerDataMap.
            return LayerStackToLayerDataMap[layerStackData];
        }

        /// <summary>
        /// Dirty when the base reports it or when any visible per-layer entry has changed; entries
        /// hidden by the filter are not checked.
        /// </summary>
        public override bool IsDirty => base.IsDirty || WidthByLayerMap?.Any(x => x.IsChanged) == true;

        [OverviewProperty("Impedance", 0)]
        [ComparableProperty(nameof(UseImpedanceProfile))]
        public bool UseImpedanceProfile
        {
            get => useImpedanceProfile;
            set => Set(ref useImpedanceProfile, value);
        }

        [ComparableProperty(nameof(Impedance))]
        public ImpedanceProfileData Impedance
        {
            get => impedance;
            set => Set(ref impedance, value);
        }

        public string CurrentLayerFilterName { get; set; }

        public IList<ImpedanceProfileData> Impedances { get; set; } = new List<ImpedanceProfileData>();

        public bool IsImpedanceChanged => ModelStates["Impedance"].IsChanged;

        public IEnumerable<LayerStackData> LayerStacks
        {
            get => LayerStackToLayerDataMap.Keys;
        }

        public bool IsImpedanceProfileExist
        {
            // Impedances must not be null here; with the default empty list this is false until
            // profiles are added.
            get => Impedances.Any();
        }

        public bool IsRigitFlex
        {
            // True when more than one layer stack is mapped.
            get => LayerStacks?.Count() > 1;
        }

        public override RuleType RuleType => RuleType.Width;

        public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
        {
            // Union adds NetClass and Net to the base's available scope types without duplicating
            // either one.
            var validScopeTypes = GetAvailableScopeTypes().Union(new[] { ScopeType.NetClass, ScopeType.Net }).ToArray();
            return ScopeTypesValidation(availableScopes, validScopeTypes);
        }

        public override void ResetStates()
        {
            base.ResetStates();
            // Resets every stored per-layer entry, including those the impedance filter hides, and
            // skips null values.
            foreach (var layerMap in LayerStackToLayerDataMap)
            {
                foreach (var child in layerMap.Value)
                {
                    child.Value?.ResetStates();
                }
            }
        }

        public WidthData()
        {
        }

        protected override void OnTemplateRuleDataChanging(object sender, PropertyChangingEventArgs e)
        {
            // Returns early while this handler or the base is already applying a change, or when
            // the event was cancelled.
            if (isWidthUpdatingProperty || IsUpdatingProperty || e.Cancel)
            {
                return;
            }
            // The flag is set before the try, so the finally clears it on every exit, including
            // the early returns inside.
            isWidthUpdatingProperty = true;
            try
            {
                if (string.IsNullOrEmpty(e.Change.PropertyName))
                {
                    return;
                }

                // Events from per-layer entries are handled here and are never passed to the base.
                if (sender is WidthByLayerData changedPart)
                {
                    // Ignores entries that the current filtered map does not show, such as layers
                    // without an enabled transmission line.
                    if (!WidthByLayerMap.Contains(changedPart))
                    {
                        return;
                    }

                    var propertyName = e.Change.PropertyName;
                    // Reference comparison finds the very same instance, regardless of any Equals
                    // override on WidthByLayerData.
                    var part = WidthByLayerMap.FirstOrDefault(p => (object)p == (object)changedPart);
                    // Resolves a setter for the changed property on that entry and invokes it with
                    // the new value; when the lookup returns null, nothing is applied.
                    var setWidthByLayerProperty = ExpressionExtensions.GetPropSetter(propertyName, part, e.Change.NewValue);
                    setWidthByLayerProperty?.DynamicInvoke(part, e.Change.NewValue);
                    return;
                }

                // Changes from any other sender go to the base handling.
                base.OnTemplateRuleDataChanging(sender, e);
            }
            finally
            {
                isWidthUpdatingProperty = false;
            }
        }

        public WidthData(IRuleData source)
            : base(source)
        {
        }

        public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
        {
            // The widths are read through the properties, so while per-layer entries exist, the
            // copy's fields take the first entry's values.
            var newData = new WidthData(defaultSource)
            {
                minimum = this.Minimum,
                preferred = this.Preferred,
                maximum = this.Maximum,
                connected = Connected,
                impedance = Impedance,
                useImpedanceProfile = UseImpedanceProfile
            };

            // Layer maps are taken from defaultSource, while impedance profiles are taken from
            // this instance.
            CopyValues(newData, defaultSource);

            CopyData(newData, skipScope);

            return newData;
        }

        private void CopyValues(IRuleData destination, IRuleData source)
        {
            // Both arguments are cast to WidthData, so another rule type throws
            // InvalidCastException.
            var typedCopy = (WidthData)destination;
            foreach (var widthByMap in ((WidthData)source).LayerStackToLayerDataMap)
            {
                var copyOfMap = new Dictionary<uint, WidthByLayerData>();
                // Layer stack keys are shared by reference with the source; only the per-layer
                // entries are copied.
                typedCopy.LayerStackToLayerDataMap.Add(widthByMap.Key, copyOfMap);
                // Each entry is copied with typedCopy passed in, so the copied entries are tied to
                // the new rule and not to the source.
                copyOfMap.AddRage(widthByMap.Value.Select(item => new KeyValuePair<uint, WidthByLayerData>(item.Key, item.Value.Copy(typedCopy))));
            }
            foreach (var impedances in this.Impedances)
            {
                // Profile objects are added by reference, not cloned.
                typedCopy.Impedances.Add(impedances);
            }
        }

        /// <summary>
        /// The captured values are the backing fields, while the three width getters return the
        /// first per-layer entry when one exists. With per-layer entries present, the captured
        /// value and the live value therefore come from different places.
        /// </summary>
        protected override IEnumerable<PropertyState> GetPropertiesState()
        {
            return new List<PropertyState>()
            {
                new PropertyState(nameof(Minimum), new StateObject<LengthValue>(minimum, () => Minimum)),
                new PropertyState(nameof(Preferred), new StateObject<LengthValue>(preferred, () => Preferred)),
                new PropertyState(nameof(Maximum), new StateObject<LengthValue>(maximum, () => Maximum)),
                new PropertyState(nameof(Connected), new StateObject<bool>(connected, () => Connected)),
                new PropertyState(nameof(Impedance), new StateObject<ImpedanceProfileData>(impedance, () => Impedance)),
                new PropertyState(nameof(UseImpedanceProfile), new StateObject<bool>(useImpedanceProfile, () => UseImpedanceProfile)),
            };
        }

        protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
        {
            // Throws InvalidCastException for a source that is not a WidthData. Each of the six
            // states reads both sides lazily when queried.
            var typedSource = (WidthData)source;
            return new List<PropertyState>()
            {
                new PropertyState(nameof(Minimum), new StateObject<LengthValue>(() => typedSource.Minimum, () => Minimum)),
                new PropertyState(nameof(Preferred), new StateObject<LengthValue>(() => typedSource.Preferred, () => Preferred)),
                new PropertyState(nameof(Maximum), new StateObject<LengthValue>(() => typedSource.Maximum, () => Maximum)),
                new PropertyState(nameof(Connected), new StateObject<bool>(() => typedSource.Connected, () => Connected)),
                new PropertyState(nameof(Impedance), new StateObject<ImpedanceProfileData>(() => typedSource.Impedance, () => Impedance)),
                new PropertyState(nameof(UseImpedanceProfile), new StateObject<bool>(() => typedSource.UseImpedanceProfile, () => UseImpedanceProfile)),
            };
        }
    }
}
