namespace RT_SchInteractive
{
    /// <summary>
    /// The event of an interactive command as the older macro records keep it (their "Id"): keys,
    /// mouse buttons and moves, a redraw, a state change, the wheel. The host's numbers are not in
    /// the tree; they follow the order of the events the command runner replays, and the wheel
    /// turned toward the user is the number after evScroll (the runner reads it as evScroll + 1).
    /// </summary>
    public enum TEventIDType : byte
    {
        evKeyPress = 0,
        evKeyDown = 1,
        evKeyUp = 2,
        evScreenRedraw = 3,
        evMouseUp = 4,
        evMouseDown = 5,
        evMouseMove = 6,
        evStateChange = 7,
        evScroll = 8,
        evMButtonDown = 10,
        evMButtonUp = 11,
        evRButtonDown = 12,
        evRButtonUp = 13,
    }
}
