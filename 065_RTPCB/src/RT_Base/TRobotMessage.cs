namespace RT_Base
{
    /// <summary>
    /// Robot messages sent around automatic wiring (IRobotManager.SendMessage).
    /// The host's numbers for them are not known here: the members keep their declaration order.
    /// </summary>
    public enum TRobotMessage : ushort
    {
        AutoWireBefore,
        AutoWireAfter
    }
}
