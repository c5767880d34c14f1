/*
 * Builds short display strings for via styles, polygon connect styles, neck-down lengths and value
 * ranges. The range overloads print a single value when both ends are equal. Otherwise they print
 * "from-to", with the lower end formatted as "ND". Missing data shows as "N/A". Batch values are
 * strings holding several values joined by "/", which the last two methods detect and split back.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.Plane;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.UI;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Common;
using ConstraintsManager.UI.ViewModels.Common.Rules.Plane;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ConstraintsManager.UI.Helpers
{
	public static class RuleFormatterHelper
	{
		public const string NotAvailable = "N/A";
		public const string BatchDelimeter = "/";

		/// <summary>
		/// A cached delimiter array for `string.Split`, so each call to `GetBatchValues` does not
		/// allocate a new one.
		/// </summary>
		private static string[] batchDelimeterArray = new string[] { BatchDelimeter };

		public static string GetRoutingViaStyleDescription(IRoutingViasData rule)
		{
			if (rule.ViaType == RoutingViaType.Template)
			{
				// Template vias list the enabled template names joined by ", "; other via types
				// show the diameter range, then the hole-size range.
				return string.Join(", ", rule.Templates.Where(template => template.IsEnabled).Select(template => template.Name));
			}
			else
			{
				return GetRangeValue(rule.ViaDiameterMin, rule.ViaDiameterMax) + ", "
						+ GetRangeValue(rule.ViaHoleSizeMin, rule.ViaHoleSizeMax);
			}
		}

		public static string GetPolygonConnectDescription(IPolygonConnectStyleData rule)
		{
			// Advanced rules show three labelled parts (through-hole pad, SMD pad, via) joined by
			// "; "; otherwise only the through-hole pad style is shown.
			if (rule.Advanced)
			{
				var sb = new StringBuilder();
				sb.Append($"{Resources.ViewModel_Rule_PolygonConnec_THPad}: ");
				sb.Append(CreateConnectStyleDescription(rule.THPad));

				sb.Append("; ");
				sb.Append($"{Resources.ViewModel_Rule_PolygonConnec_SMDPad}: ");
				sb.Append(CreateConnectStyleDescription(rule.SMDPad));

				sb.Append("; ");
				sb.Append($"{Resources.ViewModel_Rule_PolygonConnec_Via}: ");
				sb.Append(CreateConnectStyleDescription(rule.Via));

				return sb.ToString();
			}
			else
			{
				return CreateConnectStyleDescription(rule.THPad);
			}
		}

		public static string GetNeckDownDescription(IRoutingNeckDownData rule)
		{
			if (rule == null)
				return RuleFormatterHelper.NotAvailable;

			RangeLengthValueViewModel range = null;
			var hasUndefinedValue = false;
			foreach (var neckDownByLayer in rule.LayersDataMap.Values)
			{
				// A layer with no length is not part of the range; it only sets a flag that adds
				// "N/A" to the result.
				if (!neckDownByLayer.Length.HasValue)
				{
					hasUndefinedValue = true;
					continue;
				}

				if (range == null)
				{
					range = new RangeLengthValueViewModel();
					range.Initialize(neckDownByLayer.Length.Value);
				}
				else
				{
					range.AddRangeItem(neckDownByLayer.Length.Value);
				}
			}

			if (range == null)
			{
				// With no defined length, the result is "N/A" if some layer was undefined, or an
				// empty string when the layer map is empty.
				return hasUndefinedValue ? NotAvailable : string.Empty;
			}

			var rangeValue = range.GetRangeValue();
			// Mixed layers give "N/A," followed by the range of the defined lengths.
			return hasUndefinedValue ? $"{NotAvailable},{rangeValue}" : rangeValue;
		}

		private static string CreateConnectStyleDescription(IPolygonConnectStyleByTypeData connectStyle)
		{
			switch (connectStyle.ConnectStyle)
			{
				case PlaneConnectStyle.NoConnect:
					return $"{Resources.ViewModel_Rule_PolygonConnec_NoConnect}, {connectStyle.AirGap}";
				case PlaneConnectStyle.Relief:
					var conductorsCount = PolygonConnectStyleViewModel.ConductorsCountMap[connectStyle.ConductorsCount];
					var rotation = LocalizationHelper.GetNumericValue(connectStyle.Rotation).ToString();
					string minDistance = null;
					if (connectStyle.ConductorsCount == ConductorsCountType.Four
						&& connectStyle.IsMinDistanceDefined)
					{
						minDistance = $"{Resources.ViewModel_Rule_MinDistanceShort} {connectStyle.MinDistance}";
					}

					var value = $"{Resources.ViewModel_Rule_PolygonConnec_Relief}, {connectStyle.AirGap}, {connectStyle.ConductorWidth}, {conductorsCount}";
					// Other conductor counts always append the rotation. Four conductors append
					// the minimum distance only when it is defined, so that case can end at the
					// conductor count.
					if (connectStyle.ConductorsCount != ConductorsCountType.Four || connectStyle.IsMinDistanceDefined)
					{
						value += ", " + (connectStyle.ConductorsCount == ConductorsCountType.Four ? minDistance : rotation);
					}

					return value;
				case PlaneConnectStyle.DirectConnect:
					return Resources.ViewModel_Rule_PolygonConnec_Direct ?? string.Empty;
				default:
					return string.Empty;
			}
		}

		public static string GetRangeValue(TimePicosecondValue from, TimePicosecondValue to)
		{
			if (!from.Equals(to))
				return $"{from.ToString("ND")}-{to}";
			else
				return from.ToString();
		}

		public static string GetRangeValue(LengthValue from, LengthValue to)
		{
			if (!from.Equals(to))
				return $"{from.ToString("ND")}-{to}";
			else
				return from.ToString();
		}

		public static string GetRangeValue<T>(IReadOnlyList<T> items, Func<T, LengthValue> propertySelector)
		{
			// An empty list gives "N/A"; otherwise the selector's minimum and maximum are passed
			// to the length overload.
			if (!items.Any())
			{
				return RuleFormatterHelper.NotAvailable;
			}

			var min = items.Min(propertySelector);
			var max = items.Max(propertySelector);

			return GetRangeValue(min, max);
		}

		public static string GetRangeValue(ElectricResistanceValue from, ElectricResistanceValue to)
		{
			if (!from.Equals(to))
				return $"{from.ToString("ND")}-{to}";
			else
				return from.ToString();
		}

		public static bool IsBatchValues(string value)
		{
			// Any "/" anywhere in the string counts as a batch.
			return value.Contains(BatchDelimeter);
		}

		public static IReadOnlyList<string> GetBatchValues(string value)
		{
			// Empty pieces are dropped, so "a//b/" gives "a" and "b".
			return value.Split(batchDelimeterArray, StringSplitOptions.RemoveEmptyEntries);
		}
	}
}
