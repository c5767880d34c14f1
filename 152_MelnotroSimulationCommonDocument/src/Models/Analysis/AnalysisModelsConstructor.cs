/*
 * Builds the default models for a new analysis setup and its advanced settings. The SPICE option
 * catalogue is read once from the native SimDataEngine library through P/Invoke. The
 * stress-derating table is enumerated once from SmokeUtils. Both results are held in static Lazy
 * caches that every later call shares. CreateAdvancedSettingsModel wraps each cached option in a
 * fresh SpiceOption holding a starting value. It then copies the derating cache into a new list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using Melnotro.Data.Dimensional;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.ACSweep;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.DCSweep;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Measurements;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.OperationPoint;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Transient;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis
{
	public static class AnalysisModelsConstructor
	{
		/// <summary>
		/// Returns the address of a native array of OptionInfo records and writes the element count
		/// to total; GetSpiceOptionsInfo walks that memory directly.
		/// </summary>
		[DllImport("System\\SimDataEngine.dll")]
		private static extern IntPtr GetOptionsList(out int total);

		/// <summary>
		/// The native result is a one-byte bool, so I1 marshalling is needed; the default bool
		/// marshalling reads a four-byte BOOL.
		/// </summary>
		[DllImport("System\\SimDataEngine.dll")]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool IsFlagOption(int type);

		/// <summary>
		/// Lazy runs the native enumeration at most once, on first use. ToList makes the iterator
		/// run to the end, so the native memory is not walked again on later calls.
		/// </summary>
		private static readonly Lazy<List<SpiceOptionInfo>> spiceOptionInfoList = new(() => GetSpiceOptionsInfo().ToList());
		/// <summary>
		/// Holds one StressDerating object per device and parameter pair, built once and reused by
		/// every CreateAdvancedSettingsModel call.
		/// </summary>
		private static readonly Lazy<List<StressDerating>> stressDeratingList = new(() => GetStressDeratings().ToList());

		/// <summary>
		/// The field order and marshalling must match the native record exactly, because records
		/// are read by raw offset from the pointer GetOptionsList returns.
		/// </summary>
		[Serializable]
		private struct OptionInfo
		{
			[MarshalAs(UnmanagedType.LPStr)]
			public string Name;
			[MarshalAs(UnmanagedType.LPStr)]
			public string Description;
			[MarshalAs(UnmanagedType.LPStr)]
			public string DefaultValue;
			public int Type;
			public int ValuesListSize;
			public IntPtr ValuesList;

			/// <summary>
			/// The marshalled size of one record, used as the stride between array elements.
			/// </summary>
			public static readonly int Size = Marshal.SizeOf(typeof(OptionInfo));
		}

		private static IEnumerable<SpiceOptionInfo> GetSpiceOptionsInfo()
		{
			var optionsPtr = GetOptionsList(out int total);

			for (var i = 0; i < total; i++)
			{
				// Record i starts i strides past the base address; the LPStr fields are copied
				// into managed strings here.
				var item = (OptionInfo)Marshal.PtrToStructure(new IntPtr(optionsPtr.ToInt64() + OptionInfo.Size * i), typeof(OptionInfo));

				string[] list = null;
				// With no values list, list stays null and SpiceOptionInfo.ValuesList is null, not
				// an empty array.
				if (item.ValuesListSize > 0)
				{
					list = new string[item.ValuesListSize];

					for (var j = 0; j < item.ValuesListSize; j++)
					{
						// ValuesList points to an array of char pointers, so entry j is one
						// pointer width times j bytes in; on a 64-bit process entry 3 sits at
						// offset 24.
						var constCharPtr = Marshal.ReadIntPtr(item.ValuesList, Marshal.SizeOf(typeof(IntPtr)) * j);
						list[j] = Marshal.PtrToStringAnsi(constCharPtr);
					}
				}

				// The name is upper-cased. The type of DefaultValue depends on the option. If the
				// option has a values list, the default text goes through int.Parse, which throws
				// on non-numeric text. A flag option becomes true only for "True" in any case, and
				// false otherwise. Any other option keeps the raw string.
				yield return new SpiceOptionInfo
				{
					Name = item.Name.ToUpper(),
					Description = item.Description,
					DefaultValue = item.ValuesListSize != 0
						? int.Parse(item.DefaultValue)
						: IsFlagOption(item.Type)
							? item.DefaultValue.Equals("True", StringComparison.OrdinalIgnoreCase)
							: item.DefaultValue,
					ValuesList = list
				};
			}
		}

		private static IEnumerable<StressDerating> GetStressDeratings()
		{
			// Walks device types upward from Resistor while the numeric value stays below 21,
			// yielding one derating per parameter SmokeUtils reports for each type.
			for (var deviceType = SmokeUtils.SmokeDeviceType.Resistor; (int)deviceType < 21; ++deviceType)
			{
				foreach (var deviceParameterType in SmokeUtils.GetSmokeParameters(deviceType))
				{
					yield return new StressDerating(deviceType, deviceParameterType);
				}
			}
		}


		/// <summary>
		/// Every DefValueString here has an empty Value and only a default, so ActualValue shows
		/// the default until the user types one. The AC sweep starts as a decade sweep from 1K to
		/// 1G at 10 points, with two S-parameter ports.
		/// </summary>
		public static AnalysisSetupModel CreateAnalysisSetupModel()
		{
			var operationPoint = new OperationPoint.OperationPoint
			{
				DisplayType = OperationPointDisplayType.None,
				AnalysisType = OperationPointPoleZeroAnalysisType.PZ,
				RefNode = "0",
				InputRef = "0",
				OutputRef = "0"
			};
			var dcsweep = new DCSweep.DCSweep();
			var acsweep = new ACSweep.ACSweep
			{
				StartFrequency = new DefValueString(string.Empty, "1K"),
				EndFrequency = new DefValueString(string.Empty, "1G"),
				Points = new DefValueString(string.Empty, "10"),
				Type = ACSweepType.Decade,
				RefNode = "0",
				SpPorts = new List<SpPort>() { new SpPort(1), new SpPort(2) }
			};
			var transient = new Transient.Transient
			{
				FundamentalFrequency = new DefValueString(string.Empty, "1Meg"),
				NumberOfHarmonics = new DefValueString(string.Empty, "10"),
				StartTime = new DefValueString(string.Empty, "0"),
				StopTime = new DefValueString(string.Empty, "5u"),
				Step = new DefValueString(string.Empty, "0.1u"),
				Periods = new DefValueString(string.Empty, "5"),
				Points = new DefValueString(string.Empty, "25"),
			};

			return new AnalysisSetupModel(operationPoint, dcsweep, transient, acsweep);
		}

		/// <summary>
		/// The Tolerances and SensitivityGroups initializers add to the lists the constructor
		/// already created rather than replacing them.
		/// </summary>
		public static AdvancedSettingsModel CreateAdvancedSettingsModel()
		{
			return new AdvancedSettingsModel
			{
				TempSweep = false,
				StartTemperature = new DefValueString(string.Empty, "-10"),
				StopTemperature = new DefValueString(string.Empty, "60"),
				StepTemperature = new DefValueString(string.Empty, "10"),
				Sweep = false,
				MonteCarlo = false,
				NumberOfRuns = 10,
				Seed = -1,
				Distribution = MonteCarloDistributionType.Gauss,
				Tolerances = {
					new ToleranceParameter { Type = ToleranceParameterType.Resistor, Enabled = true, Value = new RelativePercentValue(10) },
					new ToleranceParameter { Type = ToleranceParameterType.Capacitor, Enabled = true, Value = new RelativePercentValue(10) },
					new ToleranceParameter { Type = ToleranceParameterType.Inductor, Enabled = true, Value = new RelativePercentValue(10) },
					new ToleranceParameter { Type = ToleranceParameterType.Transistor, Enabled = true, Value = new RelativePercentValue(10) },
					new ToleranceParameter { Type = ToleranceParameterType.DcSource, Enabled = true, Value = new RelativePercentValue(10) },
					new ToleranceParameter { Type = ToleranceParameterType.DigitalTp, Enabled = true, Value = new RelativePercentValue(10) }
				},
				Sensitivity = false,
				SensitivityGroupDeviationsEnabled = false,
				SensitivityCustomDeviationsEnabled = true,
				SensitivityGroups = {
					new SensitivityGroup { Type = SensitivityGroupType.Resistor, Deviation = new DefValueString(string.Empty, "1m"), Enabled = true },
					new SensitivityGroup { Type = SensitivityGroupType.Capacitor, Deviation = new DefValueString(string.Empty, "1m"), Enabled = false },
					new SensitivityGroup { Type = SensitivityGroupType.Inductor, Deviation = new DefValueString(string.Empty, "1m"), Enabled = false },
					new SensitivityGroup { Type = SensitivityGroupType.Transistor, Deviation = new DefValueString(string.Empty, "1m"), Enabled = false },
					new SensitivityGroup { Type = SensitivityGroupType.DcSource, Deviation = new DefValueString(string.Empty, "1m"), Enabled = false },
					new SensitivityGroup { Type = SensitivityGroupType.GlobalParameter, Deviation = new DefValueString(string.Empty, "1m"), Enabled = false }
				},
				SpiceRefNetName = new DefValueString(string.Empty, "GND"),
				SpiceOptions = spiceOptionInfoList.Value.Select(option => new SpiceOption { Info = option, Value = option.DefaultValue is string ? string.Empty : option.DefaultValue }).ToList(),
				IntegrationMethod = IntegrationMethodType.Trapezoidal,
				DigitalSupplyVCC = new DefValueString(string.Empty, "5"),
				DigitalSupplyVDD = new DefValueString(string.Empty, "15"),
				StressDeratings = stressDeratingList.Value.ToList(),
				OpenMode = AdvancedSettingsOpenMode.General
			};
		}
	}
}
