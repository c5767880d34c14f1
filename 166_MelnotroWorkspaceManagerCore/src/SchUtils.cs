/*
 * Answers two schematic questions: whether a workspace object id denotes a schematic document, and
 * whether a pin stands alone in its sub-net so it can be swapped on the schematic.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RT_Workspace;
using Rt_Schematic;

namespace Melnotro.WorkspaceManager.Core
{
    public static class SchUtils
    {
        private static List<TWorkspaceObjectId> schObjectIds;

        /// <summary>
        /// The id set is the classic schematic document ids plus the free schematic document id,
        /// fixed when the class is first used.
        /// </summary>
        static SchUtils()
        {
            schObjectIds = new List<TWorkspaceObjectId>(RT_Workspace.Consts.cClassicSchDocumentIds);
            schObjectIds.Add(TWorkspaceObjectId.wmFreeSchDocument);
        }

        public static bool ObjectIdIsSchDocument(TWorkspaceObjectId objectId)
        {
            return schObjectIds.Contains(objectId);
        }

        /// <summary>
        /// Counts are taken on the pin's logical owner net, limited to items that share the pin's
        /// sub-net index. A null pin, or a pin with no logical net, gives false.
        /// </summary>
        public static bool PinIsValidForSwappingOnSchematic(INetItem pin, INet net)
        {
            if (pin == null) return false;

            int logicalNetSubNetIndexNumberOfNetItems = 0;
            int logicalNetSubNetIndexNumberOfNetItemsWithLables = 0;
            int logicalNetSubNetIndexNumberOfPins = 0;

            int subNetIndex = pin.DM_NetIndex_SubNet();
            if (pin.DM_OwnerNetLogical() == null) return false;
            net = pin.DM_OwnerNetLogical();

            int itemsCount = net.DM_AllNetItemCount();
            for (int i = 0; i < itemsCount; i++)
            {
                if (net.DM_AllNetItems(i).DM_NetIndex_SubNet() == subNetIndex)
                {
                    logicalNetSubNetIndexNumberOfNetItems++;
                }
            }

            int labelsCount = net.DM_NetLabelCount();
            for (int i = 0; i < labelsCount; i++)
            {
                if (net.DM_NetLabels(i).DM_NetIndex_SubNet() == subNetIndex)
                {
                    logicalNetSubNetIndexNumberOfNetItemsWithLables++;
                }
            }

            int pinsCount = net.DM_PinCount();
            for (int i = 0; i < pinsCount; i++)
            {
                if (net.DM_Pins(i).DM_NetIndex_SubNet() == subNetIndex)
                {
                    logicalNetSubNetIndexNumberOfPins++;
                }
            }

            // True only with exactly one pin, at most one net label and no other items in the
            // sub-net. One pin and one label among two items passes. One pin, no labels and two
            // items fails, and so does a second pin.
            return logicalNetSubNetIndexNumberOfPins == 1 &&
                logicalNetSubNetIndexNumberOfNetItemsWithLables <= 1 &&
                logicalNetSubNetIndexNumberOfNetItemsWithLables + logicalNetSubNetIndexNumberOfPins ==
                logicalNetSubNetIndexNumberOfNetItems;
        }
    }
}
