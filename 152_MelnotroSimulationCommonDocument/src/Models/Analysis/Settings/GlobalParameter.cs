/*
 * A name and value pair; Copy produces an independent instance with the same two strings.
 */
namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings
{
	public class GlobalParameter
	{
		public string Name { get; set; }
		public string Value { get; set; }

		public GlobalParameter Copy()
		{
			return new GlobalParameter { Name = Name, Value = Value };
		}
	}
}
