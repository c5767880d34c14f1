// The other half of the DXF importing service (partial, in no file of the tree): the drawing
// library's runtime services it holds while it lives.
namespace Melnotro.Designer.PcbDrawing.Contracts.Teigha4
{
    partial class DxfImportingService
    {
        private readonly Teigha.Runtime.Services runtimeServices;
    }
}
