// The other half of the DXF reader (partial, in no file of the tree): the drawing database it read.
namespace Melnotro.Designer.PcbDrawing
{
    public partial class DxfReader
    {
        private Teigha.DatabaseServices.Database database;
    }
}
