namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// The step ArrangeGroups takes around each group's move and no file of the first commit held
    /// (it calls it rm): the action done on the group itself and on every primitive in it, so
    /// the group and its parts are modified together (BeginModify before the move, EndModify
    /// after).
    /// </summary>
    internal partial class DocumentPCB
    {
        private static void rm(RT_PCB.IPCB_Group aGroup, System.Action<RT_PCB.IPCB_Primitive> aAction)
        {
            aAction(aGroup);
            RT_PCB.IPCB_GroupIterator lIterator = aGroup.GroupIterator_Create();
            try
            {
                lIterator.SetState_FilterAll();
                for (RT_PCB.IPCB_Primitive lPrimitive = lIterator.FirstPCBObject(); lPrimitive != null; lPrimitive = lIterator.NextPCBObject())
                    aAction(lPrimitive);
            }
            finally
            {
                aGroup.GroupIterator_Destroy(ref lIterator);
            }
        }
    }
}
