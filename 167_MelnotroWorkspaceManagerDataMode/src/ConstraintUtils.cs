/*
 * Merges neighbouring constraint groups in a list when they have the same target kind and id, and
 * builds and splits the text forms used for buses, connections ("connector-index") and
 * board-qualified connectors ("board.connector"). EncodeConnection and DecodeConnection use the
 * same '-' separator, so one reads back what the other writes.
 */
using System;

using Melnotro.Dxp.Interfaces.Delphi.Types;
using Melnotro.Edp.Interfaces.Delphi.Types;

using DXP;
using static DXP.Utils;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// This class contains some utility routines specific to Constraint class of objects.
    /// </summary>
    internal static class ConstraintUtils
    {
        public const string ParamConnectTo = "ConnectTo";
        public const string ParamPinNum    = "FPGA_PINNUM";
        public const string ParamPCB       = "PCB";

        /// <summary>
        /// '-' joins a connector and its index, as in "J1-4"; the '.' constants split a board from
        /// its connector and an instance scope from a port name.
        /// </summary>
        public const char ParamConnectionSeparator = '-';
        public const char ParamConnectorSeparator = '.';
        public const char ScopeSeparator = '.';

        /// <summary>
        /// Compares each group only with the next one. When the two are equal, the first group's
        /// parameters move into the second and its slot is set to null, so a run of equal groups
        /// ends up in the last group of the run. Duplicates that are not next to each other stay
        /// apart, so the list must be sorted by the same comparer. With fewer than two items k is
        /// below zero and the loop does not run. Pack is called afterwards on the list with its
        /// nulled slots.
        /// </summary>
        public static void MergeConstraints(ConnectiveList list)
        {
            for (int j = 0, k = list.Count - 2; j <= k; j++)
            {
                var group = (ConstraintGroup)list[j];
                var nextGroup = (ConstraintGroup)list[j + 1];
                if (CompareConstraintGroups(group, nextGroup) == 0)
                {
                    nextGroup.Parameters.ImportContentsFromAnotherList(group.Parameters);
                    group.Parameters.DeleteAll();
                    group = null;
                    list[j] = null;
                }
            }
            list.Pack();
        }

        /// <summary>
        /// Compares by TargetKind difference first and then by TargetId through the alphanumeric
        /// comparer, and 0 means same kind and id. If either argument is not a ConstraintGroup,
        /// null included, the result stays 0.
        /// </summary>
        public static int CompareConstraintGroups(object object1, object object2)
        {
            int result = 0;
            ConstraintGroup constraintGroup1 = object1 as ConstraintGroup;
            if (constraintGroup1 != null)
            {
                ConstraintGroup constraintGroup2 = object2 as ConstraintGroup;
                if (constraintGroup2 != null)
                {
                    result = constraintGroup1.TargetKind - constraintGroup2.TargetKind;
                    if (result == 0)
                    {
                        result = AlphaNumericDelphiLikeComparator.Compare(constraintGroup1.TargetId, constraintGroup2.TargetId);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// ("D", 3, 3) gives "D3" and ("D", 7, 0) gives "D[7..0]". The first index argument is
        /// always written first.
        /// </summary>
        public static string EncodeBus(string aBusName, int aHighIndex, int aLowIndex)
        {
            if (aHighIndex == aLowIndex)
            {
                return $"{aBusName}{aHighIndex}";
            }
            return $"{aBusName}[{aHighIndex}..{aLowIndex}]";
        }

        public static string EncodeConnection(string aConnector, int aIndex)
        {
            return $"{aConnector}{ParamConnectionSeparator}{aIndex}";
        }

        /// <summary>
        /// "J1-12" splits at the first '-' into "J1" and 12. With no '-' it returns false, with the
        /// connector empty and the index -1. If the text after the '-' is not an integer, such as
        /// "J1-[0..3]", it still returns true but the index is -1.
        /// </summary>
        public static bool DecodeConnection(string aConnection, ref string aConnector, ref int aIndex)
        {
            aConnector = string.Empty;
            aIndex     = -1;
            int n = aConnection.IndexOf(ParamConnectionSeparator);
            if (n < 0)
            {
                return false;
            }
            aConnector =                                         aConnection.Substring(0, n);
            if (!int.TryParse(aConnection.Substring(n + 1, aConnection.Length - n - 1), out aIndex))
            {
                aIndex = -1;
            }
            return true;
        }

        /// <summary>
        /// "B1.J1" splits at the first '.' into "B1" and "J1". Nothing is returned, so a missing
        /// '.' shows only as both outputs being empty.
        /// </summary>
        public static void DecodeConnector(string aAbsoluteConnectorString, ref string aBoard, ref string aConnector)
        {
            aBoard     = string.Empty;
            aConnector = string.Empty;
            int n = aAbsoluteConnectorString.IndexOf(ParamConnectorSeparator);
            if (n < 0)
            {
                return;
            }
            aBoard = aAbsoluteConnectorString.Substring(0, n);
            aConnector = aAbsoluteConnectorString.Substring(n + 1, aAbsoluteConnectorString.Length - n - 1);
        }

    }

}
