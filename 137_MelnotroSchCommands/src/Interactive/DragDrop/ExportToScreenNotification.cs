/*
 * Carries one graphical object to a view as a notification with a fixed code; ExportToScreenInvert
 * in DragDropTargetBase sends one for each export of the dragged component.
 */
using SCH;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Interactive.DragDrop
{
    internal class ExportToScreenNotification : IViewNotification_GrafObject
    {
        private const int ExportToScreenInvertCode = 8;

        private readonly IGraphicalObject graphicalObject;

        public ExportToScreenNotification(IGraphicalObject graphicalObject)
        {
            this.graphicalObject = graphicalObject;
        }

        public int GetCode() => ExportToScreenInvertCode;

        public object GetState_GrafObject() => graphicalObject;
    }
}
