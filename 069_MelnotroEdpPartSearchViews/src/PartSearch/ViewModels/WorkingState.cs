namespace Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels
{
    /// <summary>
    /// The steps of a search that the part search reports: its parts start and finish loading, their supplier links have loaded.
    /// </summary>
    public enum WorkingState
    {
        StartLoadParts,
        FinishLoadParts,
        FinishLoadSupplierLinks
    }
}
