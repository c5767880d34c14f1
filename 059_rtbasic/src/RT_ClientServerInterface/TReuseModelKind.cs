namespace RT_ClientServerInterface
{
    /// <summary>
    /// The model a reuse item (snippet, reuse block) holds: none, schematic or PCB, or a design
    /// bundle of both. The parts of the tree name the same kinds under the names of several host
    /// versions, declared here as aliases of one value each.
    /// </summary>
    public enum TReuseModelKind
    {
        None = 0,
        SchSnippet = 1,
        PCBSnippet = 2,
        TDesignBundle = 3,

        RT_RMV_NONE = None,
        RT_RMV_SCH = SchSnippet,
        RT_RMV_PCB = PCBSnippet,

        RupNothing = None,
        RupSchModel = SchSnippet,
        RupPcbModel = PCBSnippet,

        TSchematic = SchSnippet,
        TPCBModel = PCBSnippet,

        kSch = SchSnippet,
        kPCB = PCBSnippet,
    }
}
