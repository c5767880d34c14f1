namespace ConstraintsManager.Module.Parsers
{
    /// <summary>
    /// The kinds of target a scope expression names: all objects, a net, pair, x-net, x-signal,
    /// component, polygon, pad or layer (each also as a class), a room, a drill pair, a footprint.
    /// </summary>
    public enum ScopeParsingType
    {
        Unknown,
        All,
        Net,
        NetClass,
        DiffPair,
        DiffPairClass,
        xNet,
        xNetClass,
        Xsignal,
        XsignalClass,
        Component,
        ComponentClass,
        Polygon,
        PolygonClass,
        Room,
        Pad,
        PadClass,
        DrillPair,
        Footprint,
        Layer,
        LayerClass
    }
}
