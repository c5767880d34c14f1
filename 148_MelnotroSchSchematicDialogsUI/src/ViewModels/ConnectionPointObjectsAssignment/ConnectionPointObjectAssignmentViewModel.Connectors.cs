using Rt_Schematic;
using SCHInterfaces;
using System.Collections.Generic;

namespace Melnotro.Sch.SchematicDialogs.UI.ViewModels.ConnectionPointObjectsAssignment
{
    public partial class ConnectionPointObjectAssignmentViewModel
    {
        /// <summary>
        /// The objects of the connection point's document that can be assigned to it (harness
        /// components, splices and taps, no-connects, shields), first level only, in document order.
        /// Read once per Init; each is kept by its unique id.
        /// </summary>
        private List<SchHarnessConnectionPointConnectorAssignment> AllConnectors()
        {
            if (allConnectors != null)
            {
                return allConnectors;
            }

            allConnectors = new List<SchHarnessConnectionPointConnectorAssignment>();
            connectors.Clear();
            var document = Document;
            if (document == null)
            {
                return allConnectors;
            }

            ISch_Iterator iterator = document.SchIterator_Create();
            try
            {
                iterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
                for (var schObject = iterator.FirstSchObject(); schObject != null; schObject = iterator.NextSchObject())
                {
                    if (schObject is ISch_HarnessComponent || schObject is ISch_HarnessSpliceData || schObject is ISch_HarnessNoConnectData ||
                        schObject is ISch_HarnessShieldData || schObject is ISchHarnessShieldData)
                    {
                        connectors[schObject.GetState_UniqueId()] = schObject;
                        allConnectors.Add(new SchHarnessConnectionPointConnectorAssignment(schObject, connectionPoint, document, this));
                    }
                }
            }
            finally
            {
                document.SchIterator_Destroy(ref iterator);
            }

            return allConnectors;
        }
    }
}
