/*
 * Provides the stackup editor for printed electronics documents, using the StackupEditorBase
 * behaviour unchanged.
 */
using Melnotro.ExtensibleLibraries;
using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.LayerStackManager.Implementation.Editors;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.PEStackup.Editors
{
    internal class PEStackupEditor : StackupEditorBase
    {
        public PEStackupEditor(IStackupDocumentInternal document) : base(document)
        {
        }
    }
}
