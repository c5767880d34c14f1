using RT_ClientServerInterface;

namespace Melnotro.Sch.Core.Constraints.NotificationArgs
{
    /// <summary>
    /// The document notification a project's constraints data sends when it changed (the host's
    /// cConstraintsAdapterDataChanged code), naming the project file and the constraints document
    /// (null when none is open).
    /// </summary>
    public class ConstraintsAdapterDataChanged : global::DXP.DocumentNotification
    {
        public ConstraintsAdapterDataChanged(string projectFilePath, IServerDocument constraintsDocument)
            : base(Consts.cConstraintsAdapterDataChanged, constraintsDocument, projectFilePath)
        {
        }
    }
}
