/*
 * Writes the BOM component list as a bordered table on the active worksheet. It writes a header
 * row of column display names, then one row per component, and sets each column width. Columns,
 * their order and their widths all come from the manager's VisibleOrder. Header, body and
 * formatting each re-read VisibleOrder, so it must not change during one WriteTable call.
 */
namespace Melnotro.BOM.Export.Excel
{
    using System;
    using System.Linq;
    using Contracts.Spreadsheets;
    using Schema;

    public class PlainTableExporter
    {
        IExcel Excel { get; }
        IBomManager Manager { get; }

        /// <summary>
        /// Separates document reference URLs from each other and from the parameter's display
        /// value.
        /// </summary>
        const string ReferencesSeparator = "; ";

        public PlainTableExporter(IExcel excel, IBomManager manager)
        {
            Excel = excel;
            Manager = manager;
        }

        /// <summary>
        /// The body starts right below the header, and both ranges are then passed to FormatGrid
        /// for borders and widths.
        /// </summary>
        public void WriteTable(CellPosition position)
        {
            var headerRect = WriteHeader(position);
            var bodyStartPosition = position.Add(headerRect.Height, 0);
            var bodyRect = WriteBody(bodyStartPosition);
            FormatGrid(headerRect, bodyRect);
        }

        void FormatGrid(CellRange headerRect, CellRange bodyRect)
        {
            Excel.DrawCage(headerRect);
            Excel.FillCells(headerRect);

            Excel.DrawCage(bodyRect);

            var visibleOrder = Manager.Options.VisibleOrder.ToList();
            for (int i = 0; i < visibleOrder.Count; i++)
            {
                // Item2 of each VisibleOrder entry is the column width in 96-DPI pixels, and Item1
                // is the parameter alias that WriteHeader and WriteBody use.
                var columnWidthPixels96Dpi = visibleOrder[i].Item2;
                var columnWidthInches = ToInches(columnWidthPixels96Dpi);
                Excel.SetColumnWidth(headerRect.Left + i, columnWidthInches);
            }
        }

        CellRange WriteBody(CellPosition position)
        {
            var visibleOrder = Manager.Options.VisibleOrder.ToList();
            // One array row per component and one column per visible parameter. A cell stays null
            // when the component lacks that parameter.
            var values = new object[Manager.Schema.Components.Count, visibleOrder.Count];

            int row = 0;
            foreach (var component in Manager.Schema.Components)
            {
                for (int col = 0; col < visibleOrder.Count; col++)
                {
                    var value = GetParameterValue(component, visibleOrder[col].Item1);
                    // Non-null values go through GetEscapedValue, which prefixes strings with an
                    // apostrophe so Excel keeps them as text instead of converting them to numbers
                    // or dates.
                    if (value != null)
                        values[row, col] = ExportHelper.GetEscapedValue(value);
                }

                ++row;
            }

            Excel.WriteRange(position.Row, position.Column, values);

            return new CellRange(position, visibleOrder.Count, Manager.Schema.Components.Count);
        }

        /// <summary>
        /// Returns null when the component has no such parameter, and the raw Value when there are
        /// no document references. Otherwise it returns the string value followed by the reference
        /// URLs. Example: StrValue "R1" with URLs u1 and u2 gives "R1; u1; u2", and an empty
        /// StrValue gives "u1; u2".
        /// </summary>
        public object? GetParameterValue(IBomComponent component, string parameterAlias)
        {
            if (!component.Parameters.TryGet(parameterAlias, out var parameter))
            {
                return null;
            }

            if (parameter.DocumentReferences == null || !parameter.DocumentReferences.Any())
            {
                return parameter.Value;
            }

            var displayValue = parameter.StrValue;
            var supplierReferences = string.Join(ReferencesSeparator,
                parameter.DocumentReferences.Select(docRef => docRef.Url));

            if (!string.IsNullOrEmpty(displayValue))
            {
                return displayValue + ReferencesSeparator + supplierReferences;
            }

            return supplierReferences;
        }

        CellRange WriteHeader(CellPosition position)
        {
            var visibleOrder = Manager.Options.VisibleOrder.ToList();

            for (int i = 0; i < visibleOrder.Count; i++)
            {
                var paramName = visibleOrder[i].Item1;
                // Uses the alias configured for this parameter when one exists, otherwise the
                // parameter name itself.
                var displayName = ExportHelper.GetColumnDisplayName(Manager, paramName);
                Excel.SetCellValue(position.Row, position.Column + i, displayName);
            }

            return new CellRange(position, visibleOrder.Count, 1);
        }

        /// <summary>
        /// Converts pixel size at 96DPI to inch size.
        /// </summary>
        /// <param name="pixels96Dpi">The size in pixels at 96 DPI.</param>
        /// <returns>Size in inches.</returns>
        double ToInches(int pixels96Dpi) => pixels96Dpi / 88.0;
    }
}
