/*
 * When a harness component is removed during synchronization, any harness layout connection points
 * beside it in the same owner container are unregistered first, and then the base remove action
 * runs. A connection point is removed only if it has exactly one connector, that connector's
 * unique id equals the component's, and its pin count equals the number of harness pins directly
 * under the component. If the layout object is not a harness component, only the base removal
 * runs.
 */
#region Using directives.

using System;
using System.Linq;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.DataModel.Iterator;

using Melnotro.Har.Core.Synchronization.Actions;
using RT_SchDataModel;

#endregion

namespace Melnotro.Har.Core.Synchronization
{
    internal class HarnessSynchronizationRemoveHarnessComponent : HarnessSynchronizationRemoveAction
    {
        public HarnessSynchronizationRemoveHarnessComponent(IIdSynchronizer idSynchronizer, ISchDataContainer layoutObject)
            : base(idSynchronizer, layoutObject)
        {
        }

        /// <summary>
        /// The base action runs only after the connection-point scan has finished.
        /// </summary>
        public override void Execute()
        {
            RemoveAssociatedConnectionPoint();
            base.Execute(); //deleting hc after the cp, so connectors can be accessed
        }

        private void RemoveAssociatedConnectionPoint()
        {
            // For any other layout object, no connection point is scanned.
            ISchDataHarnessComponent localComponent = LayoutObject as ISchDataHarnessComponent;
            if (localComponent == null)
            {
                return;
            }
            // Only the direct children of the component's owner container are scanned, and only
            // those of the connection-point object kind.
            SchDataIterator iterator = new SchDataIterator(LayoutObject.GetOwnerContainer());
            iterator.SetDepth(TLookupDepth.eLookupFirstLevel);
            iterator.AddObjectIdFilter(new Rt_Schematic.TObjectSet(new Rt_Schematic.TObjectId[] {Rt_Schematic.TObjectId.eHarnessLayoutConnectionPoint}));
            foreach (ISchDataObject connectionPoint in iterator)
            {
                ISchDataHarnessLayoutConnectionPoint point = connectionPoint as ISchDataHarnessLayoutConnectionPoint;
                if (point == null)
                {
                    continue;
                }

                // A point with zero or several connectors can never match, because the check below
                // reads only its single connector.
                if (point.Connectors.Count!=1)
                {
                    continue;
                }

                var connectionPointConnector = point.Connectors[0];

                // Both values must agree: a connector that stores this component's id with 4 pins
                // is kept when the component now has 5 pins.
                if (connectionPointConnector.GetState_UniqueId() != LayoutObject.GetUniqueId()||
                    connectionPointConnector.GetState_PinsCount() != GetPinCount(localComponent))
                {   
                    continue;
                }
                // Every matching point is unregistered, not just the first. If the document owner
                // is not an ISchDocument, nothing is unregistered.
                var doc = LayoutObject.GetOwnerDocumentOwner() as SCHInterfaces.ISchDocument;
                if (doc != null)
                    doc.I_UnRegisterFromDocument(connectionPoint.GetOwner() as SCHInterfaces.IBasicContainer);
            }
        }

        /// <summary>
        /// Counts only the pins one level below the component. It is recomputed for each candidate
        /// connector.
        /// </summary>
        private int GetPinCount(ISchDataHarnessComponent harnessComponent)
        {
            SchDataIterator iterator = new SchDataIterator(harnessComponent);
            iterator.SetDepth(TLookupDepth.eLookupFirstLevel);
            iterator.AddObjectIdFilter(new Rt_Schematic.TObjectSet(new Rt_Schematic.TObjectId[] { Rt_Schematic.TObjectId.eHarnessPin }));

            return iterator.Count();
        }
    }
}
