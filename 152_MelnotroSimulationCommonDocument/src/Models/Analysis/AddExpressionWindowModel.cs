/*
 * Holds the state of a dialog that edits one plotted expression. The constructor unpacks a
 * TExpressionData: it turns the 0-based plot and axis indexes into 1-based ones. In complex mode
 * it also strips a function wrapper such as "MAG(...)" from each expression and records the
 * matching data type. GetExpressionData reverses both steps to build a new TExpressionData.
 * ActiveExpressionDataType reads or writes the X or Y data type, chosen by IsExpressionXActive.
 */
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Measurements;
using Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis;
using SDFInterfaces;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis
{
	public class AddExpressionWindowModel
	{
		/// <summary>
		/// Maps each data type to the function name that wraps an expression.
		/// ParseComplexExpression reads this map from name to type, and GetComplexExpression reads
		/// it from type to name.
		/// </summary>
		private static readonly Dictionary<WaveDataType, string> ComplexFunctions = new Dictionary<WaveDataType, string>
		{
			{ WaveDataType.Magnitude, "MAG" },
			{ WaveDataType.MagnitudeInDecibels, "dB" },
			{ WaveDataType.Real, "REAL" },
			{ WaveDataType.Imaginary, "IMAG" },
			{ WaveDataType.PhaseInDegrees, "PHASE" },
			{ WaveDataType.PhaseInRadians, "RAD" },
			{ WaveDataType.GroupDelay, "DELAY" },
		};

		/// <summary>
		/// Data types for the X and Y expressions. They matter only when IsComplex is set, and the
		/// constructor overwrites them from the parsed expressions in that case.
		/// </summary>
		private WaveDataType dataTypeX;
		private WaveDataType dataTypeY;

		public AddExpressionWindowModel(TExpressionData data, int totalPlots, int totalAxes, bool isComplex,
			bool showAdvanced, bool disableExpr, bool activateMeasurements,
			Dictionary<string, List<string>> waves, Dictionary<string, List<string>> functions,
			List<Measurement> measurements, List<string> measurementTypes)
		{
			IsExpressionXActive = false;

			ExpressionX = data.ExpressionX ?? string.Empty;
			ExpressionY = data.ExpressionY ?? string.Empty;
			Name = data.Name ?? string.Empty;
			Units = data.Units ?? string.Empty;
			// Plot and Axis are kept 1-based, and GetExpressionData subtracts 1 again, so
			// PlotIndex 0 shows as Plot 1.
			Plot = data.PlotIndex + 1;
			Axis = data.AxisIndex + 1;
			Color = data.Color;

			TotalPlots = totalPlots;
			TotalAxes = totalAxes;
			ShowAdvanced = showAdvanced;
			DisableExpressionFields = disableExpr;
			ActivateMeasurements = activateMeasurements;

			IsComplex = isComplex;

			dataTypeX = WaveDataType.Real;
			dataTypeY = WaveDataType.Real;

			foreach (var pair in waves)
			{
				// Sorts each list in place, so the caller's lists in the same dictionary are
				// reordered too.
				pair.Value.Sort();
			}

			// Expression parameter
			Waves = waves;
			Functions = functions;
			WaveCaregories = waves.Keys.ToList();
			FunctionCaregories = functions.Keys.ToList();
			// If a dictionary is empty, FirstOrDefault leaves the selected category null.
			SelectedWaveCaregory = WaveCaregories.FirstOrDefault();
			SelectedFunctionCaregory = FunctionCaregories.FirstOrDefault();

			DataTypes = new List<WaveDataTypeModel>
			{
				new WaveDataTypeModel(WaveDataType.Magnitude),
				new WaveDataTypeModel(WaveDataType.MagnitudeInDecibels),
				new WaveDataTypeModel(WaveDataType.Real),
				new WaveDataTypeModel(WaveDataType.Imaginary),
				new WaveDataTypeModel(WaveDataType.PhaseInDegrees),
				new WaveDataTypeModel(WaveDataType.PhaseInRadians),
				new WaveDataTypeModel(WaveDataType.GroupDelay),
			};

			// Meansurements parameter
			Measurements = measurements ?? new List<Measurement>();
			// Stored as passed, without the empty-list fallback that Measurements gets.
			AvailableMeasurementTypes = measurementTypes;

			if (isComplex)
			{
				// ExpressionX and ExpressionY are non-null here because of the ?? fallbacks above.
				// An expression with no known wrapper gets Magnitude, so "V(out)" stays "V(out)"
				// but is saved back as "MAG(V(out))".
				ExpressionX = ParseComplexExpression(ExpressionX, out dataTypeX);
				ExpressionY = ParseComplexExpression(ExpressionY, out dataTypeY);
			}
		}

		public TExpressionData GetExpressionData()
		{
			return new TExpressionData
			{
				ExpressionX = IsComplex ? GetComplexExpression(ExpressionX, dataTypeX) : ExpressionX,
				ExpressionY = IsComplex ? GetComplexExpression(ExpressionY, dataTypeY) : ExpressionY,
				Name = Name,
				Units = Units,
				AxisIndex = Axis - 1,
				PlotIndex = Plot - 1,
				Color = Color
			};
		}

		public bool IsExpressionXActive { get; set; }
		public string ExpressionX { get; set; }
		public string ExpressionY { get; set; }
		public string Name { get; set; }
		public string Units { get; set; }
		public int Plot { get; set; }
		public int Axis { get; set; }
		public uint Color { get; set; }

		public int TotalPlots { get; set; }
		public int TotalAxes { get; set; }
		public bool ShowAdvanced { get; }
		public bool DisableExpressionFields { get; }
		public bool ActivateMeasurements { get; }
		public bool IsComplex { get; }

		public WaveDataType ActiveExpressionDataType
		{
			// Both accessors follow IsExpressionXActive, so that flag must be set before the type
			// is assigned.
			get => IsExpressionXActive ? dataTypeX : dataTypeY;
			set
			{
				if (IsExpressionXActive)
				{
					dataTypeX = value;
				}
				else
				{
					dataTypeY = value;
				}
			}
		}

		public Dictionary<string, List<string>> Waves { get; }
		public Dictionary<string, List<string>> Functions { get; }
		public List<string> WaveCaregories { get; }
		public List<string> FunctionCaregories { get; }
		public string SelectedWaveCaregory { get; set; }
		public string SelectedFunctionCaregory { get; set; }
		public List<WaveDataTypeModel> DataTypes { get; }

		public List<Measurement> Measurements { get; }
		public List<string> AvailableMeasurementTypes { get; }

		private string ParseComplexExpression(string expression, out WaveDataType dataType)
		{
			foreach (var pair in ComplexFunctions)
			{
				var complexType = pair.Value;
				if (string.IsNullOrEmpty(complexType))
				{
					continue;
				}

				string prefix = complexType + "(";
				string postfix = ")";
				// The prefix match ignores case. For "PHASE(V(out))" the prefix "PHASE(" has
				// length 6, the string has length 13, so count = 13 - 6 - 1 = 6 and the result is
				// "V(out)".
				if (expression.StartsWith(prefix, System.StringComparison.OrdinalIgnoreCase) && expression.EndsWith(postfix))
				{
					dataType = pair.Key;
					int startIndex = prefix.Length;
					int count = expression.Length - prefix.Length - postfix.Length;

					return expression.Substring(startIndex, count);
				}
			}

			dataType = WaveDataType.Magnitude;
			return expression;
		}

		private string GetComplexExpression(string expression, WaveDataType dataType)
		{
			// Blank expressions come back unwrapped, so an empty field stays empty rather than
			// becoming "MAG()".
			if (!string.IsNullOrWhiteSpace(expression) && ComplexFunctions.TryGetValue(dataType, out string complexType) && !string.IsNullOrEmpty(complexType))
			{
				return complexType + "(" + expression + ")";
			}

			return expression;
		}
	}
}
