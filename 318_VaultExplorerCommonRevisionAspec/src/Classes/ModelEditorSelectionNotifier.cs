/*
 * Receives pin selection callbacks through both the model editor and the component pin selection
 * listener interfaces. It forwards each selected-pins string, tagged with the model id given at
 * construction, to a selection manager. SupportsServiceImpl reports the two listener service
 * names, so a query for either succeeds, and falls back to the base class for other names.
 */
using DXP;
using SCH;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace VaultExplorer.Common.RevisionAspects.Classes
{
    public class ModelEditorSelectionNotifier : SupportService, IModelEditorSelectionListener, IComponentPinSelectionListener
    {
        private IModelEditorSelectionManager selectionManager;
        private string modelId;

        public ModelEditorSelectionNotifier(IModelEditorSelectionManager selectionManager, string modelId)
        {
            this.selectionManager = selectionManager;
            this.modelId = modelId;
        }

        [DispId(0x7ADD8)]
        public void PinSelectionChanged(string argNewSelectedPins)
        {
            NotifySelectionManager(argNewSelectedPins);
        }

        [DispId(0x7AC03)]
        public void ComponentPinSelectionChanged(string argNewPinSelectionList)
        {
            NotifySelectionManager(argNewPinSelectionList);
        }

        [SuppressMessage("Style", "IDE0075:Simplify conditional expression", Justification = "Reviewed")]
        protected override bool SupportsServiceImpl(string argServiceName)
        {
            return (argServiceName == "ModelEditorSelectionListener") ||
                   (argServiceName == "ComponentPinSelectionListener") ||
                   base.SupportsServiceImpl(argServiceName);
        }

        private void NotifySelectionManager(string newSelectedPins)
        {
            // With no selection manager the notification is dropped without error.
            selectionManager?.NotifyPinSelectionChanged(newSelectedPins, modelId);
        }
    }
}
