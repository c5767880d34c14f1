// The drawing designer's own page export modes, which no file of the tree held: written from their
// callers in this part (AllPagesInSingleFile is another version's name of AllPagesInOneFile).
namespace Melnotro.Designer.PcbDrawing.Interfaces.UI
{
    public enum PageExportMode
    {
        AllPagesInOneFile,
        SinglePagePerFile,
        AllPagesInSingleFile = AllPagesInOneFile,
    }
}
