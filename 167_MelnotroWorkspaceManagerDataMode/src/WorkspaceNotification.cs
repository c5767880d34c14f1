/*
 * Holds a notification code under a fixed type string, together with one data-model object that
 * callers read back through GetConnective.
 */
using RT_ClientServerInterface;
using RT_Workspace;
using DXP;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class WorkspaceNotification : BaseNotification, IWorkspaceNotification
    {
        public const string WorkspaceNotificationType = "melnotro.edp.workspace";

        private IDMObject fConnective;

        public WorkspaceNotification(int aCode, IDMObject aConnective) : base(WorkspaceNotificationType, aCode, null)
        {
            // Stored as given; a null connective is not rejected.
            fConnective = aConnective;
        }
        public IDMObject GetConnective()
        {
            return fConnective;
        }

    }
}
