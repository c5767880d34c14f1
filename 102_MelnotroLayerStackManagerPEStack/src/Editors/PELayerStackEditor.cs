/*
 * Provides the layer stack editor for printed electronics documents. It adds no behaviour and
 * passes the document to LayerStackEditorBase.
 */
using Melnotro.ExtensibleLibraries;
using Melnotro.LayerStackManager.Implementation.DataModel.Object;
using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.LayerStackManager.Implementation.Editors;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.PEStackup.Editors
{
    internal class PELayerStackEditor : LayerStackEditorBase
    {
        public PELayerStackEditor(IStackupDocumentInternal document) : base(document)
        {
        }
    }
}
