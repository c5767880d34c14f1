namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>The board's extent (ArrangeNewItems places new items to its right): its outline's bounding rectangle.</summary>
    internal partial class DocumentPCB
    {
        private void GetState_BoardRectangle(RT_PCB.IPCB_Board aBoard, ref Basic.TCoordRect aRect)
        {
            RT_PCB.IPCB_BoardOutline outline = aBoard.GetState_BoardOutline();
            if (outline != null)
                aRect = outline.BoundingRectangle();
        }
    }
}
