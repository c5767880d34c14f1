namespace RT_ClientServerInterface
{
    /// <summary>
    /// Host kinds of a view notification a server document sends its views; the full update has the
    /// code the host's PCB view notifications give it (PCBViewNotificationsInterface.Consts).
    /// </summary>
    public enum TViewNotificationKind
    {
        vnkFullUpdate = 4
    }
}
