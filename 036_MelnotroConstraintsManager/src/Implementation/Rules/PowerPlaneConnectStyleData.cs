/*
 * Represents the power-plane connect rule as two child style objects, one for pads and one for
 * vias, kept both in fields and in PlaneConnectTypes. The shared properties read from the pad
 * child and write the same value to every child, and each Is...Changed, like IsDirty, is true if
 * any child reports a change. PadStyle and ViaStyle are the exception, setting a single child and
 * turning Advanced on when the two would differ. Copies build their children from a given source
 * rule. OnTemplateRuleDataChanging forwards a change from a template's child to this rule's child
 * of the same type, with a flag that blocks nested calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Data.Dimensional;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.Infrastructure.EventArgs;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
	public class PowerPlaneConnectStyleData : BaseRuleData
	{
		private PowerPlaneConnectStyleByTypeData padStyle;
		private PowerPlaneConnectStyleByTypeData viaStyle;

		private bool advanced;
		private IScopeData padsScope;

		private bool isPowerPlaneConnectStyleUpdatingProperty;

		public PowerPlaneConnectStyleData()
		{
			this.padStyle = new PowerPlaneConnectStyleByTypeData(PlaneConnectPrimitiveType.Pad, this);

			this.viaStyle = new PowerPlaneConnectStyleByTypeData(PlaneConnectPrimitiveType.Via, this);

			this.PlaneConnectTypes = new List<PowerPlaneConnectStyleByTypeData> { this.padStyle, this.viaStyle };
		}

		/// <summary>
		/// Copies every child of the source with this object as the new parent. Pad and Via copies
		/// are also kept in the typed fields, while any other type is only added to the list.
		/// </summary>
		public PowerPlaneConnectStyleData(PowerPlaneConnectStyleData source)
		{
			this.PlaneConnectTypes = new List<PowerPlaneConnectStyleByTypeData>();

			foreach (var data in source.PlaneConnectTypes)
			{
				var copy = data.Copy(this);

				switch (copy.Type)
				{
					case PlaneConnectPrimitiveType.Pad:
						this.padStyle = copy;

						break;

					case PlaneConnectPrimitiveType.Via:
						this.viaStyle = copy;

						break;
				}

				this.PlaneConnectTypes.Add(copy);
			}
		}
		/// <summary>
		/// Any value other than Pad yields the via child.
		/// </summary>
		public PowerPlaneConnectStyleByTypeData GetStyleByType(PlaneConnectPrimitiveType style)
		{
			return style == PlaneConnectPrimitiveType.Pad ? this.padStyle : this.viaStyle;
		}
		[OverviewProperty("Advanced", 5)]
		[ComparableProperty(nameof(Advanced))]
		public bool Advanced
		{
			get => this.advanced;
			set => this.Set(ref this.advanced, value, null, nameof(this.Advanced));
		}

		public bool IsAdvancedChanged => this.ModelStates[nameof(this.Advanced)].IsChanged;

		[OverviewProperty("Expansion", 1)]
		[ComparableProperty(nameof(Expansion))]
		public LengthValue Expansion
		{ 
			// The getter shows only the pad child; a via value set separately is not visible here.
			get=>this.padStyle.Expansion;
			set
			{
				foreach (var plane in this.PlaneConnectTypes)
				{
					plane.Expansion = value;
				}
			}
		}

		public bool IsExpansionChanged => this.PlaneConnectTypes?.Any(x => x.IsExpansionChanged) == true;

		[OverviewProperty("Air Gap", 2)]
		[ComparableProperty(nameof(AirGap))]
		public LengthValue AirGap
		{
			get => this.padStyle.AirGap;
			set
			{
				foreach (var plane in this.PlaneConnectTypes)
				{
					plane.AirGap = value;
				}
			}
		}

		public bool IsAirGapChanged => this.PlaneConnectTypes?.Any(x => x.IsAirGapChanged) == true;

		[OverviewProperty("Conductor Width", 3)]
		[ComparableProperty(nameof(ConductorWidth))]
		public LengthValue ConductorWidth
		{
			get => this.padStyle.ConductorWidth;
			set
			{
				foreach (var plane in this.PlaneConnectTypes)
				{
					plane.ConductorWidth = value;
				}
			}
		}

		public bool IsConductorWidthChanged => this.PlaneConnectTypes?.Any(x => x.IsConductorWidthChanged) == true;

		[OverviewProperty("Connect Style", 0)]
		[ComparableProperty(nameof(ConnectStyle))]
		public PlaneConnectStyle ConnectStyle
		{
			get => this.padStyle.ConnectStyle;
			set
			{
				foreach (var plane in this.PlaneConnectTypes)
				{
					plane.ConnectStyle = value;
				}
			}
		}

		public bool IsConnectStyleChanged => this.PlaneConnectTypes?.Any(x => x.IsConnectStyleChanged) == true;

		[OverviewProperty("Conductors", 4)]
		[ComparableProperty(nameof(ConductorsCount))]
		public ConductorsCountType ConductorsCount
		{
			get => this.padStyle.ConductorsCount;
			set
			{
				foreach (var plane in this.PlaneConnectTypes)
				{
					plane.ConductorsCount = value;
				}
			}
		}

		public bool IsConductorsCountChanged => this.PlaneConnectTypes?.Any(x => x.IsConductorsCountChanged) == true;

		public PlaneConnectStyle PadStyle
		{
			get => this.padStyle.ConnectStyle;
			set
			{
				// The new value is compared before assignment. Example: via is Relief and pad is
				// set to Direct, so Advanced becomes true. Setting an equal value never sets
				// Advanced back to false.
				if (value != this.ViaStyle)
				{
					this.Advanced = true;
				}

				this.padStyle.ConnectStyle = value;
			}
		}

		public PlaneConnectStyle ViaStyle
		{
			get => this.viaStyle.ConnectStyle;
			set
			{
				if (value != this.PadStyle)
				{
					this.Advanced = true;
				}
				this.viaStyle.ConnectStyle = value;
			}
		}

		public override bool IsDirty
		{
			get
			{
				return base.IsDirty || this.PlaneConnectTypes.Any(x => x.IsChanged);
			}
		}

		public List<PowerPlaneConnectStyleByTypeData> PlaneConnectTypes { get; private set; }

		public IScopeData PadsScope
		{
			// Resolution order is the explicitly set scope, then the first non-null entry in
			// ScopeParts whose type is a scope group, then a default Pad scope.
			get => this.padsScope ?? this.ScopeParts.SelectMany(x => x.Value).FirstOrDefault(x => x?.Type.IsScopeGroup() == true) ?? 
				   this.GetDefaultScopeData(ScopeType.Pad);
			// A new scope keeps the type of the current explicit scope, or Pad when none is set.
			set => this.SetScopeData(ref this.padsScope, value, this.padsScope?.Type ?? ScopeType.Pad, nameof(this.PadsScope));
		}

		public override IRuleData Copy(IRuleData defaultSource, bool skipScope)
		{
			// The children are copied from defaultSource, not from this object. Advanced is
			// written to the field directly, bypassing Set.
			var result = new PowerPlaneConnectStyleData((PowerPlaneConnectStyleData)defaultSource) { advanced = this.Advanced };
			if (!skipScope)
			{
				// The resolved PadsScope, which may be a fallback, is stored as the copy's
				// explicit scope.
				result.padsScope = this.PadsScope;
				result.ScopeParts.AddRage(this.ScopeParts.Copy());
			}
			this.CopyData(result, skipScope);
			return result;
		}


		public override RuleType RuleType => RuleType.PowerPlaneConnectStyle;

		/// <summary>
		/// No properties of the rule itself are listed. The per-field values live on the children,
		/// whose change state drives IsDirty and the Is...Changed properties.
		/// </summary>
		protected override IEnumerable<PropertyState> GetPropertiesState()
		{
			return new List<PropertyState>();
		}

		protected override IEnumerable<PropertyState> GetPropertiesState(IRuleData source)
		{
			return new List<PropertyState>();
		}

		/// <inheritdoc />
		public override bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
		{
			// NetClass is accepted even when GetAvailableScopeTypes does not list it.
			var fullScope =
				this.GetAvailableScopeTypes().Union(new[] { ScopeType.NetClass, }).ToArray();
			return this.ScopeTypesValidation(availableScopes, fullScope);
		}

		/// <inheritdoc />
		protected override void OnTemplateRuleDataChanging(object sender, PropertyChangingEventArgs e)
		{
			// Nested calls, updates already in progress on the base, and cancelled changes are
			// ignored.
			if (this.isPowerPlaneConnectStyleUpdatingProperty || this.IsUpdatingProperty || e.Cancel)
			{
				return;
			}

			// Set before the try so that every exit path below, including the early returns,
			// clears it in finally.
			this.isPowerPlaneConnectStyleUpdatingProperty = true;
			try
			{
				if (string.IsNullOrEmpty(e.Change.PropertyName))
				{
					return;
				}

				// A change raised by a template child is applied to this rule's child with the
				// same Type through a setter built from the property name. Such changes return
				// without reaching the base handler.
				if (sender is PowerPlaneConnectStyleByTypeData part)
				{
					var propertyName = e.Change.PropertyName;
					var childPart = this.PlaneConnectTypes.FirstOrDefault(x => x.Type == part.Type);
					if (childPart == null)
					{
						return;
					}
					var setter = ExpressionExtensions.GetPropSetter(propertyName, childPart, e.Change.NewValue);
					if (setter == null)
					{
						return;
					}
					setter.DynamicInvoke(childPart, e.Change.NewValue);
					return;
				}

				// Changes from any other sender go to the base handling.
				base.OnTemplateRuleDataChanging(sender, e);
			}
			finally
			{
				this.isPowerPlaneConnectStyleUpdatingProperty = false;
			}
		}
	}
}
