/*
 * Provides the via span editor for printed electronics documents. It only passes the document to
 * ViaSpanEditorBase and overrides nothing, so via span editing behaves exactly as the base
 * defines.
 */
using Melnotro.ExtensibleLibraries.Semantics;
using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.LayerStackManager.Implementation.DataModel.Object;
using Melnotro.LayerStackManager.Implementation.Editors;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.Services.Messages;
using Melnotro.LayerStackManager.Infrastructure;
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.Services;
using Melnotro.LayerStackManager.Implementation.Extensions;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.UI.Messages;

namespace Melnotro.LayerStackManager.PEStackup.Editors
{
    public class PEViaSpanEditor : ViaSpanEditorBase
    {
        public PEViaSpanEditor(IStackupDocumentInternal document) : base(document)
        {
        }
    }
}
