namespace Melnotro.ActiveBOM
{
    /// <summary>
    /// The compare manager's document is that of the BOM it shows (as its catalog is): loading,
    /// saving and importing ranks go to that manager.
    /// </summary>
    public partial class ActiveBomCompareManager
    {
        public void LoadDocument() => BomManager.AsActiveBom().LoadDocument();

        public void LoadDocument(string fileName) => BomManager.AsActiveBom().LoadDocument(fileName);

        public void SaveDocument() => BomManager.AsActiveBom().SaveDocument();

        public void SaveDocument(string fileName) => BomManager.AsActiveBom().SaveDocument(fileName);

        public bool ImportRanksFromDocument(string fileName, out uint solutionRanksImported, out uint partChoicePrioritiesImported) =>
            BomManager.AsActiveBom().ImportRanksFromDocument(fileName, out solutionRanksImported, out partChoicePrioritiesImported);
    }
}
