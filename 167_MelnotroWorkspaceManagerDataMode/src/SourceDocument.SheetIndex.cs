namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// The sheet index of the document's net items (Project.SetSheetIndicesForNetItems calls it
    /// for each document, logical then physical, and no file of the first commit held it): every
    /// net item of the document's nets takes the index, as its physical or logical sheet index,
    /// as the project's SheetIndexAssigner assigns them.
    /// </summary>
    internal partial class SourceDocument
    {
        public void AssignIndicesToConnectives(bool aDoingPhysical, ref int aSheetIndex)
        {
            int sheetIndex = aSheetIndex;
            Nets.ForEach(item =>
            {
                if (!(item is Net net))
                    return;
                net.NetItems.ForEach(netItemObject =>
                {
                    if (!(netItemObject is NetItem netItem))
                        return;
                    if (aDoingPhysical)
                        netItem.SheetIndex_Physical = sheetIndex;
                    else
                        netItem.SheetIndex_Logical = sheetIndex;
                });
            });
        }
    }
}
