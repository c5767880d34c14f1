namespace PCB
{
    /// <summary>
    /// The host's segment of a board outline, as the Altimade contracts (204) list an outline; no file
    /// of the tree reads its members.
    /// </summary>
    public struct SPolySegment
    {
    }
}
