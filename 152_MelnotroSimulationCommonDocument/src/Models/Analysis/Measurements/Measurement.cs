/*
 * Describes one named, typed measurement with its parameters; it is enabled on creation. Copy
 * clones each parameter so the copy's list can be edited independently.
 */
using System.Collections.Generic;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Measurements
{
	public class Measurement
	{
		public Measurement(string name, string type)
		{
			Enabled = true;
			Name = name;
			Type = type;
			Parameters = new List<MeasurementParameter>();
		}

		public bool Enabled { get; set; }
		public string Name { get; set; }
		public string Type { get; set; }
		public List<MeasurementParameter> Parameters { get; set; }

		public Measurement Copy()
		{
			return new Measurement(Name, Type)
			{
				Enabled = Enabled,
				Parameters = Parameters.ConvertAll(x => x.Copy())
			};
		}
	}
}
