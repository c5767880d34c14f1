/*
 * Via span editor for the standard stackup that only hands the document to ViaSpanEditorBase,
 * which supplies all of its behaviour.
 */
using Melnotro.LayerStackManager.Implementation.Editors;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.StandardStackup.Editors;

internal class StandardViaSpanEditor : ViaSpanEditorBase
{
    public StandardViaSpanEditor(IStackupDocumentInternal document)
        : base(document)
    {
    }
}
