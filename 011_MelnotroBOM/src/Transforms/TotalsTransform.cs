using System;
using System.Linq;
using Melnotro.BOM.Schema;

namespace Melnotro.BOM.Transforms
{
	/// <summary>
	/// Writes the schema's totals: rows, the quantity of all rows, and the price per board and for
	/// the production quantity from each row's first supplier subtotals. A derived transform may
	/// leave components out, count a set of alternate components once (under the component its
	/// getter gives for each) and read the quantity its own way; by default every row counts.
	/// </summary>
	public class TotalsTransform : IBomSchemaTransform
	{
		protected TotalsTransform()
		{
		}

		public static IBomSchemaTransform Default => new TotalsTransform();

		protected Func<IBomComponent, bool> IncludeComponentsFilter { get; set; } = component => true;

		protected Func<IBomComponent, IBomComponent> AlternateComponentsGetter { get; set; } = component => component;

		protected Func<IBomComponent, int> QuantityGetter { get; set; } = component => component.Quantity;

		public IBomSchema TransformSchema(IBomSchema schema)
		{
			var components = schema.Components.Where(IncludeComponentsFilter).GroupBy(AlternateComponentsGetter).Select(group => group.Key).ToList();
			schema.Totals.Set(ParameterName.Totals.TotalRows, components.Count);
			schema.Totals.Set(ParameterName.Totals.TotalQuantity, components.Sum(QuantityGetter));
			schema.Totals.Set(ParameterName.Totals.ActualPricePerBoard,
				components.Sum(component => component.Parameters.Get(ParameterName.Supplier.SubtotalPerBoard(0), 0.0)));
			schema.Totals.Set(ParameterName.Totals.ActualPriceTotal,
				components.Sum(component => component.Parameters.Get(ParameterName.Supplier.Subtotal(0), 0.0)));
			return schema;
		}
	}
}
