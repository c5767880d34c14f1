using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// The components already on the board inside the rooms an ECO adds parts to (ECO_End locks
    /// them before arranging the new parts and restores them after, and no file of the first
    /// commit held it): every component on the board, other than those added during the ECO, that
    /// one of the rooms' scopes includes, by PCB handle with its Moveable state.
    /// </summary>
    internal partial class DocumentPCB
    {
        private void FindExistingCompsInRoomsToUpdate(RT_PCB.IPCB_Board aBoard, List<string> aRoomsToUpdate, Dictionary<string, bool> aExistingCompsMap)
        {
            if (DataModel == null || aRoomsToUpdate.Count == 0)
                return;
            var rooms = new List<RT_PCB.IPCB_Rule>();
            DataModel.BeginRead();
            try
            {
                foreach (string roomId in aRoomsToUpdate)
                {
                    if (DataModel.SupportsInterface(roomId, out object room) && room is RT_PCB.IPCB_Rule rule)
                        rooms.Add(rule);
                }
            }
            finally
            {
                DataModel.EndRead();
            }
            RT_PCB.IPCB_BoardIterator iterator = aBoard.BoardIterator_Create();
            try
            {
                iterator.SetState_FilterAll();
                iterator.AddFilter_ObjectSet(new RT_PCB.TObjectSet(RT_PCB.TObjectId.eComponentObject));
                for (RT_PCB.IPCB_Primitive primitive = iterator.FirstPCBObject(); primitive != null; primitive = iterator.NextPCBObject())
                {
                    string handle = primitive.GetState_Handle();
                    if (!(primitive is RT_PCB.IPCB_Component component) || ComponentsAddedDuringECO.ContainsKey(handle) || aExistingCompsMap.ContainsKey(handle))
                        continue;
                    foreach (RT_PCB.IPCB_Rule rule in rooms)
                    {
                        if (rule.Scope1Includes(component))
                        {
                            aExistingCompsMap.Add(handle, component.GetState_Moveable());
                            break;
                        }
                    }
                }
            }
            finally
            {
                aBoard.BoardIterator_Destroy(ref iterator);
            }
        }
    }
}
