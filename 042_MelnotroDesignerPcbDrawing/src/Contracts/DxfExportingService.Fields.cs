// The other half of the DXF exporting service (partial, in no file of the tree): the drawing
// library's runtime services and the database it exports into.
namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public partial class DxfExportingService
    {
        private Teigha.Runtime.Services runtimeServices;

        private Teigha.DatabaseServices.Database database;
    }
}
