/*
 * Holds a node name and an integer Kind, which is compared against KindDigital (0) or KindMixed
 * (1); the setter does not limit Kind to those two values.
 */
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis
{
	public class DigitalNode
	{
		public const int KindDigital = 0;
		public const int KindMixed = 1;

		public string Name { get; set; }
		public int Kind { get; set; }
	}
}
