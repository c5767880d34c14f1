/*
 * Base for connection-group editors. It accepts any editing data and stores it when an edit
 * begins. If no page is set yet, it binds the current page of the data's document. It declines
 * left-click and mouse-move input by returning false, and PropertyCreator is filled by MEF import.
 */
using System.ComponentModel.Composition;
using System.Windows;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Connection
{
    internal abstract class ConnectionGroupEditorBase : DrawingGroupEditorBase
    {
        [Import]
        protected ILinkedPropertyCreator PropertyCreator { get; set; }
        #region InteractiveDrawingItemEditorBase members

        public override bool CanEdit(DrawingDocumentEditingData data)
        {
            return true;
        }

        public override void OnBeginEdit(DrawingDocumentEditingData data)
        {
            base.OnBeginEdit(data);

            EditingData = data;

            // Only the first begin binds a page, and later begins keep it.
            if (EditingPage == null)
            {
                Init(data.UI.DrawingDocument.CurrentPage);
            }
        }

        public override bool OnLeftMouseButtonDown(Point cursorLocationInWindow)
        {
            return false;
        }

        public override bool OnMouseMove(Point cursorLocationInWindow)
        {
            return false;
        }

        #endregion
    }
}
