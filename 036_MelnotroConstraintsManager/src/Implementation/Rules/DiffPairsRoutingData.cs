/*
 * Holds the settings of the differential pairs routing rule: width and gap limits, maximum
 * uncoupled length, an optional impedance profile, and per-layer entries grouped by layer stack.
 * Width and gap values are read from the first visible per-layer entry and written to every
 * visible entry; the private fields are used only when no entry is visible. With the impedance
 * profile on, a layer is visible only if the selected profile has an enabled transmission line for
 * it in that layer stack. Change tracking, copying and reset cover both the rule's own properties
 * and the per-layer entries. Per-layer change events are forwarded to the matching entry under a
 * reentrancy guard.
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

namespace Melnotro.ConstraintsManager.Implementation.Rules;

/// <summary>
/// Data representation of the Differential Pairs Routing rule.
/// </summary>
public class DiffPairsRoutingData : BaseRuleData
{
    // XML names of the serializer (the names its reader reads).
    public const string s_xmlAttributeDiffPairsRoutingDataImpedanceId = "ImpedanceId";
    public const string s_xmlAttributeUseImpedanceProfile = "UseImpedanceProfile";
    public const string s_xmlElementRoutingByLayer = "RoutingByLayer";

	/// <summary>
	/// LayerStack to LayerMap dictionary
	/// </summary>
	public Dictionary<LayerStackData, Dictionary<uint, DiffPairsRoutingByLayerData>> LayerStackToLayerDataMap { get; } = new Dictionary<LayerStackData, Dictionary<uint, DiffPairsRoutingByLayerData>>();

	/// <summary>
	/// Available impedances
	/// </summary>
	public IList<ImpedanceProfileData> Impedances { get; set; } = new List<ImpedanceProfileData>();

	#region Properties: Metric and Bool.

	/// <summary>
	/// Width and gap fields act as fallbacks: their getters return them only when no per-layer
	/// entry is visible, and their setters also write the same value to every visible entry.
	/// </summary>
	private LengthValue minimumWidth = new LengthValue(15, LengthUnit.Mil);

	private LengthValue preferredWidth = new LengthValue(15, LengthUnit.Mil);

	private LengthValue maximumWidth = new LengthValue(15, LengthUnit.Mil);

	private LengthValue minimumGap = new LengthValue(10, LengthUnit.Mil);

	private LengthValue preferredGap = new LengthValue(10, LengthUnit.Mil);

	private LengthValue maximumGap = new LengthValue(10, LengthUnit.Mil);

	/// <summary>
	/// Maximum uncoupled length has no per-layer counterpart, so this field is always its effective
	/// value.
	/// </summary>
	private LengthValue maximumUncoupledLength = new LengthValue(500, LengthUnit.Mil);

	private bool useImpedanceProfile;

	private ImpedanceProfileData impedance;

	private LayerStackData layerStack;

	/// <summary>
	/// Reentrancy flag for OnTemplateRuleDataChanging, so that a change it applies to a per-layer
	/// entry is not handled again.
	/// </summary>
	private bool isDiffPairsRoutingUpdatingProperty;

	/// <summary>
	/// Gets or sets a value indicating whether impedance profile property is on or off.
	/// </summary>
	[ComparableProperty(nameof(UseImpedanceProfile))]
	public bool UseImpedanceProfile
	{
		get => useImpedanceProfile;
		set => Set(ref useImpedanceProfile, value);
	}

	/// <summary>
	/// Gets or sets the impedance data associated with this rule.
	/// </summary>
	[ComparableProperty(nameof(Impedance))]
	public ImpedanceProfileData Impedance
	{
		get => impedance;
		set => Set(ref impedance, value);
	}

	/// <summary>
	/// Gets a value indicating whether the value of the Impedance property has changed.
	/// </summary>
	public bool IsImpedanceChanged => ModelStates[nameof(Impedance)].IsChanged;

	/// <summary>
	/// Gets or sets the layer stack.
	/// </summary>
	public LayerStackData LayerStack
	{
		// Lazily picks the first key of the layer stack map and assigns the field directly,
		// bypassing Set. While the map is empty it stays null and the lookup is retried on the
		// next read.
		get => layerStack ??= LayerStacks?.FirstOrDefault();
		set => Set(ref layerStack, value);
	}

	/// <summary>
	/// Gets the available layer stacks.
	/// </summary>
	public IEnumerable<LayerStackData> LayerStacks => LayerStackToLayerDataMap.Keys;

	/// <summary>
	/// Gets a value indicating whether Impedance Profile exist.
	/// </summary>
	public bool IsImpedanceProfileExist => Impedances.Any();

	/// <summary>
	/// True only when the map holds two or more layer stacks.
	/// </summary>
	public bool IsRigitFlex => (LayerStacks != null) && (LayerStacks?.Count() > 1);
	#endregion

	/// <inheritdoc />
	[OverviewProperty("Mix Width", customOrder: 0)]
	[ComparableProperty(nameof(MinimumWidth))]
	public LengthValue MinimumWidth
	{
		// Example: two layer stacks whose visible entries have widths 12 and 20 mil. The first
		// entry of the first stack gives 12 mil. The 15 mil field default is returned only when
		// every stack yields no visible entry.
		get => DiffPairsRoutingByLayerMap?.FirstOrDefault()?.MinimumWidth ?? minimumWidth;
		// Passes Set an action that writes the new width to each visible per-layer entry, so the
		// rule and its layers hold the same value.
		set => Set(ref minimumWidth, value, () => DiffPairsRoutingByLayerMap.ForEach(x => x.MinimumWidth = value));
	}

	/// <summary>
	/// Reports a change if the rule's own state changed or if any visible per-layer entry changed.
	/// Entries hidden by the impedance filter are not consulted.
	/// </summary>
	public bool IsMinimumWidthChanged => ModelStates[nameof(MinimumWidth)].IsChanged || DiffPairsRoutingByLayerMap.Any(x => x.IsMinimumWidthChanged);

	/// <inheritdoc />
	[OverviewProperty("Preferred Width", customOrder: 2)]
	[ComparableProperty(nameof(PreferredWidth))]
	public LengthValue PreferredWidth
	{
		// Same read-first, write-all pattern as MinimumWidth, applied to the preferred width.
		get => DiffPairsRoutingByLayerMap?.FirstOrDefault()?.PreferredWidth ?? preferredWidth;
		set => Set(ref preferredWidth, value, () => DiffPairsRoutingByLayerMap.ForEach(x => x.PreferredWidth = value));
	}

	public bool IsPreferredWidthChanged => ModelStates[nameof(PreferredWidth)].IsChanged || DiffPairsRoutingByLayerMap.Any(x => x.IsPreferredWidthChanged);

	/// <inheritdoc />
	[OverviewProperty("Max Width", customOrder: 1)]
	[ComparableProperty(nameof(MaximumWidth))]
	public LengthValue MaximumWidth
	{
		get => DiffPairsRoutingByLayerMap?.FirstOrDefault()?.MaximumWidth ?? maximumWidth;
		set => Set(ref maximumWidth, value, () => DiffPairsRoutingByLayerMap.ForEach(x => x.MaximumWidth = value));
	}

	public bool IsMaximumWidthChanged => ModelStates[nameof(MaximumWidth)].IsChanged || DiffPairsRoutingByLayerMap.Any(x => x.IsMaximumWidthChanged);

	/// <inheritdoc />
	[OverviewProperty("Min Gap", customOrder: 3)]
	[ComparableProperty(nameof(MinimumGap))]
	public LengthValue MinimumGap
	{
		get => DiffPairsRoutingByLayerMap?.FirstOrDefault()?.MinimumGap ?? minimumGap;
		set => Set(ref minimumGap, value, () => DiffPairsRoutingByLayerMap.ForEach(x => x.MinimumGap = value));
	}

	public bool IsMinimumGapChanged => ModelStates[nameof(MinimumGap)].IsChanged || DiffPairsRoutingByLayerMap.Any(x => x.IsMinimumGapChanged);

	/// <inheritdoc />
	[OverviewProperty("Preferred Gap", customOrder: 5)]
	[ComparableProperty(nameof(PreferredGap))]
	public LengthValue PreferredGap
	{
		get => DiffPairsRoutingByLayerMap?.FirstOrDefault()?.PreferredGap ?? preferredGap;
		set => Set(ref preferredGap, value, () => DiffPairsRoutingByLayerMap.ForEach(x => x.PreferredGap = value));
	}

	public bool IsPreferredGapChanged => ModelStates[nameof(PreferredGap)].IsChanged || DiffPairsRoutingByLayerMap.Any(x => x.IsPreferredGapChanged);

	/// <inheritdoc />
	[OverviewProperty("Max Gap", customOrder: 4)]
	[ComparableProperty(nameof(MaximumGap))]
	public LengthValue MaximumGap
	{
		get => DiffPairsRoutingByLayerMap?.FirstOrDefault()?.MaximumGap ?? maximumGap;
		set => Set(ref maximumGap, value, () => DiffPairsRoutingByLayerMap.ForEach(x => x.MaximumGap = value));
	}

	public bool IsMaximumGapChanged => ModelStates[nameof(MaximumGap)].IsChanged || DiffPairsRoutingByLayerMap.Any(x => x.IsMaximumGapChanged);

	/// <inheritdoc />
	[OverviewProperty("Uncoupled", customOrder: 6)]
	[ComparableProperty(nameof(MaximumUncoupledLength))]
	public LengthValue MaximumUncoupledLength
	{
		get =>maximumUncoupledLength;
		set => Set(ref maximumUncoupledLength, value);
	}

	/// <summary>
	/// Plain auto-property. It is not part of the property state lists and is not carried over by
	/// Copy.
	/// </summary>
	public string CurrentLayerFilterName { get; set; }


	/// <summary>
	/// No per-layer entries exist for this value, so only the rule's own state is checked.
	/// </summary>
	public bool IsMaximumUncoupledLengthChanged => ModelStates[nameof(MaximumUncoupledLength)].IsChanged;

	/// <summary>
	/// Gets a list of <see cref="DiffPairsRoutingByLayerData"/> for each layer from layer stack.
	/// </summary>
	public List<DiffPairsRoutingByLayerData> DiffPairsRoutingByLayerMap
	{
		get
		{
			List<DiffPairsRoutingByLayerData> result = new List<DiffPairsRoutingByLayerData>();
			// Rebuilt on every access: the visible entries of each layer stack are appended in the
			// order the dictionary enumerates its keys. The impedance filter is therefore
			// reapplied each time a getter, setter or change check uses this list.
			foreach (var layerStack in LayerStacks)
			{
				var layersToValueMap =
					GetDiffPairsRoutingByLayerMapByLayerStack(layerStack);

				result.AddRange(layersToValueMap.Values);
			}

			return result;
		}
	}

	/// <inheritdoc />
	public override RuleType RuleType => RuleType.DiffPairsRouting;

	/// <inheritdoc />
	public override bool IsDirty => base.IsDirty || DiffPairsRoutingByLayerMap?.Any(x => x.IsChanged) == true;

	/// <summary>
	/// Returned for a null layer stack. This single instance is shared by all rule instances.
	/// </summary>
	private static Dictionary<uint, DiffPairsRoutingByLayerData> emptyDiffPairsRoutingByLayer = new Dictionary<uint, DiffPairsRoutingByLayerData>();

	/// <summary>
	/// Retrieves a mapping of layer IDs to their corresponding <see cref="DiffPairsRoutingByLayerData"/> for a specified layer stack.
	/// </summary>
	/// <param name="layerStackData">
	/// The layer stack data containing information about per-layer rules.
	/// </param>
	/// <returns>
	/// A dictionary where the key is the layer ID (uint) and the value is <see cref="DiffPairsRoutingByLayerData"/>, 
	/// which includes values like minimum width and gap rules for the layer.
	/// </returns>
	public Dictionary<uint, DiffPairsRoutingByLayerData> GetDiffPairsRoutingByLayerMapByLayerStack(LayerStackData layerStackData)
	{
		// A null stack yields the shared empty map instead of failing on the dictionary indexer.
		if (layerStackData == null)
			return emptyDiffPairsRoutingByLayer;

		// Filtering applies only when the profile is switched on and a profile is selected;
		// otherwise every layer of the stack is visible.
		if (UseImpedanceProfile && Impedance != null)
		{
			// Collects the layer ids of enabled transmission lines that belong to this layer
			// stack, matched through SubStackId.
			var transmissionLines =
			Impedance.TransmissionLines
				.Where(x => x.SubStackId == layerStackData.Id && x.IsEnabled)
				.Select(x => x.LayerId)
				.ToArray();

			// Example: stack layers {1, 2, 3} with enabled lines on layers 1 and 3 gives a new
			// dictionary {1, 3}. Because it is a new dictionary, adding to it does not change the
			// stored map. The indexer throws if the stack is not a key.
			return LayerStackToLayerDataMap[layerStackData].Where(x => transmissionLines.Contains(x.Key)).ToDictionary(k => k.Key, v => v.Value);
		}

		// Returns the stored dictionary itself, so changes to it reach LayerStackToLayerDataMap.
		return LayerStackToLayerDataMap[layerStackData];
	}


	#region Constructors

	/// <summary>
	/// Initializes a new instance of the <see cref="DiffPairsRoutingData"/> class.
	/// </summary>
	public DiffPairsRoutingData()
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="DiffPairsRoutingData"/> class.
	/// </summary>
	/// <param name="source">Data of rule that this one is based on.</param>
	public DiffPairsRoutingData(IRuleData source)
	: base(source)
	{
	}

	#endregion

	#region IRuleData

	/// <inheritdoc />
	public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
	{
		// The initializer takes values through the public getters, so the copy's fields get the
		// effective values, which may come from a per-layer entry.
		var result = new DiffPairsRoutingData(defaultSource)
		{
			minimumWidth = MinimumWidth,
			preferredWidth = PreferredWidth,
			maximumWidth = MaximumWidth,
			minimumGap = MinimumGap,
			preferredGap = PreferredGap,
			maximumGap = MaximumGap,
			maximumUncoupledLength = MaximumUncoupledLength,
			impedance = Impedance,
			useImpedanceProfile = UseImpedanceProfile,
		};

		// The per-layer maps come from defaultSource, while the impedance list and the selected
		// profile come from this instance.
		CopyValues(result, defaultSource);
		CopyData(result, skipScope);

		return result;
	}

	/// <summary>
	/// Copy values from source data
	/// </summary>
	/// <param name="destination"></param>
	/// <param name="source"></param>
	private void CopyValues(IRuleData destination, IRuleData source)
	{
		// Both arguments must be DiffPairsRoutingData; any other type throws on the cast.
		DiffPairsRoutingData diffPairData = (DiffPairsRoutingData)destination;
		DiffPairsRoutingData sourceData = (DiffPairsRoutingData)source;

		foreach (var routingByLayerData in sourceData.LayerStackToLayerDataMap)
		{
			Dictionary<uint, DiffPairsRoutingByLayerData> layersToValueMap =
				new Dictionary<uint, DiffPairsRoutingByLayerData>();

			// Keys are taken from the source dictionary, so they are distinct. Each entry is
			// copied with the new rule passed to its Copy.
			diffPairData.LayerStackToLayerDataMap.Add(routingByLayerData.Key, layersToValueMap);
			layersToValueMap.AddRage(routingByLayerData.Value.Select(item =>
				new KeyValuePair<uint, DiffPairsRoutingByLayerData>(item.Key, item.Value.Copy(diffPairData))));
		}

		// Adds the same items held in this instance's list; the items are not copied.
		foreach (var item in Impedances)
			diffPairData.Impedances.Add(item);

		// Assigned through the property, so it goes through Set, unlike the field assignment in
		// Copy's initializer.
		diffPairData.Impedance= Impedance;
	}

	/// <inheritdoc />
	protected override IEnumerable<PropertyState> GetPropertiesState()
	{
		// Each state pairs the backing field's value at the time of the call with a delegate that
		// reads the current effective value. The names match the keys used in the ModelStates
		// lookups above.
		return new List<PropertyState>
		{
			new PropertyState(nameof(MinimumWidth), new StateObject<LengthValue>(this.minimumWidth, () => MinimumWidth)),
			new PropertyState(nameof(PreferredWidth), new StateObject<LengthValue>(this.preferredWidth, () => PreferredWidth)),
			new PropertyState(nameof(MaximumWidth), new StateObject<LengthValue>(this.maximumWidth, () => MaximumWidth)),
			new PropertyState(nameof(MinimumGap), new StateObject<LengthValue>(this.minimumGap, () => MinimumGap)),
			new PropertyState(nameof(PreferredGap), new StateObject<LengthValue>(this.preferredGap, () => PreferredGap)),
			new PropertyState(nameof(MaximumGap), new StateObject<LengthValue>(this.maximumGap, () => MaximumGap)),
			new PropertyState(nameof(MaximumUncoupledLength), new StateObject<LengthValue>(this.maximumUncoupledLength, () => MaximumUncoupledLength)),
			new PropertyState(nameof(Impedance), new StateObject<ImpedanceProfileData>(this.impedance, () => Impedance)),
			new PropertyState(nameof(UseImpedanceProfile), new StateObject<bool>(this.useImpedanceProfile, () => UseImpedanceProfile))
		};
	}

	/// <inheritdoc />
	protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
	{
		// Here both sides are delegates, so the source's values are read when compared, not when
		// this list is built. The source must be a DiffPairsRoutingData.
		var typedSource = (DiffPairsRoutingData)source;

		return new List<PropertyState>
		{
			new PropertyState(nameof(MinimumWidth), new StateObject<LengthValue>(() => typedSource.MinimumWidth, () => MinimumWidth)),
			new PropertyState(nameof(PreferredWidth), new StateObject<LengthValue>(() => typedSource.PreferredWidth, () => PreferredWidth)),
			new PropertyState(nameof(MaximumWidth), new StateObject<LengthValue>(() => typedSource.MaximumWidth, () => MaximumWidth)),
			new PropertyState(nameof(MinimumGap), new StateObject<LengthValue>(() => typedSource.MinimumGap, () => MinimumGap)),
			new PropertyState(nameof(PreferredGap), new StateObject<LengthValue>(() => typedSource.PreferredGap, () => PreferredGap)),
			new PropertyState(nameof(MaximumGap), new StateObject<LengthValue>(() => typedSource.MaximumGap, () => MaximumGap)),
			new PropertyState(nameof(MaximumUncoupledLength), new StateObject<LengthValue>(() => typedSource.MaximumUncoupledLength, () => MaximumUncoupledLength)),
			new PropertyState(nameof(Impedance), new StateObject<ImpedanceProfileData>(() => typedSource.Impedance, () => Impedance)),
			new PropertyState(nameof(UseImpedanceProfile), new StateObject<bool>(() => typedSource.UseImpedanceProfile, () => UseImpedanceProfile))
		};
	}

	public override void ResetStates()
	{
		base.ResetStates();

		// Walks the stored maps directly, so entries hidden by the impedance filter are reset as
		// well. Null entries are skipped.
		foreach (var layerStack in LayerStackToLayerDataMap)
		{
			foreach (var diffPairsRoutingByLayerData in layerStack.Value)
			{
				diffPairsRoutingByLayerData.Value?.ResetStates();
			}
		}
	}

	protected override void OnTemplateRuleDataChanging(object sender, PropertyChangingEventArgs e)
	{
		// Skips events raised while this handler or the base class is already applying a property,
		// and events that have been cancelled.
		if (isDiffPairsRoutingUpdatingProperty || IsUpdatingProperty || e.Cancel)
			return;

		// Set before the try so that the finally clears it on every exit, including the early
		// returns.
		isDiffPairsRoutingUpdatingProperty = true;

		try
		{
			if (string.IsNullOrEmpty(e.Change.PropertyName))
				return;

			if (sender is DiffPairsRoutingByLayerData diffPairsRouting)
			{
				// Only entries that are currently visible are handled. Events from hidden entries
				// end here and are not passed to the base handler.
				if (!DiffPairsRoutingByLayerMap.Contains(diffPairsRouting))
					return;

				var propName = e.Change.PropertyName;
				var mapData = DiffPairsRoutingByLayerMap.FirstOrDefault(p => p == diffPairsRouting);
				// Builds a setter for the named property of the entry; if none can be built, the
				// event is ignored.
				var propSetter = ExpressionExtensions.GetPropSetter(propName, mapData, e.Change.NewValue);
				if (propSetter is null)
					return;

				// Applies the new value to the entry that raised the event, then returns without
				// calling the base handler.
				propSetter.DynamicInvoke(mapData, e.Change.NewValue);

				return;
			}

			// Events from any other sender go to the base class handling.
			base.OnTemplateRuleDataChanging(sender, e);
		}
		finally
		{
			isDiffPairsRoutingUpdatingProperty = false;
		}
	}

	public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
	{
		// Adds Net and DifferentialPair to the scope types the base class reports; Union removes
		// duplicates before validation.
		var allAvailableScopes = GetAvailableScopeTypes().Union(new[] { ScopeType.Net, ScopeType.DifferentialPair }).ToArray();
		return ScopeTypesValidation(availableScopes, allAvailableScopes);
	}

	#endregion
}
