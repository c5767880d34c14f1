/*
 * Contract for the collaboration commands: pull a new project, push the current one with a
 * comment, and pull server changes for it. IncomingChanges reports changes on the server as a
 * string, and RaiseChanged lets application code report a change in server connection parameters
 * as a string.
 */
using Melnotro.Designer.Mechatronic.Contracts.Server;
using Melnotro.Designer.Mechatronic.Contracts.UI;

namespace Melnotro.Designer.Mechatronic.Contracts.UI;

public interface ICollaborationCommandsService
{
    /// <summary>
    /// Pulls new project
    /// </summary>
    void PullNewProject();

    /// <summary>
    /// Pushes the current project
    /// </summary>
    /// <param name="comment"></param>
    void PushCurrentProject(string comment);

    /// <summary>
    /// 
    /// <para>Requests the server for changes on the server matching the open project</para>
    /// 
    /// </summary>
    void PullChangesForCurrentProject();

    /// <summary>
    /// Raised if the service detects changes on the server not corresponding to this connector
    /// </summary>
    event EventHandler<string> IncomingChanges;

    /// <summary>
    /// Application specific code may raise this event in case the server connection parameters have changed.
    /// </summary>
    /// <param name="change"></param>
    void RaiseChanged(string change);
}
