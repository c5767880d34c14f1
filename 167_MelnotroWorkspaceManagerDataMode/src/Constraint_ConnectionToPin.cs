/*
 * Connection from a connector to a pin; FIndex starts at -1 and is matched against the index being
 * searched for.
 */
using RT_Workspace;
using DXP;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class Constraint_ConnectionToPin : Constraint_Connection
    {
        public Constraint_Connector FConnector;
        public int FIndex;
        public Constraint_ConnectionToPin()
        {
            this.FIndex = -1;
            FConnector = null;
        }
    }
}
