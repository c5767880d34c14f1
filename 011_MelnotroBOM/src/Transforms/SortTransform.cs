using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Melnotro.BOM.Schema;

namespace Melnotro.BOM.Transforms
{
	/// <summary>
	/// Orders the components of a schema; components that compare equal keep their order.
	/// </summary>
	public sealed class SortTransform : IBomSchemaTransform
	{
		private readonly IComparer<IBomComponent> comparer;

		private SortTransform(IComparer<IBomComponent> comparer)
		{
			this.comparer = comparer;
		}

		/// <summary>
		/// The default order (by the default parameters), then by the visible columns.
		/// </summary>
		public static IBomSchemaTransform Default(IEnumerable<Tuple<string, ListSortDirection>> allParameters) =>
			new SortTransform(BomComponentComparer.Default(allParameters));

		/// <summary>
		/// By the sort order's parameters and directions, then by the visible columns.
		/// </summary>
		public static IBomSchemaTransform Parameters(IEnumerable<Tuple<string, ListSortDirection>> sortOrder,
			IEnumerable<Tuple<string, ListSortDirection>> allParameters) =>
			new SortTransform(BomComponentComparer.Parameters(sortOrder, allParameters));

		public IBomSchema TransformSchema(IBomSchema schema)
		{
			var sorted = schema.Components.OrderBy(component => component, comparer).ToList();
			IBomSchema newSchema = BomSchema.Factory.CreateSchema(schema);
			newSchema.AssignComponents(sorted);
			return newSchema;
		}
	}
}
