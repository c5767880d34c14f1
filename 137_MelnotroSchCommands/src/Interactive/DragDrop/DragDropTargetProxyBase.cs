/*
 * Forwards drag events to one DragDropTargetBase at a time, chosen by the subclass when a drag
 * enters. The target is disposed and cleared after a drop, when a drag over leaves the cancel flag
 * set, or when the next enter replaces it. Each call does nothing while no target exists, and a
 * key press then reports false.
 */
using RT_DragDrop;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Interactive.DragDrop
{
    public abstract class DragDropTargetProxyBase : IDragDropTarget
    {
        private DragDropTargetBase dragDropTarget;

        protected ISchDocument Document { get; }

        protected ISCHPainter Painter { get; }

        protected DragDropTargetProxyBase(
            ISchDocument document,
            ISCHPainter painter)
        {
            Document = document;
            Painter = painter;
        }

        protected abstract DragDropTargetBase GetDragDropTarget(IDragDropObject dragDropInfo);

        /// <summary>
        /// A cancel flag found after the forwarded drag over, for example one set by a refused
        /// enter, ends the process and disposes the target.
        /// </summary>
        public void HandleDragOver(IDragDropObject dragDropInfo)
        {
            dragDropTarget?.HandleDragOver(dragDropInfo);
            if (dragDropInfo != null && dragDropInfo.GetCancelDragDrop())
            {
                dragDropTarget?.HandleDragCancel();
                dragDropTarget?.Dispose();
                dragDropTarget = null;
            }
        }

        public void HandleDragDrop(IDragDropObject dragDropInfo)
        {
            dragDropTarget?.HandleDragDrop(dragDropInfo);
            dragDropTarget?.Dispose();
            dragDropTarget = null;
        }

        public void HandleDragEnter(IDragDropObject dragDropInfo)
        {
            dragDropTarget?.Dispose();
            dragDropTarget = null;

            dragDropTarget = GetDragDropTarget(dragDropInfo);
            dragDropTarget?.HandleDragEnter(dragDropInfo);
        }

        /// <summary>
        /// Leaving keeps the target, so a later drop still reaches it and a later enter disposes
        /// and replaces it.
        /// </summary>
        public void HandleDragLeave(IDragDropObject dragDropInfo)
        {
            dragDropTarget?.HandleDragLeave(dragDropInfo);
        }

        public bool HandleKeyPress(IDragDropObject dragDropInfo, int key, rt_basic.TShiftState shift)
        {
            return dragDropTarget?.HandleKeyPress(dragDropInfo, key, shift) ?? false;
        }

        public void HandleDragPaint(IDragDropObject dragDropInfo, rt_basic.TMsg msg)
        {
            dragDropTarget?.HandleDragPaint(dragDropInfo, msg);
        }
    }
}
