using RT_ClientServerInterface;

namespace Melnotro.ActiveBOM.Server.Notifications
{
    /// <summary>
    /// The document notification codes the BOM document reacts to beside the host's named ones: a
    /// project variant made current.
    /// </summary>
    public static class ActiveBomNotificationCode
    {
        public const int VariantActivated = Consts.cProjectVariantChanged;
    }
}
