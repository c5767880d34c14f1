using RT_Workspace;
using DXP;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Class <c>Constraint_ConnectionToConnector</c> which connects two connectors.
    /// Each side holds its connector and an optional index (-1 when the whole connector is connected).
    /// </summary>
    internal class Constraint_ConnectionToConnector : Constraint_Connection
    {
        public Constraint_Connector FConnector1;
        public Constraint_Connector FConnector2;
        public int FIndex1;
        public int FIndex2;
        public Constraint_ConnectionToConnector()
        {
            FIndex1 = -1;
            FIndex2 = -1;
            FConnector1 = null;
            FConnector2 = null;
        }
    }
}
