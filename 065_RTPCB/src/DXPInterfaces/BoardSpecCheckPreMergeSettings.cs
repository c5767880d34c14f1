namespace DXPInterfaces
{
    /// <summary>
    /// The layer kind and property a merge's board check reads (a layer's type).
    /// </summary>
    public static class BoardSpecCheckPreMergeSettings
    {
        public const string Layer = "Layer";
        public const string LayerType = "LayerType";
    }
}
