/*
 * Builds the table that exporters write. Columns follow the manager's visible order, and each
 * column takes its header caption, its schema type and its width. Rows hold one entry per schema
 * component and read each cell from the component's parameters by column name. Rows is a deferred
 * query, and each Values call builds new RowValue objects, so cells reflect the parameters at the
 * time of enumeration.
 */
using Melnotro.BOM.Schema;

namespace Melnotro.BOM.Export.Exporters;

internal sealed class BomGrid
{
	private const int DefaultColumnWidth = 100;

	public BomGrid(IBomManager manager)
	{
		Manager = manager;
		var visibleOrderWithHeaders = GetVisibleOrderWithHeaders();
		// Case-insensitive set of every header caption; SerializeNameToUniqueId derives each
		// column Id from its caption against this set.
		var paramNames = new HashSet<string>(visibleOrderWithHeaders.Values, StringComparer.OrdinalIgnoreCase);
		// When the product reports the NoGUI feature, captions are the raw parameter names instead
		// of the configured headers.
		var useNames = DXP.GlobalVars.Client.ProductInfo().SupportsUIFeature("NoGUI", false);

		Columns = Manager.Options.VisibleOrder
			.Where(vo => visibleOrderWithHeaders.ContainsKey(vo.Item1))
			.Select(vo =>
				{
					var name = vo.Item1;
					var caption = useNames ? name : visibleOrderWithHeaders[name];

					// The type lookup ignores case, and a name with no schema definition is
					// treated as String.
					var type = Manager.Schema.ParameterDefinitions
						.FirstOrDefault(pd => string.Equals(pd.Name, name, StringComparison.OrdinalIgnoreCase))?.Type
							?? BomParameterType.String;

					var width = vo.Item2;
					return new Column(paramNames.SerializeNameToUniqueId(caption), name, caption, type, width);
				})
			.ToList();

		Rows = Manager.Schema.Components.Select(c => new Row(this, c));
	}

	public IBomManager Manager { get; }

	public IEnumerable<Column> Columns { get; }

	public IEnumerable<Row> Rows { get; }

	private Dictionary<string, string> GetVisibleOrderWithHeaders()
	{
		// ToDictionary uses the default comparer, so a parameter name repeated in VisibleOrder
		// makes construction throw.
		return Manager.Options.VisibleOrder.ToDictionary(vo => vo.Item1, vo => Manager.Options.ColumnsOptions.GetHeader(vo.Item1));
	}

	public sealed class Column(string id, string name, string caption, BomParameterType type, int width)
	{
		public string Id { get; } = id;

		public string Name { get; } = name;

		public string Caption { get; } = caption;

		public BomParameterType Type { get; } = type;

		/// <summary>
		/// A width of zero or less falls back to DefaultColumnWidth, so -5 becomes 100.
		/// </summary>
		public int Width { get; } = width > 0 ? width : DefaultColumnWidth;
	}

	public sealed class Row(BomGrid grid, IBomComponent component)
	{
		public IEnumerable<RowValue> Values => grid.Columns.Select(c => new RowValue(c, component.Parameters.Value[c.Name]));
	}

	public sealed class RowValue(BomGrid.Column column, object value)
	{
		public Column Column { get; } = column;

		public object Value { get; } = value;
	}
}
