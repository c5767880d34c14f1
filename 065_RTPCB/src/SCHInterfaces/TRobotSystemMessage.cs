namespace SCHInterfaces
{
    /// <summary>
    /// Robot messages sent around a command that runs without undo notifications (IRobotManager.SendMessage).
    /// The host's numbers for them are not known here: the members keep their declaration order.
    /// </summary>
    public enum TRobotSystemMessage : ushort
    {
        eRobotMessage_BeginSilentCommandExecution,
        eRobotMessage_EndSilentCommandExecution
    }
}
