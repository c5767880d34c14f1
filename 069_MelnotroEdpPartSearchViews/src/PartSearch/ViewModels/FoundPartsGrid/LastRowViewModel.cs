/*
 * Marks the grid's final row (IsLastRow) and exposes the owning PartSearchViewModel's report-issue
 * link model, reading it on each access.
 */
namespace Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid
{
    class LastRowViewModel : FoundPartViewModel
    {
        private readonly PartSearchViewModel partSearchViewModel;

        public LastRowViewModel(PartSearchViewModel partSearchViewModel)
        {
            this.partSearchViewModel = partSearchViewModel;
        }

        public override bool IsLastRow => true;

        public override ReportIssueLinkViewModel ReportIssueLinkViewModel => partSearchViewModel.ReportIssueLinkViewModel;
    }
}
