using RT_ClientServerInterface;

namespace CustomApp
{
    /// <summary>
    /// The document notification codes (IDocumentNotification.GetCode), by the host's ids in Consts.
    /// </summary>
    public enum DocumentEventCode
    {
        DocumentActivate = Consts.cDocumentActivating,
    }
}
