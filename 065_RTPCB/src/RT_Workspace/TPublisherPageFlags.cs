namespace RT_Workspace
{
    /// <summary>
    /// Flags of a page a publisher or video writer appends (AppendPage). No file of the tree names a
    /// value; callers pass default.
    /// </summary>
    public enum TPublisherPageFlags : byte
    {
    }
}
