/*
 * Holds the per-layer width and gap limits of a differential-pair routing rule, together with the
 * layer's identity fields. The six limits go through Set under their property names, and each
 * Is...Changed property reads ModelStates under the same name. The two GetPropertiesState
 * overloads give those six names their baselines: either this object's own field values or live
 * reads from a source object. Copy produces a sibling for another parent rule, passing this object
 * as the source and carrying over every value, including the layer identity.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
	public class DiffPairsRoutingByLayerData : RuleChildData
	{
	    // XML names of the serializer (the names its reader reads).
	    public const string s_xmlAttributeDiffPairsRoutingByLayerLayerStackId = "LayerStackId";
	    public const string s_xmlAttributeDiffPairsRoutingByLayerLayerStackName = "LayerStackName";
	    public const string s_xmlAttributeDiffPairsRoutingByLayerLayerId = "LayerId";
	    public const string s_xmlAttributeDiffPairsRoutingByLayerLayerName = "LayerName";
	    public const string s_xmlAttributeDiffPairsRoutingByLayerLayerColor = "LayerColor";
	    public const string s_xmlAttributeDiffPairsRoutingByLayerMinimumWidth = "MinimumWidth";
	    public const string s_xmlAttributeDiffPairsRoutingByLayerPreferredWidth = "PreferredWidth";
	    public const string s_xmlAttributeDiffPairsRoutingByLayerMaximumWidth = "MaximumWidth";
	    public const string s_xmlAttributeDiffPairsRoutingByLayerMinimumGap = "MinimumGap";
	    public const string s_xmlAttributeDiffPairsRoutingByLayerPreferredGap = "PreferredGap";
	    public const string s_xmlAttributeDiffPairsRoutingByLayerMaximumGap = "MaximumGap";

		#region private fields
		/// <summary>
		/// Width limits all start at 15 mils, so a new layer entry has min = preferred = max until
		/// edited.
		/// </summary>
		private LengthValue minimumWidth = new LengthValue(15, LengthUnit.Mills);
		private LengthValue preferredWidth = new LengthValue(15, LengthUnit.Mills);
		private LengthValue maximumWidth = new LengthValue(15, LengthUnit.Mills);

		/// <summary>
		/// Gap limits all start at 10 mils in the same way.
		/// </summary>
		private LengthValue minimumGap = new LengthValue(10, LengthUnit.Mills);
		private LengthValue preferredGap = new LengthValue(10, LengthUnit.Mills);
		private LengthValue maximumGap = new LengthValue(10, LengthUnit.Mills);
		#endregion
		public DiffPairsRoutingByLayerData(DiffPairsRoutingData rule) : base(rule) { }
		/// <summary>
		/// Builds an entry with no parent rule; null is passed to the base constructor.
		/// </summary>
		public DiffPairsRoutingByLayerData() : this(null) { }

		public DiffPairsRoutingByLayerData(DiffPairsRoutingData rule, RuleChildData source) : base(rule, source) { }

		/// <summary>
		/// Order and the layer identity properties below are plain auto-properties: they do not go
		/// through Set and have no change state in ModelStates.
		/// </summary>
		public int Order { get; set; }

		public uint LayerId { get; set; }

		public string LayerName { get; set; }

		public uint LayerColor { get; set; }

		public LayerTypeEnum LayerType { get; set; }

		public LayerStackData LayerStackData { get; set; }

		#region side Impedance
		public LengthValue MinimumWidth
		{
			get => this.minimumWidth;
			set => this.Set(ref this.minimumWidth, value, nameof(this.MinimumWidth));
		}

		/// <summary>
		/// ModelStates is looked up by indexer with the same nameof key used by Set above and by
		/// GetPropertiesState.
		/// </summary>
		public bool IsMinimumWidthChanged => this.ModelStates[nameof(this.MinimumWidth)].IsChanged;

		public LengthValue PreferredWidth
		{
			get => this.preferredWidth;
			set => this.Set(ref this.preferredWidth, value, nameof(this.PreferredWidth));
		}

		public bool IsPreferredWidthChanged => this.ModelStates[nameof(this.PreferredWidth)].IsChanged;

		public LengthValue MaximumWidth
		{
			get => this.maximumWidth;
			set => this.Set(ref this.maximumWidth, value, nameof(this.MaximumWidth));
		}

		public bool IsMaximumWidthChanged => this.ModelStates[nameof(this.MaximumWidth)].IsChanged;

		public LengthValue MinimumGap
		{
			get => this.minimumGap;
			set => this.Set(ref this.minimumGap, value, nameof(this.MinimumGap));
		}

		public bool IsMinimumGapChanged => this.ModelStates[nameof(this.MinimumGap)].IsChanged;

		public LengthValue PreferredGap
		{
			get => this.preferredGap;
			set => this.Set(ref this.preferredGap, value, nameof(this.PreferredGap));
		}

		public bool IsPreferredGapChanged => this.ModelStates[nameof(this.PreferredGap)].IsChanged;

		public LengthValue MaximumGap
		{
			get => this.maximumGap;
			set => this.Set(ref this.maximumGap, value, nameof(this.MaximumGap));
		}

		public bool IsMaximumGapChanged => this.ModelStates[nameof(this.MaximumGap)].IsChanged;

		#endregion

		#region copy

		/// <summary>
		/// Builds the new entry with this object as its source and then writes the private fields
		/// directly, so the copied values are assigned without going through Set.
		/// </summary>
		public DiffPairsRoutingByLayerData Copy(DiffPairsRoutingData rule)
		{
			return new DiffPairsRoutingByLayerData(rule, this)
			{
				Order = this.Order,
				LayerId = this.LayerId,
				LayerName = this.LayerName,
				LayerColor = this.LayerColor,
				LayerType = this.LayerType,

				minimumWidth = this.MinimumWidth,
				preferredWidth = this.PreferredWidth,
				maximumWidth = this.MaximumWidth,
				minimumGap = this.MinimumGap,
				preferredGap = this.PreferredGap,
				maximumGap = this.MaximumGap,
				LayerStackData = this.LayerStackData,
			};
		}

		#endregion

		#region properties state

		/// <summary>
		/// Each baseline is the field value at the moment this runs. A later value that differs
		/// from it is what the StateObject can report as a change, compared with the current value
		/// it reads through the property getter.
		/// </summary>
		protected override IEnumerable<PropertyState> GetPropertiesState()
		{
			return new List<PropertyState>
				   {
						new PropertyState(nameof(this.MinimumWidth), new StateObject<LengthValue>(this.minimumWidth, () => this.MinimumWidth)),
						new PropertyState(nameof(this.PreferredWidth), new StateObject<LengthValue>(this.preferredWidth, () => this.PreferredWidth)),
						new PropertyState(nameof(this.MaximumWidth), new StateObject<LengthValue>(this.maximumWidth, () => this.MaximumWidth)),
						new PropertyState(nameof(this.MinimumGap), new StateObject<LengthValue>(this.minimumGap, () => this.MinimumGap)),
						new PropertyState(nameof(this.PreferredGap), new StateObject<LengthValue>(this.preferredGap, () => this.PreferredGap)),
						new PropertyState(nameof(this.MaximumGap), new StateObject<LengthValue>(this.maximumGap, () => this.MaximumGap)),

			};
		}

		/// <summary>
		/// The cast assumes the source is the same type, so any other RuleChildData throws
		/// InvalidCastException here. Here the baselines are lambdas that read the source's
		/// properties each time, so if the source is later edited the comparison follows it rather
		/// than a fixed snapshot.
		/// </summary>
		protected override IEnumerable<PropertyState> GetPropertiesState(RuleChildData source)
		{
			var typedSource = (DiffPairsRoutingByLayerData)source;
			return new List<PropertyState>
				   {
						new PropertyState(nameof(this.MinimumWidth), new StateObject<LengthValue>(() => typedSource.MinimumWidth, () => this.MinimumWidth)),
						new PropertyState(nameof(this.PreferredWidth), new StateObject<LengthValue>(() => typedSource.PreferredWidth, () => this.PreferredWidth)),
						new PropertyState(nameof(this.MaximumWidth), new StateObject<LengthValue>(() => typedSource.MaximumWidth, () => this.MaximumWidth)),
						new PropertyState(nameof(this.MinimumGap), new StateObject<LengthValue>(() => typedSource.MinimumGap, () => this.MinimumGap)),
						new PropertyState(nameof(this.PreferredGap), new StateObject<LengthValue>(() => typedSource.PreferredGap, () => this.PreferredGap)),
						new PropertyState(nameof(this.MaximumGap), new StateObject<LengthValue>(() => typedSource.MaximumGap, () => this.MaximumGap)),
			};
		}
		#endregion

	}
}
