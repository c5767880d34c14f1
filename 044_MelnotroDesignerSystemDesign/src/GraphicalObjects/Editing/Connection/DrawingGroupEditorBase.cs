/*
 * Base for group editors on DrawingItemEditor<DrawingDocumentItem>. It adds a settable GroupKey
 * and an Init that assigns EditingPage. ConnectionGroupEditorBase calls Init when it begins an
 * edit without a page.
 */
using System.ComponentModel.Composition;
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Connection
{
    internal abstract class DrawingGroupEditorBase : DrawingItemEditor<DrawingDocumentItem>
    {
        #region Properties
        public string GroupKey { get; set; }
        #endregion

        /// <summary>
        /// Takes the page the group is edited on.
        /// </summary>
        public void Init(DrawingDocumentPage editingPage)
        {
            EditingPage = editingPage;
        }
    }
}
