/*
 * A sweep parameter with a sweep type, optional value text and a relative flag. It builds on the
 * name and from/to/step range in SweepParameterBase. Copy clones all three range values, and it
 * carries over the base Enabled flag along with Values and Relative.
 */
using System;

using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.DCSweep;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings
{
	public class SweepParameter : SweepParameterBase
	{
		public SweepParameter(string name, DefValueString from, DefValueString to, DefValueString step, SweepType type)
			: base(name, from, to, step)
		{
			this.Type = type;
			// New parameters are never relative until a caller sets this.
			this.Relative = false;
		}

		public SweepType Type { get; set; }
		public string Values { get; set; }
		public bool Relative { get; set; }

		public SweepParameter Copy()
		{
			return new SweepParameter(Name, From.Copy(), To.Copy(), Step.Copy(), Type)
			{
				Enabled = Enabled,
				Values = Values,
				Relative = Relative
			};
		}
	}
}
