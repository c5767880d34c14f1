/*
 * Stackup editor for the standard stackup that only hands the document to StackupEditorBase, which
 * supplies all of its behaviour.
 */
using Melnotro.LayerStackManager.Implementation.Editors;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.StandardStackup.Editors;

internal class StandardStackupEditor : StackupEditorBase
{
    public StandardStackupEditor(IStackupDocumentInternal document)
        : base(document)
    {
    }
}
