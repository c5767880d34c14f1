/*
 * Layer stack editor for the standard stackup that only hands the document to
 * LayerStackEditorBase, which supplies all of its behaviour.
 */
using Melnotro.LayerStackManager.Implementation.Editors;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.StandardStackup.Editors;

internal class StandardLayerStackEditor : LayerStackEditorBase
{
    public StandardLayerStackEditor(IStackupDocumentInternal document)
        : base(document)
    {
    }
}
