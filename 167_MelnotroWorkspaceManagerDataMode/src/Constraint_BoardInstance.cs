/*
 * Represents one placed copy of a board. It is named by a constraint group carrying a PCB
 * parameter and turns that board's buffered groups into connection objects attached to the
 * instance's connectors. ImportFrom_ConstraintGroup must run first: it binds the board by name and
 * creates one connector per connector-kind group, and ElaborationConnections needs both.
 * ElaborationConnections then turns each non-inferred board group into a port bus, a port
 * connection, a connector-to-connector link or a pin connection, and keeps a copy of any group it
 * cannot place as unused. Each connection object is shared by its connectors, its bus and this
 * instance's list. Export resolves buses and connections into groups and emits port groups both
 * unscoped and prefixed with the instance name. A name-to-owner map shared across instances
 * decides which owner emits each unscoped port name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DXP;
using Melnotro.Dxp.Interfaces.Delphi.Types;
using Melnotro.Edp.Interfaces.Delphi.Types;
using Melnotro.Dxp.Classes.Delphi;
using Melnotro.Edp.Classes.Delphi;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class Constraint_BoardInstance
    {
        /// <summary>
        /// CreateConnectors fills this list, and FindConnector searches it. Connections that name a
        /// connector not found here are dropped.
        /// </summary>
        public List<Constraint_Connector> FConnectors;
        public Constraint_Board FConstraintBoard;
        /// <summary>
        /// Holds copies of board groups that elaboration could not turn into connections. They are
        /// exported unchanged apart from port scoping.
        /// </summary>
        public List<ConstraintGroup> FConstraintUnusedGroupsBuffer;
        /// <summary>
        /// Holds one entry per bus-shaped port group. Each entry keeps that bus's own port
        /// connections.
        /// </summary>
        public List<Constraint_PortBus> FPortBuses;
        /// <summary>
        /// Holds every connection this instance created, including the bit connections that also
        /// sit in a port bus.
        /// </summary>
        public List<Constraint_Connection> FConnections;
        /// <summary>
        /// Holds the TargetId of the group that created the instance, which is used as the scope
        /// prefix of exported port names.
        /// </summary>
        public string FName;

        public Constraint_BoardInstance()
        {
            FConstraintBoard = null;
            FConnectors = new List<Constraint_Connector>();
            FConnections = new List<Constraint_Connection>();
            FConstraintUnusedGroupsBuffer = new List<ConstraintGroup>();
            FPortBuses = new List<Constraint_PortBus>();
        }

        /// <summary>
        /// Offers the group to each connector in turn and stops at the first one that accepts it.
        /// Returns false when none accepts it or there are no connectors.
        /// </summary>
        public bool ImportFrom_ConnectorMap(ConstraintGroup aConstraintGroup, List<Constraint_BoardInstance> aConstraintBoardInstances)
        {
            for (int j = 0, k = FConnectors.Count; j < k; j++)
            {
                if (FConnectors[j].ImportFrom_ConnectorMap(aConstraintGroup, aConstraintBoardInstances))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// FConstraintBoard is read without a null check, so a board must be bound first. Inferred
        /// groups are skipped completely and are neither elaborated nor kept as unused. A
        /// connection group with ConnectTo becomes a connector link. Otherwise, if it has a
        /// pin-number parameter, it becomes pin connections. Other kinds and failed elaborations
        /// are kept as unused copies.
        /// </summary>
        public void ElaborationConnections()
        {
            for (int j = 0, k = FConstraintBoard.FConstraintGroupsBuffer.Count; j < k; j++)
            {
                ConstraintGroup constraintGroup = FConstraintBoard.FConstraintGroupsBuffer[j];
                bool lDone = false;
                if (!constraintGroup.IsInferredObject)
                {
                    switch (constraintGroup.TargetKind)
                    {
                        case RT_Workspace.TWorkspaceObjectId.eIdPort:
                            lDone = ElaborationConnectionToPort(constraintGroup);
                            break;
                        case RT_Workspace.TWorkspaceObjectId.eIdConnection:
                            if (constraintGroup.GetParameterByName(ConstraintUtils.ParamConnectTo) != null)
                            {
                                lDone = ElaborationConnectionToConnector(constraintGroup);
                            }
                            else if (constraintGroup.GetParameterByName(ConstraintUtils.ParamPinNum) != null)
                            {
                                lDone = ElaborationConnectionToPin(constraintGroup);
                            }
                            break;
                    }
                    if (!lDone)
                    {
                        FConstraintUnusedGroupsBuffer.Add(constraintGroup.Replicate());
                    }
                }
            }
        }

        /// <summary>
        /// Three kinds of port target are handled. A bus port with a comma list in ConnectTo maps
        /// each bit to its own listed connection. A bus port with one ConnectTo, such as
        /// "J1-[0..7]" or "J1-5", maps its bits onto consecutive connector indices. A plain port
        /// maps to a single connection. Returns false when a bus port's ConnectTo is empty or has
        /// no '-', or when a plain port's ConnectTo has no '-'.
        /// </summary>
        private bool ElaborationConnectionToPort(ConstraintGroup aConstraintGroup)
        {
            if (aConstraintGroup == null)
            {
                return false;
            }
            string name = null, from = null, to = null;
            string lConnector = null;
            int lFromIndex = 0;
            int lToIndex = 0;
            // The name and both bound strings come from GetBusPrefixAndRangeFromString. Bounds
            // that do not parse as integers become 0.
            if (BasicUtils.GetBusPrefixAndRangeFromString(aConstraintGroup.TargetId, ref name, ref from, ref to))
            {
                int lFrom = 0;
                if (!int.TryParse(from, out lFrom))
                {
                    lFrom = 0;
                }
                int lTo = 0;
                if (!int.TryParse(to, out lTo))
                {
                    lTo = 0;
                }
                string lConnectionsString = GetConnectTo(aConstraintGroup);
                if (!string.IsNullOrEmpty(lConnectionsString))
                {
                    // FromIndex and ToIndex are only set by this bloody DecodeConnectionBus || ConstraintUtils.DecodeConnection calls
                    if (lConnectionsString.IndexOf(",") >= 0)
                    {
                        TStringList lConnections = new TStringList();
                        lConnections.DelimitedText = GetConnectTo(aConstraintGroup);
                        // The list is given the bus width as its expected length, so port
                        // "D[3..0]" expects 4 entries.
                        BasicUtils.FillListToFull(lConnections, Math.Abs(lFrom - lTo) + 1, true);
                        // After the swap, the bounds run low to high and entry j - lFrom belongs
                        // to bit j, whichever way the range was written. For "D[3..0]" with
                        // "J1-10,J1-11,J1-12,J1-13", D0 gets J1-10 and D3 gets J1-13. Entries
                        // without '-' are skipped.
                        if (lFrom > lTo)
                        {
                            RtUtils.Swap(ref lFrom, ref lTo);
                        }
                        Constraint_PortBus portBus = new Constraint_PortBus();
                        // EncodeBus gets the larger bound first, so the bus is named high to low,
                        // as in "D[3..0]".
                        portBus.FBusName = ConstraintUtils.EncodeBus(name, lTo, lFrom);
                        for (int j = lFrom; j <= lTo; j++)
                        {
                            if (ConstraintUtils.DecodeConnection(lConnections[j - lFrom], ref lConnector, ref lFromIndex))
                            {
                                AddConnectionToPort(name, j, lConnector, lFromIndex, aConstraintGroup, portBus);
                            }
                        }
                        FPortBuses.Add(portBus);
                        return true;
                    }
                    else if (DecodeConnectionBus(lConnectionsString, ref lConnector, ref lFromIndex, ref lToIndex))
                    {
                        // The port is walked from its low bit. When the port bounds are swapped,
                        // the connector bounds are swapped too so the pairing holds. For port
                        // "D[7..0]" with "J1-[10..17]", the swap gives port 0..7 and connector
                        // 17..10 with step -1, so D0 maps to J1-17 and D7 to J1-10. A single index
                        // such as "J1-5" gives D0 to J1-5, D1 to J1-6, and so on.
                        int lStep = 1;
                        if (lFrom > lTo)
                        {
                            RtUtils.Swap(ref lFrom, ref lTo);
                            RtUtils.Swap(ref lFromIndex, ref lToIndex);
                        }
                        if (lFromIndex > lToIndex)
                        {
                            lStep = -lStep;
                        }
                        Constraint_PortBus portBus = new Constraint_PortBus();
                        portBus.FBusName = ConstraintUtils.EncodeBus(name, lTo, lFrom);
                        for (int j = lFrom; j <= lTo; j++)
                        {
                            AddConnectionToPort(name, j, lConnector, lFromIndex + lStep * (j - lFrom), aConstraintGroup, portBus);
                        }
                        FPortBuses.Add(portBus);
                        return true;
                    }
                }
            }
            else if (ConstraintUtils.DecodeConnection(GetConnectTo(aConstraintGroup), ref lConnector, ref lFromIndex))
            {
                AddConnectionToPort(aConstraintGroup.TargetId, -1, lConnector, lFromIndex, aConstraintGroup, null);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Links two connectors bit by bit. The second connector's index steps up or down to follow
        /// its own range direction. For example, "J1-[0..3]" with ConnectTo "J2-[7..4]" pairs J1-0
        /// with J2-7 up to J1-3 with J2-4. A target without '-' is linked as a whole, with the
        /// ConnectTo text as the second connector name and both indices -1. Returns false only when
        /// the target decodes but ConnectTo does not.
        /// </summary>
        private bool ElaborationConnectionToConnector(ConstraintGroup aConstraintGroup)
        {
            if (aConstraintGroup == null)
            {
                return false;
            }
            string lConnector1 = null, lConnector2 = null;
            int lConnector1Index1 = 0, lConnector1Index2 = 0;
            int lConnector2Index1 = 0, lConnector2Index2 = 0;
            if (DecodeConnectionBus(aConstraintGroup.TargetId, ref lConnector1, ref lConnector1Index1, ref lConnector1Index2))
            {
                if (DecodeConnectionBus(GetConnectTo(aConstraintGroup), ref lConnector2, ref lConnector2Index1, ref lConnector2Index2))
                {
                    int step = 1;
                    if (lConnector1Index1 > lConnector1Index2)
                    {
                        RtUtils.Swap(ref lConnector1Index1, ref lConnector1Index2);
                        RtUtils.Swap(ref lConnector2Index1, ref lConnector2Index2);
                    }
                    if (lConnector2Index1 > lConnector2Index2)
                    {
                        step = -step;
                    }
                    for (int j = lConnector1Index1, k = lConnector1Index2; j <= k; j++)
                    {
                        AddConnectionToConnector(lConnector1, j, lConnector2, lConnector2Index1 + step * (j - lConnector1Index1), null);
                    }
                    return true;
                }
            }
            else
            {
                AddConnectionToConnector(aConstraintGroup.TargetId, -1, GetConnectTo(aConstraintGroup), -1, null);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The pin-number parameter lists one pin per connector bit. For "J1-[4..1]" with pins
        /// "A,B,C,D", the bounds become 1..4 and the list goes through ReverseList, so J1-1 is
        /// paired with list entry 0 after that step. Returns false when the target has no '-'.
        /// </summary>
        private bool ElaborationConnectionToPin(ConstraintGroup aConstraintGroup)
        {
            Parameter lParameter = aConstraintGroup.GetParameterByName(ConstraintUtils.ParamPinNum);
            if (lParameter == null)
            {
                return false;
            }
            TStringList lPinNums = new TStringList();
            lPinNums.DelimitedText = lParameter.Value;
            string lConnector = null;
            int lConnectorIndex1 = 0, lConnectorIndex2 = 0;
            if (DecodeConnectionBus(aConstraintGroup.TargetId, ref lConnector, ref lConnectorIndex1, ref lConnectorIndex2))
            {
                BasicUtils.FillListToFull(lPinNums, Math.Abs(lConnectorIndex2 - lConnectorIndex1) + 1, true);
                if (lConnectorIndex1 > lConnectorIndex2)
                {
                    RtUtils.Swap(ref lConnectorIndex1, ref lConnectorIndex2);
                    BasicUtils.ReverseList(lPinNums);
                }
                for (int j = lConnectorIndex1, k = lConnectorIndex2; j <= k; j++)
                {
                    AddConnectionToPin(lPinNums[j - lConnectorIndex1], lConnector, j, aConstraintGroup);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns an empty string when ConnectTo is missing or its value is null.
        /// </summary>
        private string GetConnectTo(ConstraintGroup aConstraintGroup)
        {
            Parameter lConnectTo = aConstraintGroup.GetParameterByName(ConstraintUtils.ParamConnectTo);
            return lConnectTo?.Value ?? string.Empty;
        }

        /// <summary>
        /// A connection to a connector this instance does not have is dropped without notice. For a
        /// bus bit, the copied group is renamed to the plain bit name: port "D" with index 3
        /// becomes "D3" with BusIndex 3. The connection is added to the connector, to the bus when
        /// one is given, and to this instance.
        /// </summary>
        private void AddConnectionToPort(string aPort, int aPortIndex, string aConnector, int aConnectorIndex, ConstraintGroup aConstraintGroup, Constraint_PortBus aBus)
        {
            if (aConstraintGroup == null)
            {
                return;
            }

            Constraint_Connector lConstraintConnector = FindConnector(aConnector);
            if (lConstraintConnector == null)
            {
                return;
            }

            ConstraintGroup newConstraintGroup = aConstraintGroup.Replicate();
            if (aPortIndex != -1)
            {
                newConstraintGroup.TargetId = $"{aPort}{aPortIndex}";
                newConstraintGroup.BusIndex = aPortIndex;
            }

            Constraint_ConnectionToPort newConnectionToPort = new Constraint_ConnectionToPort();
            newConnectionToPort.FConnector         = lConstraintConnector;
            newConnectionToPort.FIndex             = aConnectorIndex;
            newConnectionToPort.FConstraintGroup   = newConstraintGroup;
            newConnectionToPort.FPortBus           = aBus;

            lConstraintConnector.FConnections.Add(newConnectionToPort);
            if (aBus != null)
            {
                aBus.FConnectionToPorts.Add(newConnectionToPort);
            }
            FConnections.Add(newConnectionToPort);
        }

        /// <summary>
        /// Returns the first connector whose name matches by SameText, or null.
        /// </summary>
        public Constraint_Connector FindConnector(string aConnectorName)
        {
            for (int j = 0, k = FConnectors.Count; j < k; j++)
            {
                Constraint_Connector lConnector = FConnectors[j];
                if (StringUtils.SameText(lConnector.FName, aConnectorName))
                {
                    return lConnector;
                }
            }
            return null;
        }

        /// <summary>
        /// "J1-5" gives start and end 5, and "J1-[0..7]" gives start 0 and end 7. With no '-' it
        /// returns false. A bracketed part without ".." also returns false but leaves the connector
        /// name set. A start bound that fails to parse becomes 0, and an end bound that fails
        /// becomes -1. "J1-x" reads as start and end 0 and returns true.
        /// </summary>
        private bool DecodeConnectionBus(string aConnection, ref string aConnector, ref int aStartIndex, ref int aEndIndex)
        {
            aConnector  = string.Empty;
            aStartIndex = 0;
            aEndIndex   = -1;
            int n = aConnection.IndexOf(ConstraintUtils.ParamConnectionSeparator);
            if (n < 0)
            {
                return false;
            }
            aConnector = aConnection.Substring(0, n);

            string fromTo = aConnection.Substring(n + 1, aConnection.Length - n - 1);
            if (fromTo.StartsWith("[") && fromTo.EndsWith("]"))
            {
                int i = fromTo.IndexOf("..");
                if (i < 0)
                {
                    return false;
                }
                if (!int.TryParse(fromTo.Substring(1, i - 1), out aStartIndex))
                {
                    aStartIndex = 0;
                }
                if (!int.TryParse(fromTo.Substring(i + 2, fromTo.Length - i - 3), out aEndIndex))
                {
                    aEndIndex = -1;
                }
                return true;
            }
            if (!int.TryParse(fromTo, out aStartIndex))
            {
                aStartIndex = 0;
            }
            aEndIndex = aStartIndex;
            return true;
        }

        /// <summary>
        /// Nothing is added unless both names resolve in this instance. The same link object goes
        /// to both connectors and once to this instance.
        /// </summary>
        private void AddConnectionToConnector(string aConnector1, int aConnectorIndex1, string aConnector2, int aConnectorIndex2, ConstraintGroup aConstraintGroup)
        {
            Constraint_Connector constraint_Connector = FindConnector(aConnector1);
            Constraint_Connector constraint_Connector2 = FindConnector(aConnector2);
            if (constraint_Connector == null || constraint_Connector2 == null)
            {
                return;
            }
            Constraint_ConnectionToConnector lNewConnectionToConnector = new Constraint_ConnectionToConnector();
            lNewConnectionToConnector.FConnector1 = constraint_Connector;
            lNewConnectionToConnector.FConnector2 = constraint_Connector2;
            lNewConnectionToConnector.FIndex1 = aConnectorIndex1;
            lNewConnectionToConnector.FIndex2 = aConnectorIndex2;
            constraint_Connector.FConnections.Add(lNewConnectionToConnector);
            constraint_Connector2.FConnections.Add(lNewConnectionToConnector);
            FConnections.Add(lNewConnectionToConnector);
        }

        /// <summary>
        /// The copied group's target becomes "connector-index" and its pin-number value becomes the
        /// single pin. Connector J1, index 2 and pin C give target "J1-2" with pin value C.
        /// </summary>
        private void AddConnectionToPin(string aPin, string aConnector, int aConnectorIndex, ConstraintGroup aConstraintGroup)
        {
            if (aConstraintGroup == null)
            {
                return;
            }
            Constraint_Connector constraint_Connector = FindConnector(aConnector);
            if (constraint_Connector == null)
            {
                return;
            }
            Constraint_ConnectionToPin lNewConnectionToPin = new Constraint_ConnectionToPin();
            lNewConnectionToPin.FConnector = constraint_Connector;
            lNewConnectionToPin.FIndex = aConnectorIndex;
            lNewConnectionToPin.FConstraintGroup = aConstraintGroup.Replicate();
            lNewConnectionToPin.FConstraintGroup.TargetId = ConstraintUtils.EncodeConnection(aConnector, aConnectorIndex);
            lNewConnectionToPin.FConstraintGroup.GetParameterByName(ConstraintUtils.ParamPinNum).Value = aPin;
            constraint_Connector.FConnections.Add(lNewConnectionToPin);
            FConnections.Add(lNewConnectionToPin);
        }

        /// <summary>
        /// Emits resolved port buses, then resolved connections, then unused groups, and the helper
        /// skips null results. aPortNames is shared across one export run, so export order decides
        /// which instance owns an unscoped port name.
        /// </summary>
        public void ExportTo_ConstraintGroups(List<ConstraintGroup> aConstraintGroups, Dictionary<string, Constraint_BoardInstance> aPortNames)
        {
            for (int j = 0, k = FPortBuses.Count; j < k; j++)
            {
                ConstraintGroup constraintGroup = FPortBuses[j].ResolvePhysicalLink();
                AddConstraintGroupToList(constraintGroup, aConstraintGroups, aPortNames);
            }
            for (int j = 0, k = FConnections.Count; j < k; j++)
            {
                ConstraintGroup constraintGroup = FConnections[j].ResolvePhysicalLink();
                AddConstraintGroupToList(constraintGroup, aConstraintGroups, aPortNames);
            }
            for (int j = 0, k = FConstraintUnusedGroupsBuffer.Count; j < k; j++)
            {
                AddConstraintGroupToList(FConstraintUnusedGroupsBuffer[j], aConstraintGroups, aPortNames);
            }
        }

        /// <summary>
        /// Non-port groups are copied unchanged. A port group is copied unscoped only if this
        /// instance is the first to export its name, or already owns that name. A name already
        /// claimed by a board export (null owner) or by another instance is not repeated. Every
        /// port group is also added with the instance scope: instance "U1" and port "D3" give
        /// "U1.D3".
        /// </summary>
        private void AddConstraintGroupToList(ConstraintGroup aConstraintGroup, List<ConstraintGroup> aConstraintGroups, Dictionary<string, Constraint_BoardInstance> aPortNames)
        {
            if (aConstraintGroup == null)
            {
                return;
            }
            if (aConstraintGroups == null)
            {
                return;
            }
            if (aConstraintGroup.TargetKind == RT_Workspace.TWorkspaceObjectId.eIdPort)
            {
                if (!aPortNames.TryGetValue(aConstraintGroup.TargetId, out Constraint_BoardInstance lInstance))
                {
                    aConstraintGroups.Add(aConstraintGroup.Replicate());
                    aPortNames[aConstraintGroup.TargetId] = this;
                }
                else if (lInstance == this)
                {
                    aConstraintGroups.Add(aConstraintGroup.Replicate());
                }
                ConstraintGroup newConstraintGroup = aConstraintGroup.Replicate();
                newConstraintGroup.TargetId = $"{FName}{ConstraintUtils.ScopeSeparator}{newConstraintGroup.TargetId}";
                aConstraintGroups.Add(newConstraintGroup);
            }
            else
            {
                aConstraintGroups.Add(aConstraintGroup.Replicate());
            }
        }

        /// <summary>
        /// Needs a PCB parameter naming the board and a non-empty TargetId for the instance name.
        /// FName is set before the board lookup, so it stays set even when no board matches. On a
        /// match, the board's instance count rises, which stops the board from exporting its own
        /// buffer, and connectors are built from the board's buffer.
        /// </summary>
        public bool ImportFrom_ConstraintGroup(ConstraintGroup aConstraintGroup, List<Constraint_Board> aConstraintBoards)
        {
            if (aConstraintGroup == null)
            {
                return false;
            }
            Parameter lParameter = aConstraintGroup.GetParameterByName(ConstraintUtils.ParamPCB);
            if (lParameter == null)
            {
                return false;
            }
            if (string.IsNullOrEmpty(aConstraintGroup.TargetId))
            {
                return false;
            }
            FName = aConstraintGroup.TargetId;
            string boardName = lParameter.Value;
            for (int i = 0, j = aConstraintBoards.Count; i < j; i++)
            {
                Constraint_Board constraintBoard = aConstraintBoards[i];
                if (StringUtils.SameText(constraintBoard.GetTargetBoardName(), boardName))
                {
                    FConstraintBoard = constraintBoard;
                    FConstraintBoard.FInstanceCount++;
                    CreateConnectors(FConstraintBoard);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds one connector per connector-kind group in the board buffer, named by its TargetId
        /// and owned by this instance.
        /// </summary>
        public void CreateConnectors(Constraint_Board aConstraintBoard)
        {
            for (int j = 0, k = aConstraintBoard.FConstraintGroupsBuffer.Count; j < k; j++)
            {
                ConstraintGroup lConstraintGroup = aConstraintBoard.FConstraintGroupsBuffer[j];
                if (lConstraintGroup.TargetKind == RT_Workspace.TWorkspaceObjectId.eIdConnector)
                {
                    Constraint_Connector newConnector = new Constraint_Connector(this);
                    newConnector.FName = lConstraintGroup.TargetId;
                    FConnectors.Add(newConnector);
                }
            }
        }

    }

}
