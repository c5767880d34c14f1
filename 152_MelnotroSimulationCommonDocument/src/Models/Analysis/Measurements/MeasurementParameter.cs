/*
 * A named measurement parameter whose value falls back to a default. Copy duplicates the value but
 * shares the ValuesList.
 */
using System.Collections.Generic;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Measurements
{
	public class MeasurementParameter
	{
		public MeasurementParameter(string name, string defaultValue)
		{
			Name = name;
			// The value starts empty, so ActualValue returns defaultValue until one is set.
			Value = new DefValueString(string.Empty, defaultValue);
		}

		public string Name { get; set; }
		public DefValueString Value { get; set; }
		public List<string> ValuesList { get; set; }

		public MeasurementParameter Copy()
		{
			return new MeasurementParameter(Name, string.Empty)
			{
				Value = Value.Copy(),
				ValuesList = ValuesList
			};
		}
	}
}
