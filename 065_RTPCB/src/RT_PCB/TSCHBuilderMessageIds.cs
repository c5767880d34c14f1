namespace RT_PCB
{
    /// <summary>
    /// The ids of the messages the host's tools send to views (DispatchMessage, SendMessageToRobots);
    /// the Allegro importer (093) sends the one that invalidates them.
    /// </summary>
    public enum TSCHBuilderMessageIds : ushort
    {
        eToolMessageID_Invalidate,
    }
}
