/*
 * Board editor for the standard stackup that adds nothing of its own, so all of its behaviour
 * comes from BoardEditorBase.
 */
using Melnotro.LayerStackManager.Implementation.Editors;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.StandardStackup.Editors;

internal class StandardBoardEditor : BoardEditorBase
{
    public StandardBoardEditor(IStackupDocumentInternal document) : base(document)
    {
    }
}
