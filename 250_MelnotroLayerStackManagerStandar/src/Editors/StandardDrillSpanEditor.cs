/*
 * Drill span editor for the standard stackup that only hands the document to DrillSpanEditorBase,
 * which supplies all of its behaviour.
 */
using Melnotro.LayerStackManager.Implementation.Editors;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.StandardStackup.Editors;

internal class StandardDrillSpanEditor : DrillSpanEditorBase
{
    public StandardDrillSpanEditor(IStackupDocumentInternal document)
        : base(document)
    {
    }
}
