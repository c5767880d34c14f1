/*
 * Inserts supply data from export requests, by drag and drop or direct export, with
 * IsExportPossible giving the command state for a request.
 */
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction;

namespace Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.SupplyDataInsertion
{
    public interface ISupplyDataInserter : IPartSearchService
    {
        void StartDragDrop(IDragDropRequest request);
        ExportOperationState IsExportPossible(ExportRequestBase request);
        bool Export(ExportRequestBase request);
    }
}
