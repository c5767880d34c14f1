namespace PCB
{
    /// <summary>
    /// A board layer as the analyzers hand it around (to draw on it or key their per-layer state);
    /// V7_Layer implements it. Its callers only pass it on, so it declares no members.
    /// </summary>
    public interface IV7_Layer
    {
    }
}
