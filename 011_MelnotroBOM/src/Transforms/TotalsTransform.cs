using System.Linq;
using Melnotro.BOM.Schema;

namespace Melnotro.BOM.Transforms
{
	/// <summary>
	/// Writes the schema's totals: rows, the quantity of all rows, and the price per board and for
	/// the production quantity from each row's first supplier subtotals.
	/// </summary>
	public sealed class TotalsTransform : IBomSchemaTransform
	{
		private TotalsTransform()
		{
		}

		public static IBomSchemaTransform Default => new TotalsTransform();

		public IBomSchema TransformSchema(IBomSchema schema)
		{
			var components = schema.Components;
			schema.Totals.Set(ParameterName.Totals.TotalRows, components.Count);
			schema.Totals.Set(ParameterName.Totals.TotalQuantity, components.Sum(component => component.Quantity));
			schema.Totals.Set(ParameterName.Totals.ActualPricePerBoard,
				components.Sum(component => component.Parameters.Get(ParameterName.Supplier.SubtotalPerBoard(0), 0.0)));
			schema.Totals.Set(ParameterName.Totals.ActualPriceTotal,
				components.Sum(component => component.Parameters.Get(ParameterName.Supplier.Subtotal(0), 0.0)));
			return schema;
		}
	}
}
