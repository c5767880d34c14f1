/*
 * One stress-derating entry per device and parameter type. It holds a percentage text that
 * defaults to "100%". The Value setter normalizes its input, and Copy rebuilds an entry from the
 * type pair.
 */
using Melnotro.Simulation.Common.DocumentViews.Helpers;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings
{
	public class StressDerating
	{
		private string valuePercentageText;

		public StressDerating(SmokeUtils.SmokeDeviceType deviceType, SmokeUtils.SmokeDeviceParameterType parameterType)
		{
			DeviceType = deviceType;
			ParameterType = parameterType;

			// The display names are computed once, here; changing DeviceType or ParameterType
			// later does not update them, though Copy recomputes them from the new types.
			Device = SmokeUtils.GetSmokeDeviceTypeName(deviceType);
			Parameter = SmokeUtils.GetSmokeDeviceParameterTypeName(parameterType);
			Value = string.Empty;
			DefaultValue = "100%";
		}

		public SmokeUtils.SmokeDeviceType DeviceType { get; set; }
		public SmokeUtils.SmokeDeviceParameterType ParameterType { get; set; }
		public string Device { get; }
		public string Parameter { get; }
		public string Value
		{
			get => valuePercentageText;
			set
			{
				// Null and "" are stored as given, which means unset; "80%" is kept as it is.
				if (string.IsNullOrEmpty(value) || value.EndsWith("%"))
				{
					valuePercentageText = value;
					return;
				}

				// A missing percent sign is appended, so "80" becomes "80%".
				valuePercentageText = value + "%";
			}
		}
		public string DefaultValue { get; }

		/// <summary>
		/// The constructor resets Value to empty and recomputes the names, after which the
		/// initializer copies the current Value back.
		/// </summary>
		public StressDerating Copy()
		{
			return new StressDerating(DeviceType, ParameterType)
			{
				Value = Value
			};
		}
	}
}
