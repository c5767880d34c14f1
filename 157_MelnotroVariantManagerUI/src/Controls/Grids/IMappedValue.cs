/*
 * Holds a settable value tied to a column binding and a row binding.
 */
namespace Melnotro.VariantManager.UI.Controls.Grids
{
    public interface IMappedValue
    {
        object ColumnBinding { get; set; }

        object RowBinding { get; set; }

        object Value { get; set; }
    }
}
