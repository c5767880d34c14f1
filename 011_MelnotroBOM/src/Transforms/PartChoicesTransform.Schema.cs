using Melnotro.BOM.Schema;

namespace Melnotro.BOM.Transforms
{
	public sealed partial class PartChoicesTransform
	{
		/// <summary>
		/// Writes the part choices of each component's catalog item as its indexed manufacturer and
		/// supplier parameters, from the supply info's source, in the catalog's order.
		/// </summary>
		public IBomSchema TransformSchema(IBomSchema schema)
		{
			foreach (var component in schema.Components)
			{
				if (component.CatalogItem == null)
					continue;

				var source = component.CatalogItem.SupplyInfo.ParameterSource;
				var supplierIndex = 0;
				foreach (var partChoice in component.CatalogItem.PartChoices)
				{
					ExportToBomParameters(component.Parameters, partChoice, supplierIndex++, source);
				}
			}

			return schema;
		}
	}
}
