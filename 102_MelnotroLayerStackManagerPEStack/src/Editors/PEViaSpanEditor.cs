using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.LayerStackManager.Implementation.Editors;
using Melnotro.LayerStackManager.Services;
using Melnotro.ExtensibleLibraries;
using Melnotro.LayerStackManager.LayerSchema;

namespace Melnotro.LayerStackManager.PEStackup.Editors
{
    /// <summary>
    /// Via span editing for PE stackups follows the base editor exactly. Unlike the other editors
    /// this type is public rather than internal.
    /// </summary>
    public class PEViaSpanEditor : ViaSpanEditorBase
    {
        public PEViaSpanEditor(IStackupDocumentInternal document) : base(document)
        {
        }
    }
}
