/*
 * Board editor for PE stackups; it adds nothing to BoardEditorBase and only passes the document to
 * the base constructor.
 */
using Melnotro.LayerStackManager.Implementation.Editors;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.PEStackup.Editors
{
    internal class PEBoardEditor : BoardEditorBase
    {
        public PEBoardEditor(IStackupDocumentInternal document) : base(document)
        {
        }
    }
}
