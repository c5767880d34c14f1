/*
 * Exposes a read-only MappedValueCollection through its RowToColumnMap property.
 */
namespace Melnotro.VariantManager.UI.Infrastructure.ViewModels
{
    using Melnotro.VariantManager.UI.Controls.Grids;

    public interface IRowToColumnMapSource
    {
        MappedValueCollection RowToColumnMap { get; }
    }
}
