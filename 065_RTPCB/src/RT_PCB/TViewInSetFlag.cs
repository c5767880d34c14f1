namespace RT_PCB
{
    /// <summary>
    /// The host's choice of the views (layers of a set) a pad's shapes are read on.
    /// </summary>
    public enum TViewInSetFlag : byte
    {
        eViewsInSetFlag_All
    }
}
