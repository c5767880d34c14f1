/*
 * Contract for an automated-test client linked to a remote counterpart. The client sends messages
 * and parameters, asks the remote for the workspace, project and default project path, and
 * receives messages and shutdown notices through events.
 */
using Melnotro.Designer.Mechatronic.Contracts.Repository;

namespace Melnotro.Designer.Mechatronic.Contracts.Server;

#region Common message arguments - sending and listen
/// <summary>
/// called in case we receive a message
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
public delegate void AutoTestCommonMessageEventHandler(object sender, AutoTestCommonMessageEventArgs e);
#endregion

public interface IAutoTestClient
{
    #region Sending
    /// <summary>
    /// send a message to the remote counterpart 
    /// </summary>
    /// <param name="id">message id, named as remote defines</param>
    /// <param name="items">message related items</param>
    void SendMessage(string id, IEnumerable<string>? items = null);

    /// <summary>
    /// set a parameter remote
    /// </summary>
    /// <param name="param">param's name</param>
    /// <param name="value">param's value as string</param>
    void SetParameter(string param, string value);
    #endregion Sending

    #region Workspace and Project
    /// <summary>
    /// requests workspace name from remote
    /// </summary>
    /// <returns></returns>
    string GetWorkspace();

    /// <summary>
    /// requests project name from remote
    /// </summary>
    /// <returns></returns>
    string GetProject();

    /// <summary>
    /// requests the default project path from remote
    /// </summary>
    string DefaultProjectPath();
    #endregion Workspace and Project

    void Drop();

    bool Connected();

    #region Client events
    /// <summary>
    /// OnRemoteMessage uses the delegate declared above, so handlers receive
    /// AutoTestCommonMessageEventArgs. OnShutdown carries plain EventArgs.
    /// </summary>
    event AutoTestCommonMessageEventHandler OnRemoteMessage;

    event EventHandler OnShutdown;
    #endregion
}
