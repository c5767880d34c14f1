using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ToDoManagerAdapter : BaseAdapter,RT_Workspace.IToDoManager
    {
        public ToDoManagerAdapter(AbstractObject aAdaptedObject):base(aAdaptedObject) {}

        private ToDoManager AdaptedObject => GetAdaptedObject<ToDoManager>();

        public bool AddItem(string argnItem)
        {
            return AdaptedObject.AddItem(argnItem);
        }

        public void Clear()
        {
            AdaptedObject.Clear();
        }

        public int GetCount()
        {
            return AdaptedObject.GetCount();
        }

        /// <summary>
        /// The manager's item at argIndex is returned as its AsText string, not as the item object.
        /// </summary>
        public string GetItem(int argIndex)
        {
            return AdaptedObject.GetItem(argIndex).AsText;
        }

        public bool RemoveItem(string argnItem)
        {
            return AdaptedObject.RemoveItem(argnItem);
        }

        public void RemoveItemsForDocumentPath(string argDocumentPath)
        {
            AdaptedObject.RemoveItemsForDocumentPath(argDocumentPath);
        }

        /// <summary>
        /// Assigns the frame to the manager's View property; the adapter keeps no copy of its own.
        /// </summary>
        public void SetView(WS_Interfaces.IWSM_ProjectFrame argView)
        {
            AdaptedObject.View = argView;
        }

        public void Update(bool argForceUpdate)
        {
            AdaptedObject.Update(argForceUpdate);
        }
    }
}
