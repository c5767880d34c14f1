namespace SCHInterfaces
{
    /// <summary>
    /// Robot messages broadcast around loading a document (RobotManagerExtensions.BroadcastMessage).
    /// The host's numbers for them are not known here: the members keep their declaration order.
    /// </summary>
    public enum TRobotMessageId : ushort
    {
        eRobotMsg_BeginDocLoad,
        eRobotMsg_EndDocLoad
    }
}
