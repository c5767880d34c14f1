/*
 * Wraps a ComponentLibraryModelLinkDocument so interface callers can read and set its datasheet
 * flag. All other document behaviour comes from SourceDocumentAdapter.
 */
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ComponentLibraryModelLinkDocumentAdapter : SourceDocumentAdapter, IWSM_ComponentLibraryModelLinkDocument
    {
        public ComponentLibraryModelLinkDocumentAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject) { }

        private ComponentLibraryModelLinkDocument AdaptedObject => GetAdaptedObject<ComponentLibraryModelLinkDocument>();

        public bool GetIsDatasheet() => AdaptedObject.IsDatasheet;

        public void SetIsDatasheet(bool argValue) => AdaptedObject.IsDatasheet = argValue;
    }
}
