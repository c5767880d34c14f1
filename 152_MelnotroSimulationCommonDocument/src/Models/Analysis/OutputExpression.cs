/*
 * One plotted output: X and Y expressions plus name, units, plot, axis and color, with attached
 * measurement lists. The lists start empty, and MeasSensInfo starts null. ToString returns the Y
 * expression.
 */
using System.Collections.Generic;

using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Measurements;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis
{
	public class OutputExpression
	{
		public const int DefaultPlot = 0;
		public const int DefaultAxis = 0;
		public const uint DefaultColor = 0x808080;
		/// <summary>
		/// This is an int, not a uint like Color, so it cannot be passed as the color argument
		/// without a cast.
		/// </summary>
		public const int SimViewDefaultColor = -1;

		public OutputExpression(string expressionX, string expressionY, string name = "", string units = "", int plot = DefaultPlot, int axis = DefaultAxis, uint color = DefaultColor)
		{
			ExpressionX = expressionX;
			ExpressionY = expressionY;
			Name = name;
			Units = units;
			Plot = plot;
			Axis = axis;
			Color = color;
			Enabled = true;
			Measurements = new List<Measurement>();
			MeasHistoInfoList = new List<MeasurementHistoInfo>();
			MeasPlotInfoList = new List<MeasurementPlotInfo>();
			// Null means no sensitivity info is attached; code reading this must check for null.
			MeasSensInfo = null;
		}

		public string ExpressionX { get; set; }
		public string ExpressionY { get; set; }
		public string Name { get; set; }
		public string Units { get; set; }
		public int Plot { get; set; }
		public int Axis { get; set; }
		public uint Color { get; set; }
		public bool Enabled { get; set; }
		public List<Measurement> Measurements { get; set; }
		public List<MeasurementHistoInfo> MeasHistoInfoList { get; set; }
		public List<MeasurementPlotInfo> MeasPlotInfoList { get; set; }
		public MeasurementSensInfo MeasSensInfo { get; set; }
		public override string ToString() => ExpressionY;
	}
}
