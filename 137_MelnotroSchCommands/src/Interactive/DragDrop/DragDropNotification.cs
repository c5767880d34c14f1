using RT_ClientServerInterface;
using RT_DragDrop;

namespace Melnotro.Sch.Commands.Interactive.DragDrop
{
    /// <summary>
    /// The notification a schematic drop target broadcasts about a dragged object (the drop
    /// completed ...): the host's drag-drop kind, the action as its code, the object as its data.
    /// </summary>
    public class DragDropNotification : global::DXP.BaseNotification, IDragDropNotification
    {
        private readonly IDragDropObject dragDropObject;

        public DragDropNotification(int action, IDragDropObject dragDropObject)
            : base(Consts.cDragDropNotification, action, dragDropObject)
        {
            this.dragDropObject = dragDropObject;
        }

        public IDragDropObject GetDragDropObject() => dragDropObject;
    }
}
