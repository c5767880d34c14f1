/*
 * Collects conflicting harness definitions for one harness ID, together with the harness connector
 * instances involved. It then exposes them as related objects.
 */
using DXP;
using RT_Workspace;
using static RT_Workspace.Consts;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class Violation_ConflictingHarnessDefinitions : Violation
    {
        public string HarnessID;

        public ConnectiveList HarnessDefinitions;

        public ConnectiveList HarnessConnectors;

        public Violation_ConflictingHarnessDefinitions(Connective aDocument, string aHarnessID, Connective aProjectHarnessDefinition, ConnectiveList aConflictsList) : base(aDocument, TErrorKind.eConflictingHarnessDefinition)
        {
            HarnessID = aHarnessID;
            // Both lists start empty, so they exist even when the constructor returns early.
            HarnessDefinitions = new ConnectiveList(aDocument);
            HarnessConnectors = new ConnectiveList(aDocument);
            // Without a project definition, the violation keeps empty lists and no related
            // objects.
            if (aProjectHarnessDefinition == null)
            {
                return;
            }

            // The project's definition is stored as a replica and always comes first in
            // HarnessDefinitions.
            HarnessDefinitions.Add(((HarnessDefinition)aProjectHarnessDefinition).Replicate());
            // With no conflicts, the constructor returns before the related-object loops.
            // HarnessDefinitions then holds the project replica, but no related objects are added.
            if (aConflictsList.Count <= 0)
            {
                return;
            }

            for (int i = 0, loopTo = aConflictsList.Count; i < loopTo; i++)
            {
                Connective o = (Connective)aConflictsList[i];
                // Only definitions from a document other than the project definition's are
                // replicated. Harness connector instances are kept as they are, and every other
                // object is ignored.
                if (o.ObjectKind == TWorkspaceObjectId.eIdHarnessDefinition && o.OwnerDocument != aProjectHarnessDefinition.OwnerDocument)
                {
                    HarnessDefinitions.Add(((HarnessDefinition)o).Replicate());
                }
                else if (o is HarnessConnectorInstance)
                {
                    HarnessConnectors.Add(o);
                }
            }

            // All definitions are added as related objects first, then all connectors, so the
            // message cross-probes to the project definition's replica.
            for (int i = 0, loopTo1 = HarnessDefinitions.Count; i < loopTo1; i++)
            {
                AddRelatedObject((Connective)HarnessDefinitions[i]);
            }

            for (int i = 0, loopTo2 = HarnessConnectors.Count; i < loopTo2; i++)
            {
                AddRelatedObject((Connective)HarnessConnectors[i]);
            }
        }

        public override string GetState_ErrorDetails()
        {
            string lDetailString = "Conflicting Harness Definition for " + HarnessID;
            return lDetailString;
        }
    }
}
