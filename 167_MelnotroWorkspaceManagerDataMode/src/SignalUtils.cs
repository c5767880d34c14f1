/*
 * Holds static helpers for the signal model. Comparison callbacks order the sorted node and signal
 * lists; SubNet builds its lists with CompareSignalNodes and CompareSignals. Other helpers derive
 * a node name from its net item, map electrical type to signal direction, pick the range-order
 * word, and spot subnets that hold only one unconnected item. Each comparer returns 0 when either
 * argument is not of its expected type, so mixed objects compare as equal.
 */
using DXP;
using RT_Workspace;
using SchematicExtensionAPIPack;
using Math = System.Math;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal static class SignalUtils
    {
        /// <summary>
        /// Each label is padded to five characters so that direction columns line up in text
        /// output.
        /// </summary>
        public static readonly string[] DirectionStrings = ["UnDef", "In   ", "Out  ", "InOut"];

        /// <summary>
        /// Sets downUp to "downto" or "to" from the two range ends. With two numbers, it is
        /// "downto" when first &gt;= last, so 7,0 and 3,3 give "downto" and 0,7 gives "to". With
        /// only the first numeric, it is "downto" when that number is above 0. With only the last
        /// numeric, it is "downto" when that number is 0 or less. With neither numeric, it is "to".
        /// </summary>
        public static void StringOrderTest(string first, string last, ref string downUp)
        {
            bool firstIsInt = int.TryParse(first, out int firstInt);
            bool lastIsInt = int.TryParse(last, out int lastInt);
            downUp = "to";
            if (firstIsInt && lastIsInt)
            {
                if (firstInt >= lastInt)
                {
                    downUp = "downto";
                }
            }
            else if (firstIsInt || lastIsInt)
            {
                if (firstIsInt)
                {
                    if (firstInt > 0)
                    {
                        downUp = "downto";
                    }
                }
                else if (lastInt <= 0)
                {
                    downUp = "downto";
                }
            }
        }

        public static int CompareGraphPorts(object object1, object object2)
        {
            if (object1 is SignalNode port1 && object2 is SignalNode port2)
            {
                // Graph ports are ordered only by the ids of their net items.
                return DocumentUtils.CompareNetItemsById(port1.NetItem, port2.NetItem);
            }
            return 0;
        }

        public static int CompareInstances(object object1, object object2)
        {
            if (object1 is Instance instance1 && object2 is Instance instance2)
            {
                return StringUtils.CompareText(instance1.GetName(), instance2.GetName());
            }
            return 0;
        }

        /// <summary>
        /// Two pins are ordered by designator and pin number, and other pairs by net item id. A tie
        /// then falls back to the two subnets' hash codes, so the same net item held by different
        /// subnets does not compare equal. A result of 0 marks two nodes as equal in the lists
        /// built with this comparer.
        /// </summary>
        public static int CompareSignalNodes(object object1, object object2)
        {
            int result = 0;
            if (object1 is SignalNode node1 && object2 is SignalNode node2)
            {
                if (node1.NetItem.ObjectKind == TWorkspaceObjectId.eIdPin && node2.NetItem.ObjectKind == TWorkspaceObjectId.eIdPin)
                {
                    result = InstanceUtils.CompareDesignatorAndPinNumbers((Pin)node1.NetItem, (Pin)node2.NetItem);
                }
                else
                {
                    result = DocumentUtils.CompareNetItemsById(node1.NetItem, node2.NetItem);
                }
                if (result == 0)
                {
                    result = CompareByPointer(node1.SubNet, node2.SubNet);
                }
            }
            return result;
        }

        public static int CompareByPointer(object object1, object object2)
        {
            // The sign of the hash-code difference gives the order; equal hash codes give 0.
            return object1.GetHashCode() - object2.GetHashCode();
        }

        /// <summary>
        /// Links are ordered by target node first, and the driver nodes decide only when the
        /// targets compare equal.
        /// </summary>
        public static int CompareSignalLinks(object object1, object object2)
        {
            int result = 0;
            if (object1 is SignalLink link1 && object2 is SignalLink link2)
            {
                result = CompareSignalNodes(link1.TargetNode, link2.TargetNode);
                if (result == 0)
                {
                    result = CompareSignalNodes(link1.DriverNode, link2.DriverNode);
                }
            }
            return result;
        }

        public static int CompareInstancesByKind(object object1, object object2)
        {
            if (object1 is Instance instance1 && object2 is Instance instance2)
            {
                return StringUtils.CompareText(instance1.InstanceType, instance2.InstanceType);
            }
            return 0;
        }

        public static int CompareSignals(object object1, object object2)
        {
            if (object1 is Signal signal1 && object2 is Signal signal2)
            {
                return StringUtils.CompareText(signal1.GetName(), signal2.GetName());
            }
            return 0;
        }

        public static string GetNameFromNetItem(NetItem netItem)
        {
            // A non-empty bus prefix wins; otherwise the net item's ID is used as the name.
            return !string.IsNullOrEmpty(netItem.BusPrefix) ? netItem.BusPrefix : netItem.ID;
        }

        public static TSignalDirection GetDirection(NetItem port)
        {
            var result = TSignalDirection.eSignalUndefined;
            // Input, output and IO map to the matching direction, and every other electrical type
            // gives eSignalUndefined.
            switch (port.Electric)
            {
                case TPinElectrical.eElectricInput:
                    result = TSignalDirection.eSignalInput;
                    break;
                case TPinElectrical.eElectricOutput:
                    result = TSignalDirection.eSignalOutput;
                    break;
                case TPinElectrical.eElectricIO:
                    result = TSignalDirection.eSignalInOut;
                    break;
            }
            return result;
        }

        /// <summary>
        /// returns true if the subnet is an unconnected set of pins
        /// </summary>
        /// <param name="subNet">the subnet to check</param>
        /// <returns>bool if true subnet only has unconnected pins</returns>
        public static bool SubNetIsUnconnectedPin(SubNet subNet)
        {
            // Counts as unconnected only when the subnet has exactly one node and one pin, sheet
            // entry or diagram connector node. A lone port or net label does not match. The three
            // join passes in SubNet return early for such subnets.
            if (subNet.Nodes().Count == 1)
            {
                if (subNet.PinNodes().Count == 1 || subNet.SheetEntryNodes().Count == 1 || subNet.DiagramConnectorNodes().Count == 1)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
