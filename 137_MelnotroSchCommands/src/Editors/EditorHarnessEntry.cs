/*
 * Registers replicated harness entries inside harness connectors, and limits the container choice
 * during placement to harness connectors.
 */
using System;
using Melnotro.Sch.DataModel.EngineObjects.Document;
using Rt_Schematic;
using SCHInterfaces;
using System.Threading.Tasks;

namespace Melnotro.Sch.Commands.Editors
{
    public class EditorHarnessEntry : EditorBasicEntry
    {
        protected override IGraphicalObject RegisterReplicateInContainer(ISCH_GraphicalViewInterface view, ISchDocument schDocument, IGraphicalObject globalObject, IGraphicalObject container)
        {
            // When the entry's harness type matches its connector's, ignoring case, the entry's
            // type is cleared before the base call registers it.
            if (globalObject is ISchHarnessEntry harnessEntry &&
                container is ISchHarnessConnector harnessConnector &&
                string.Equals(harnessConnector.GetState_HarnessType(), harnessEntry.GetState_HarnessType(), StringComparison.OrdinalIgnoreCase))
            {
                harnessEntry.SetState_HarnessType(string.Empty);
            }

            base.RegisterReplicateInContainer(view, schDocument, globalObject, container);
            // Returns null no matter what the base call produced.
            return null;
        }

        protected override Task<ChooseObjectByRollOverResult> ChooseContainerByRollOverAsync(IGraphicalObject graphicalObject, ISchDocument document, ISCH_GraphicalViewInterface view, string parameters)
        {
            // Only harness connectors can be chosen as the container.
            TObjectSet choiceSet = new TObjectSet(new[] { TObjectId.eHarnessConnector });
            // ModalMode is passed through, so the roll-over choice follows the editor's current
            // mode.
            return ChooseGrafObjectByRollOverAsync(document, choiceSet, "Choose sheet symbol...", graphicalObject, ModalMode);
        }
    }
}
