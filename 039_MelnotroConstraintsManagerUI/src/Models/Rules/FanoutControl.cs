/*
 * Backs the editable Fanout Control rule, which applies to area scopes and holds four enum
 * settings: fanout direction, fanout style, direction from pad and via placement mode. Each
 * setting has the same parts: a nullable property read and written through the base data helpers,
 * a changed flag, a static map from enum value to display text, a flag for when the selected data
 * disagree, and a cached DisplayValue that a reset method clears. Initialize registers the
 * settings for comparison alongside the Area-scope footprints, and the constructor registers the
 * display values by name. When the data change, NotifyPropertiesChanged raises change events for
 * all four settings and clears their cached display values.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;
using Melnotro.ConstraintsManager.Models;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Presenters.Attributes;
using System.Collections.Generic;
using System.Linq;

using Melnotro.ConstraintsManager.Helpers;


namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
	[ExportRule("FanoutControl", "Fanout Control", RuleClassType.Placement, ScopeGroupType.Area)]
	public class FanoutControl : BaseRule<FanoutControlData>
	{
		protected override void Initialize()
		{
			// Footprints are formatted and compared only over Area scopes. The four enum settings
			// after it format through their Available* maps; the Dictionary indexer throws
			// KeyNotFoundException if a stored value is missing from the map.
			RegisterCompatibleProperty("Footprints", "Footprints", x => GetDataValue(x, d => FormatScopesData(d, ScopeType.Area)), (d, d1) => CompareScopesData(d, d1, ScopeType.Area), true);
			// Two data items count as compatible for this setting when their Direction values are
			// equal.
			RegisterCompatibleProperty(nameof(Direction), DirectionTitle, x => GetDataValue(x, d => AvailableDirections[d.Direction]), (d, d1) => CompareValues(d, d1, (data1, data2) => data1.Direction == data2.Direction), false);
			RegisterCompatibleProperty(nameof(Style), StyleTitle, x => GetDataValue(x, d => AvailableStyles[d.Style]), (d, d1) => CompareValues(d, d1, (data1, data2) => data1.Style == data2.Style), false);
			RegisterCompatibleProperty(nameof(BgaDirection), BgaDirectionTitle, x => GetDataValue(x, d => AvailableBgaDirections[d.BgaDirection]), (d, d1) => CompareValues(d, d1, (data1, data2) => data1.BgaDirection == data2.BgaDirection), false);
			RegisterCompatibleProperty(nameof(BgaFanoutViaMode), BgaFanoutViaModeTitle, x => GetDataValue(x, d => AvailableBgaFanoutViaModes[d.BgaFanoutViaMode]), (d, d1) => CompareValues(d, d1, (data1, data2) => data1.BgaFanoutViaMode == data2.BgaFanoutViaMode), false);
		}

		public FanoutControl() : base()
		{
			// Matches the ScopeGroupType.Area given in the ExportRule attribute above.
			SupportedScopeGroups.Add(ScopeGroupType.Area);

			// Each registration passes a getter delegate rather than a value, so every read goes
			// through the lazily cached DisplayValue and sees the latest rebuild after a reset.
			RegisterDisplayProperty(nameof(DirectionDisplayValue), () => DirectionDisplayValue);
			RegisterDisplayProperty(nameof(StyleDisplayValue), () => StyleDisplayValue);
			RegisterDisplayProperty(nameof(BgaDirectionDisplayValue), () => BgaDirectionDisplayValue);
			RegisterDisplayProperty(nameof(BgaFanoutViaModeDisplayValue), () => BgaFanoutViaModeDisplayValue);
		}

		public override bool AllowEmpty => false;

		#region Settings
		[OverviewProperty("Direction", 0)]
		[ExportProperty("Direction", "Fanout Direction", null, 0, true)]
		public FanoutDirectionStyle? Direction
		{
			get => GetPropertyValue<FanoutDirectionStyle?>(data => data.Direction);
			// The setter writes through the plural SetPropertyValues helper, while
			// CurrentDataDirection further down writes through the singular SetPropertyValue.
			set => SetPropertyValues(data => data.Direction, GetValueFromNullable(value), nameof(Direction));
		}

		/// <summary>
		/// True when at least one data item reports a change. If GetPropertyValues returns null,
		/// the ?? turns the result into false.
		/// </summary>
		public bool IsDirectionChanged => GetPropertyValues<bool>(data => data.IsDirectionChanged)?.Any(x => x) ?? false;

		/// <summary>
		/// Static, so one map is shared by every FanoutControl instance. It is filled on first
		/// access and then reused.
		/// </summary>
		private static Dictionary<FanoutDirectionStyle, string> availableDirections;
		public Dictionary<FanoutDirectionStyle, string> AvailableDirections
		{
			get
			{
				if (availableDirections is null)
				{
					availableDirections = new Dictionary<FanoutDirectionStyle, string>();
					// Each enum value that EnumHelper returns is paired with its display text. The
					// same pattern is repeated for the other three settings.
					foreach (FanoutDirectionStyle value in EnumHelper<FanoutDirectionStyle>.GetValues())
					{
						string valueText = EnumHelper<FanoutDirectionStyle>.GetDisplayValue(value);
						availableDirections.Add(value, valueText);
					}
				}

				return availableDirections;
			}
		}

		/// <summary>
		/// Values are cast to int and checked for agreement. For example, directions {A, A} give
		/// false and {A, B} give true, so the display shows a range. A null result from
		/// GetPropertyValues is passed on as null.
		/// </summary>
		public bool IsDirectionRange => !AllEnumHaveSameValues(GetPropertyValues<FanoutDirectionStyle>(data => data.Direction)?.Select(x => (int)x).ToArray());
		public string DirectionTitle => $"Fanout Direction";
		private DisplayValue directionDisplayValue;
		/// <summary>
		/// Built once and keeps Direction and IsDirectionRange as they were when it was built. It
		/// stays stale until ResetDirectionDisplayValue clears it.
		/// </summary>
		public DisplayValue DirectionDisplayValue => directionDisplayValue ??= new DisplayValue(this, Direction, IsDirectionRange, nameof(DirectionDisplayValue));
		/// <summary>
		/// Clearing the field and raising the change lets a bound view read the getter again, which
		/// rebuilds the value. OnDisplayValueReset is then called for the base class.
		/// </summary>
		protected void ResetDirectionDisplayValue()
		{
			directionDisplayValue = null;
			OnPropertyChanged(nameof(DirectionDisplayValue));
			OnDisplayValueReset();
		}

		[OverviewProperty("Style", 1)]
		[ExportProperty("Style", "Fanout Style", null, 1, true)]
		public FanoutStyle? Style
		{
			get => GetPropertyValue<FanoutStyle?>(data => data.Style);
			set => SetPropertyValues(data => data.Style, GetValueFromNullable(value), nameof(Style));
		}

		public bool IsStyleChanged => GetPropertyValues<bool>(data => data.IsStyleChanged)?.Any(x => x) ?? false;

		private static Dictionary<FanoutStyle, string> availableStyles;
		public Dictionary<FanoutStyle, string> AvailableStyles
		{
			get
			{
				if (availableStyles is null)
				{
					availableStyles = new Dictionary<FanoutStyle, string>();
					foreach (FanoutStyle value in EnumHelper<FanoutStyle>.GetValues())
					{
						string valueText = EnumHelper<FanoutStyle>.GetDisplayValue(value);
						availableStyles.Add(value, valueText);
					}
				}

				return availableStyles;
			}
		}

		public bool IsStyleRange => !AllEnumHaveSameValues(GetPropertyValues<FanoutStyle>(data => data.Style)?.Select(x => (int)x).ToArray());
		public string StyleTitle => $"Fanout Style";
		private DisplayValue styleDisplayValue;
		public DisplayValue StyleDisplayValue => styleDisplayValue ??= new DisplayValue(this, Style, IsStyleRange, nameof(StyleDisplayValue));
		protected void ResetStyleDisplayValue()
		{
			styleDisplayValue = null;
			OnPropertyChanged(nameof(StyleDisplayValue));
			OnDisplayValueReset();
		}

		[OverviewProperty("From Pad", 2)]
		[ExportProperty("BgaDirection", "Direction From Pad", null, 2, true)]
		public BGAFanoutDirection? BgaDirection
		{
			get => GetPropertyValue<BGAFanoutDirection?>(data => data.BgaDirection);
			set => SetPropertyValues(data => data.BgaDirection, GetValueFromNullable(value), nameof(BgaDirection));
		}

		public bool IsBgaDirectionChanged => GetPropertyValues<bool>(data => data.IsBgaDirectionChanged)?.Any(x => x) ?? false;

		private static Dictionary<BGAFanoutDirection, string> availableBgaDirections;
		public Dictionary<BGAFanoutDirection, string> AvailableBgaDirections
		{
			get
			{
				if (availableBgaDirections is null)
				{
					availableBgaDirections = new Dictionary<BGAFanoutDirection, string>();
					foreach (BGAFanoutDirection value in EnumHelper<BGAFanoutDirection>.GetValues())
					{
						string valueText = EnumHelper<BGAFanoutDirection>.GetDisplayValue(value);
						availableBgaDirections.Add(value, valueText);
					}
				}

				return availableBgaDirections;
			}
		}

		public bool IsBgaDirectionRange => !AllEnumHaveSameValues(GetPropertyValues<BGAFanoutDirection>(data => data.BgaDirection)?.Select(x => (int)x).ToArray());
		public string BgaDirectionTitle => $"Direction From Pad";
		private DisplayValue bgaDirectionDisplayValue;
		public DisplayValue BgaDirectionDisplayValue => bgaDirectionDisplayValue ??= new DisplayValue(this, BgaDirection, IsBgaDirectionRange, nameof(BgaDirectionDisplayValue));
		protected void ResetBgaDirectionDisplayValue()
		{
			bgaDirectionDisplayValue = null;
			OnPropertyChanged(nameof(BgaDirectionDisplayValue));
			OnDisplayValueReset();
		}

		[OverviewProperty("Via Placement", 3)]
		[ExportProperty("BgaFanoutViaMode", "Via Placement Mode", null, 3, true)]
		public BGAFanoutViaMode? BgaFanoutViaMode
		{
			get => GetPropertyValue<BGAFanoutViaMode?>(data => data.BgaFanoutViaMode);
			set => SetPropertyValues(data => data.BgaFanoutViaMode, GetValueFromNullable(value), nameof(BgaFanoutViaMode));
		}

		public bool IsBgaFanoutViaModeChanged => GetPropertyValues<bool>(data => data.IsBgaFanoutViaModeChanged)?.Any(x => x) ?? false;

		private static Dictionary<BGAFanoutViaMode, string> availableBgaFanoutViaModes;
		public Dictionary<BGAFanoutViaMode, string> AvailableBgaFanoutViaModes
		{
			get
			{
				if (availableBgaFanoutViaModes is null)
				{
					availableBgaFanoutViaModes = new Dictionary<BGAFanoutViaMode, string>();
					foreach (BGAFanoutViaMode value in EnumHelper<BGAFanoutViaMode>.GetValues())
					{
						string valueText = EnumHelper<BGAFanoutViaMode>.GetDisplayValue(value);
						availableBgaFanoutViaModes.Add(value, valueText);
					}
				}

				return availableBgaFanoutViaModes;
			}
		}

		public bool IsBgaFanoutViaModeRange => !AllEnumHaveSameValues(GetPropertyValues<BGAFanoutViaMode>(data => data.BgaFanoutViaMode)?.Select(x => (int)x).ToArray());
		public string BgaFanoutViaModeTitle => $"Via Placement Mode";
		private DisplayValue bgaFanoutViaModeDisplayValue;
		public DisplayValue BgaFanoutViaModeDisplayValue => bgaFanoutViaModeDisplayValue ??= new DisplayValue(this, BgaFanoutViaMode, IsBgaFanoutViaModeRange, nameof(BgaFanoutViaModeDisplayValue));
		protected void ResetBgaFanoutViaModeDisplayValue()
		{
			bgaFanoutViaModeDisplayValue = null;
			OnPropertyChanged(nameof(BgaFanoutViaModeDisplayValue));
			OnDisplayValueReset();
		}

		#endregion

		/// <summary>
		/// The base notification runs first. Then, for each setting, the value change is raised
		/// before its display cache is reset, and the CurrentData* names are raised last so views
		/// bound to single values refresh too.
		/// </summary>
		protected override void NotifyPropertiesChanged(object sender, DataChangingSource e)
		{
			base.NotifyPropertiesChanged(sender, e);
			OnPropertyChanged(nameof(Direction));
			ResetDirectionDisplayValue();
			OnPropertyChanged(nameof(Style));
			ResetStyleDisplayValue();
			OnPropertyChanged(nameof(BgaDirection));
			ResetBgaDirectionDisplayValue();
			OnPropertyChanged(nameof(BgaFanoutViaMode));
			ResetBgaFanoutViaModeDisplayValue();
			OnPropertyChanged(nameof(CurrentDataDirection));
			OnPropertyChanged(nameof(CurrentDataStyle));
			OnPropertyChanged(nameof(CurrentDataBgaDirection));
			OnPropertyChanged(nameof(CurrentDataBgaFanoutViaMode));
		}

		/// <summary>
		/// The four resets happen between the begin and end batch calls. The finally block makes
		/// sure EndDisplayValueBatchReset runs even if a reset throws.
		/// </summary>
		public override void ResetDisplayValues()
		{
			BeginDisplayValueBatchReset();
			try
			{
				ResetDirectionDisplayValue();
				ResetStyleDisplayValue();
				ResetBgaDirectionDisplayValue();
				ResetBgaFanoutViaModeDisplayValue();
			}
			finally
			{
				EndDisplayValueBatchReset();
			}
		}

		/// <summary>
		/// The rule counts as changed when any of the four settings reports a change.
		/// </summary>
		public override bool IsChanged => IsDirectionChanged ||IsStyleChanged ||IsBgaDirectionChanged ||IsBgaFanoutViaModeChanged;

		/// <summary>
		/// Only the scope parts are refreshed here; the null-conditional skips the collection
		/// notification when there are no scope parts.
		/// </summary>
		protected override void OnCurrentRuleChanged()
		{
			CurrentDataScopeParts?.NotifyCollectionChanged();
			OnPropertyChanged(nameof(CurrentDataScopeParts));
		}

		#region Current Rule Properties

		/// <summary>
		/// A non-nullable view of Direction written through SetPropertyValue. The setter resets the
		/// direction display value so the cached text does not keep the old value.
		/// </summary>
		public FanoutDirectionStyle CurrentDataDirection
		{
			get => GetPropertyValue<FanoutDirectionStyle>(data => data.Direction);
			set
			{
				SetPropertyValue(data => data.Direction, value, nameof(CurrentDataDirection));
				ResetDirectionDisplayValue();
			}
		}

		/// <summary>
		/// Same pattern as CurrentDataDirection, applied to Style.
		/// </summary>
		public FanoutStyle CurrentDataStyle
		{
			get => GetPropertyValue<FanoutStyle>(data => data.Style);
			set
			{
				SetPropertyValue(data => data.Style, value, nameof(CurrentDataStyle));
				ResetStyleDisplayValue();
			}
		}

		/// <summary>
		/// Same pattern as CurrentDataDirection, applied to BgaDirection.
		/// </summary>
		public BGAFanoutDirection CurrentDataBgaDirection
		{
			get => GetPropertyValue<BGAFanoutDirection>(data => data.BgaDirection);
			set
			{
				SetPropertyValue(data => data.BgaDirection, value, nameof(CurrentDataBgaDirection));
				ResetBgaDirectionDisplayValue();
			}
		}

		/// <summary>
		/// Same pattern as CurrentDataDirection, applied to BgaFanoutViaMode.
		/// </summary>
		public BGAFanoutViaMode CurrentDataBgaFanoutViaMode
		{
			get => GetPropertyValue<BGAFanoutViaMode>(data => data.BgaFanoutViaMode);
			set
			{
				SetPropertyValue(data => data.BgaFanoutViaMode, value, nameof(CurrentDataBgaFanoutViaMode));
				ResetBgaFanoutViaModeDisplayValue();
			}
		}

		#endregion

		/// <summary>
		/// Name, Title and RuleClassType repeat the values given in the ExportRule attribute on the
		/// class.
		/// </summary>
		public override string Name => "FanoutControl";

		public override string Title => "Fanout Control";

		public override RuleClassType RuleClassType => RuleClassType.Placement;
	}
}
