namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Whether a board holds an embedded board array that is enabled (the status report's BOM
    /// advice asks it and no file of the first commit held it): an enabled embedded board object
    /// on the board.
    /// </summary>
    internal partial class OutputGroup
    {
        private static bool ContainsEnabledEmbeddedBoards(RT_PCB.IPCB_Board aBoard)
        {
            RT_PCB.IPCB_BoardIterator iterator = aBoard.BoardIterator_Create();
            try
            {
                iterator.SetState_FilterAll();
                iterator.AddFilter_ObjectSet(new RT_PCB.TObjectSet(RT_PCB.TObjectId.eEmbeddedBoardObject));
                for (RT_PCB.IPCB_Primitive primitive = iterator.FirstPCBObject(); primitive != null; primitive = iterator.NextPCBObject())
                {
                    if (primitive.GetState_Enabled())
                        return true;
                }
            }
            finally
            {
                aBoard.BoardIterator_Destroy(ref iterator);
            }
            return false;
        }
    }
}
