/*
 * Registers a DXP server module named FeatureChecker that exposes IsEnabled and CheckFeature and
 * owns one FeatureChecker. The checker connects once at construction. After that, system
 * notifications reset it: the connected code forces a Disconnect then Connect to pick up a new
 * session, and the disconnected code only clears it. Other notification types and codes are
 * ignored.
 */
using System;
using System.Runtime.InteropServices;

using RT_ClientServerInterface;
using Rt_EDMS;

namespace Melnotro.FeatureChecker;

[ClassInterface(ClassInterfaceType.AutoDispatch)]
public class PluginServerModule : DXP.ServerModule, IFeatureChecker
{
    private const string ServerName = "FeatureChecker";
    private const int DxpServerConnected = 24;
    private const int DxpServerDisconnected = 25;
    private const string SystemNotificationType = "melnotro.dxp.system";
    private readonly FeatureChecker checker;
    public PluginServerModule() : base(ServerName)
    {
        this.checker = new FeatureChecker(DXP.GlobalVars.Client);
        this.checker.Connect();
    }

    protected override RT_ClientServerInterface.IServerDocument NewDocumentInstance(string argKind, string argFileName)
    {
        //This function should not be called because we do not have any document nor editor loader
        return null;
    }

    public override void ReceiveNotification(RT_ClientServerInterface.INotification argNotification)
    {
        if (argNotification is ITypedNotification typedNotification)
        {
            ProcessTypedNotification(typedNotification);
        }
    }

    public bool IsEnabled()
    {
        return this.checker.Connected;
    }

    public void CheckFeature(string argData)
    {
        // Returns without waiting; the check runs on a background task, and FeatureChecker logs
        // its errors.
        this.checker.CheckFeatureAsync(argData).ConfigureAwait(false);
    }

    private void ProcessTypedNotification(ITypedNotification notification)
    {
        // The notification type is compared case-insensitively.
        if (!string.Equals(notification.GetNotificationType(), SystemNotificationType, StringComparison.OrdinalIgnoreCase))
        {
            return;
        }
        var code = notification.GetNotificationCode();
        switch (code)
        {
            case DxpServerConnected:
                // Disconnecting first means a failed Connect leaves the checker disconnected
                // rather than holding the old session.
                checker.Disconnect();
                checker.Connect();
                break;
            case DxpServerDisconnected:
                checker.Disconnect();
                break;
        }
    }
}
