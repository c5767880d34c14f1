/*
 * Controls a component's subcircuit indicator: a click inside its bounding boxes opens a
 * subcircuit selection dialog for that component. Reads and writes of placement mode go straight
 * to the wrapped component. The dialog is offered only when the product feature set enables smart
 * component placement, the component's document is a sheet and the resolved server module can
 * create schematic dialogs. Otherwise the click reports false.
 */
using SCHInterfaces;
using RT_ClientServerInterface;
using Melnotro.Sch.Base.Utils;

namespace Melnotro.Sch.DataModel.Controls
{
    class SchSubcircuitIndicatorControl : SchControl, ISchSubcircuitControl
    {
        /// <summary>
        /// This is the component the indicator belongs to; it supplies both the document and the
        /// placement mode state.
        /// </summary>
        readonly EngineObjects.SchComponent component;

        public SchSubcircuitIndicatorControl(EngineObjects.SchComponent comp)
        {
            component = comp;
        }

        public override TControlId GetControlId()
        {
            return TControlId.eSubcircuitIndicator;
        }

        public bool GetState_PlacementMode()
        {
            return component.GetState_PlacementMode();
        }

        public void SetState_PlacementMode(bool value)
        {
            component.SetState_PlacementMode(value);
        }

        protected override bool RunControlAction(ISchDocument schDocument, ISCH_GraphicalViewInterface graphicalInterface)
        {
            return RunSubcircuitSelectionDialog(schDocument, graphicalInterface);
        }

        /// <summary>
        /// Returns the dialog's Run result. If any gate fails it returns false, which makes
        /// HitControl report the click as unhandled.
        /// </summary>
        private bool RunSubcircuitSelectionDialog(ISchDocument schDocument, ISCH_GraphicalViewInterface graphicalInterface)
        {
            bool result = false;
            // Resolve is used here and ResolveOptional below, so only the server module is allowed
            // to be absent.
            var featureSet = Melnotro.Sch.Base.Utils.IoCProvider.Resolve<RT_ProductFeatureInterfaces.ISchematicFeatures>();

            if (featureSet.EnableSmartComponentPlacement())
            {
                // The null-conditional and the as cast both yield null when there is no component
                // or when its document is not an ISheet; the check below then skips the dialog.
                var schDoc = component?.GetDocument() as ISheet;
                var dialogsFactory = IoCProvider.ResolveOptional<RT_ClientServerInterface.IServerModule>() as ISchematicDialogsFactory;

                if (schDoc != null &&
                    dialogsFactory != null)
                {
                    var subDocumentManager = Melnotro.Sch.Base.Utils.IoCProvider.Resolve<SCHInterfaces.ISchematicUtils>().SubcircuitManager();

                    var dialog = dialogsFactory.CreateSelectSubcircuitDialog();
                    result = dialog.Run(component, subDocumentManager, graphicalInterface, schDoc);
                }
            }

            return result;
        }
    }
}
