namespace Melnotro.ActiveBOM.Server.ViewModels
{
    /// <summary>
    /// What the BOM document's main view shows: the BOM and its grid.
    /// </summary>
    public class MainDocumentViewModel
    {
        public MainDocumentViewModel(BillOfMaterials bom)
        {
            Bom = bom;
            BomViewModel = new BomViewModel(bom);
        }

        public BillOfMaterials Bom { get; }

        public BomViewModel BomViewModel { get; }
    }
}
