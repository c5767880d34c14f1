/*
 * An immutable result entry holding a display type, an element name and a float value. ToString
 * returns the name, so list controls show the element.
 */
namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.OperationPoint
{
	public class OperationPointDisplayData
	{
		public OperationPointDisplayData(OperationPointDisplayType type, string elemName, float value)
		{
			this.Type = type;
			ElemName = elemName;
			Value = value;
		}

		public OperationPointDisplayType Type { get; }
		public string ElemName { get; }
		public float Value { get; }

		public override string ToString() => ElemName;
	}
}
