namespace Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid.Columns
{
    /// <summary>
    /// What a column of the found parts' grid shows.
    /// </summary>
    public enum ColumnType
    {
        Image,
        Model,
        PartNumber,
        Description,
        Category,
        SupplySummary,
        Parameter
    }
}
