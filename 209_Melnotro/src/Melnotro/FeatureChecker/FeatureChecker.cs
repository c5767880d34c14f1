/*
 * Forwards named feature checks to a remote feature-checking service, but only while a workspace
 * session exists. Connect sets the session id, client and flag together under serviceLock,
 * Disconnect clears them, and CheckFeature reads them under the same lock, so a check never pairs
 * a new session with an old client. CheckFeatureAsync runs CheckFeature on a pool task; errors are
 * logged, not thrown.
 */
using System;
using System.Threading.Tasks;

using RT_LoggerInterfaces;

using RT_ClientServerInterface;

namespace Melnotro.FeatureChecker;

public class FeatureChecker
{
    private readonly ILogger logger;
    /// <summary>
    /// Volatile so Connected can be read without taking serviceLock.
    /// </summary>
    private volatile bool connected;
    private string sessionId;
    private Sdk.DxpAppServer.FeatureCheckingServiceClient serviceClient;
    private readonly object serviceLock = new object();
    public FeatureChecker(IClient client)
    {
        logger = client.GetClientAPI()?.GetLogManager()?.CreateLogger(GetType().Name);
    }

    public bool Connected
    {
        get
        {
            return connected;
        }
    }

    public void Connect()
    {
        try
        {
            lock (serviceLock)
            {
                sessionId = WorkspaceHelper.GetWorkspaceSessionId();
                // An empty session id means no valid workspace, so no client is built and
                // Connected becomes false.
                serviceClient = string.IsNullOrEmpty(sessionId) ? null : FeatureCheckingServiceHelper.GetServiceClient();
                connected = serviceClient is not null;
            }
        }
        catch (Exception e)
        {
            logger?.Error("Connect to sevice failed : [" + e.GetType().Name + "] " + e.Message);
        }
    }

    public void Disconnect()
    {
        lock (serviceLock)
        {
            sessionId = string.Empty;

            serviceClient = null;

            connected = false;
        }
    }

    public void CheckFeature(string feature)
    {
        if (string.IsNullOrEmpty(feature))
        {
            return;
        }

        try
        {
            lock (serviceLock)
            {
                // Checks made before a successful Connect are dropped, not queued.
                if (!Connected)
                {
                    return;
                }

                logger?.Trace("CheckFeature : " + feature);

                serviceClient.CheckFeatureAsync(sessionId, feature);
            }
        }
        catch (Exception e)
        {
            logger?.Error($"{nameof(CheckFeature)} failed : [{e.GetType().Name}] {e.Message}");
        }
    }

    public async Task CheckFeatureAsync(string data)
    {
        await Task.Factory.StartNew(() =>
        {
            this.CheckFeature(data);

            return;
        }).ConfigureAwait(false);
    }
}
