using System;
using System.Collections.Generic;
using System.Linq;
using RT_Workspace;
using DXP;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Class <c>Constraint_Connector</c> stores a connector of a board instance, its connections and the remote connector it is mated with.
    /// </summary>
    internal class Constraint_Connector
    {
        public List<Constraint_Connection> FConnections;
        public string FName;
        public Constraint_BoardInstance FConstraintBoardInstance;
        public Constraint_Connector FRemoteConnector;
        public Constraint_Connector(Constraint_BoardInstance aConstraintBoardInstance)
        {
            this.FName = string.Empty;
            this.FConstraintBoardInstance = aConstraintBoardInstance;
            this.FRemoteConnector = null;
            this.FConnections = new List<Constraint_Connection>();
        }

        /// <summary>
        /// Function to connect, using connector map, two connectors and cross reference them.
        /// </summary>
        /// <param name="aConstraintGroup">Constraint Group to parse into connection</param>
        /// <param name="aConstraintBoardInstances">List of Board instances to search for</param>
        /// <returns>Boolean of successful board/connector identification</returns>
        public bool ImportFrom_ConnectorMap(ConstraintGroup aConstraintGroup, List<Constraint_BoardInstance> aConstraintBoardInstances)
        {
            if (aConstraintGroup == null)
            {
                return false;
            }
            //Resolve target as "Connector" member validation    
            if (aConstraintGroup.TargetKind == TWorkspaceObjectId.eIdConnection)
            {
                //Resolve ConnectTo parameter to validate a connection has been made to be mapped
                Parameter vConnectToParameter = aConstraintGroup.GetParameterByName("ConnectTo");
                if (vConnectToParameter != null)
                {
                    //Decode board and connector names of both sides (BoardA.ConnectorA<-->BoardB.ConnectorB)
                    string vConnector1_Board = null;
                    string vConnector1_Connector = null;
                    ConstraintUtils.DecodeConnector(aConstraintGroup.TargetId, ref vConnector1_Board, ref vConnector1_Connector);
                    string vConnector2_Board = null;
                    string vConnector2_Connector = null;
                    ConstraintUtils.DecodeConnector(vConnectToParameter.Value, ref vConnector2_Board, ref vConnector2_Connector);
                    // The map can name this connector on either side, so both directions are
                    // tried; the first match wins.
                    return UpdateConnectorMap(vConnector1_Board, vConnector1_Connector, vConnector2_Board, vConnector2_Connector, aConstraintBoardInstances) || UpdateConnectorMap(vConnector2_Board, vConnector2_Connector, vConnector1_Board, vConnector1_Connector, aConstraintBoardInstances);
                }
            }
            return false;
        }

        /// <summary>
        /// Internal function to resolve a connector-to-connector link, appropriately updating the link from each connector
        /// </summary>
        /// <param name="aSelfBoard">Local device's name</param>
        /// <param name="aSelfConnector">Local device connector</param>
        /// <param name="aRemoteBoard">Remote device's name</param>
        /// <param name="aRemoteConnector">Remote device connector</param>
        /// <param name="aConstraintBoardInstances">List of all device instances</param>
        /// <returns>Successful link resolution</returns>
        private bool UpdateConnectorMap(string aSelfBoard, string aSelfConnector, string aRemoteBoard, string aRemoteConnector, List<Constraint_BoardInstance> aConstraintBoardInstances)
        {
            // Only the instance that owns the named connector accepts the map; every other
            // instance returns false, which lets the compiler move on to the next instance.
            if (StringUtils.SameText(aSelfBoard, this.FConstraintBoardInstance.FName) && StringUtils.SameText(aSelfConnector, this.FName))
            {
                for (int k = 0, l = aConstraintBoardInstances.Count; k < l; k++)
                {
                    Constraint_BoardInstance vConstraintBoardInstance = aConstraintBoardInstances[k];
                    if (StringUtils.SameText(vConstraintBoardInstance.FName, aRemoteBoard))
                    {
                        this.FRemoteConnector = vConstraintBoardInstance.FindConnector(aRemoteConnector);
                        if (this.FRemoteConnector != null)
                        {

                            // The link is set on both connectors so a trace can cross it from
                            // either end.
                            this.FRemoteConnector.FRemoteConnector = this;
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Finds the pin connected to a port (through connections) and returns pin reference
        /// </summary>
        /// <param name="aPort">Port for which corresponding pin is searched for</param>
        /// <returns>Port's corresponding pin</returns>
        public Constraint_ConnectionToPin FindPin(Constraint_ConnectionToPort aPort)
        {
            if (FRemoteConnector == null)
            {
                return null;
            }
            // The search starts on the mated side, passing this connector as the one it came from
            // so the search does not turn back across the same mate.
            return FRemoteConnector.FindPinFromRemote(aPort.FIndex, aPort, this);
        }

        /// <summary>
        /// Recursive finder which links connections to their respective pin
        /// </summary>
        /// <param name="aIndex">The index of the searched pin</param>
        /// <param name="aPreviousConnection">The direct "parent" connection </param>
        /// <param name="aPreviousConnector">The direct "parent" connector/link</param>
        /// <returns>The pin to which the port is connected</returns>
        public Constraint_ConnectionToPin FindPinFromRemote(int aIndex, Constraint_Connection aPreviousConnection, Constraint_Connector aPreviousConnector)
        {
            Constraint_ConnectionToPin vPin = null;
            for (int i = 0, j = this.FConnections.Count; i < j; i++)
            {
                Constraint_Connection vConnection = this.FConnections[i];
                // Skipping the connection just crossed stops a connection from sending the search
                // back where it came from.
                if (vConnection != aPreviousConnection)
                {
                    Constraint_ConnectionToConnector vConnectionToConnector = vConnection as Constraint_ConnectionToConnector;
                    if (vConnectionToConnector != null)
                    {
                        if (vConnectionToConnector.FConnector1 == this)
                        {
                            // A connection with index -1 on this side covers the whole connector,
                            // so the search carries the same index through; an indexed connection
                            // only passes its own index and maps it to the index on the other
                            // side.
                            if (vConnectionToConnector.FIndex1 == -1)
                            {
                                vPin = vConnectionToConnector.FConnector2.FindPinFromRemote(aIndex, vConnectionToConnector, aPreviousConnector);
                            }
                            else if (vConnectionToConnector.FIndex1 == aIndex)
                            {
                                vPin = vConnectionToConnector.FConnector2.FindPinFromRemote(vConnectionToConnector.FIndex2, vConnectionToConnector, aPreviousConnector);
                            }
                        }

                        else if (vConnectionToConnector.FConnector2 == this)
                        {
                            if (vConnectionToConnector.FIndex2 == -1)
                            {
                                vPin = vConnectionToConnector.FConnector1.FindPinFromRemote(aIndex,vConnectionToConnector, aPreviousConnector);
                            }
                            else if (vConnectionToConnector.FIndex2 == aIndex)
                            { 
                                vPin = vConnectionToConnector.FConnector1.FindPinFromRemote(vConnectionToConnector.FIndex1, vConnectionToConnector, aPreviousConnector);
                            }
                        }
                    }
                    else
                    {
                        Constraint_ConnectionToPin vPinConnection = vConnection as Constraint_ConnectionToPin;
                        // A pin matches only when its index equals the index being traced; index
                        // -1 matches only a pin that is also -1.
                        if (vPinConnection != null && vPinConnection.FIndex == aIndex)
                        {
                            vPin = vPinConnection;
                        }
                    }
                    if (vPin != null)
                    {
                        break;
                    }
                }
            }
            // If nothing on this connector leads to a pin, the search crosses to the mating
            // connector, unless that is where the search came from.
            if (vPin == null && this.FRemoteConnector != null && this.FRemoteConnector != aPreviousConnector)
            {
                vPin = this.FRemoteConnector.FindPinFromRemote(aIndex, aPreviousConnection, this);
            }
            return vPin;
        }
    }
}
