/*
 * Concrete keep-alive manager that takes all session-refresh behaviour unchanged from its base.
 */
using Melnotro.Dxp.Edms.Client;
using Melnotro.Sdk.DxpAppServer.Contracts.SessionManagement;

namespace Melnotro.Dxp.Edms.SessionManager
{
    public class EdmsSessionKeepAliveManager : SessionKeepAliveManagerBase, ISessionKeepAliveManager
    {
    }
}
