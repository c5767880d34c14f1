using Melnotro.BOM.Schema;

namespace Melnotro.BOM.Transforms
{
	/// <summary>
	/// Gives every row its system parameters: the row number (from 1, in schema order), its id and
	/// its parent's, and its catalog item's id and unique id.
	/// </summary>
	public sealed class SystemParametersTransform : IBomSchemaTransform
	{
		private SystemParametersTransform()
		{
		}

		public static IBomSchemaTransform Default => new SystemParametersTransform();

		public IBomSchema TransformSchema(IBomSchema schema)
		{
			var rowNumber = 0;
			foreach (var component in schema.Components)
			{
				component.Parameters.SetSystem(ParameterName.System.RowNumber, ++rowNumber);
				component.Parameters.SetSystem(ParameterName.System.Id, component.Id.ToString(System.Globalization.CultureInfo.InvariantCulture));
				component.Parameters.SetSystem(ParameterName.System.ParentId,
					component.Parent?.Id.ToString(System.Globalization.CultureInfo.InvariantCulture) ?? string.Empty);
				if (component.CatalogItem != null)
				{
					component.Parameters.SetSystem(ParameterName.System.CatalogId, component.CatalogId.ToString(System.Globalization.CultureInfo.InvariantCulture));
					component.Parameters.SetSystem(ParameterName.System.CatalogItemId, component.CatalogItem.UniqueIdFull);
				}
			}

			return schema;
		}
	}
}
