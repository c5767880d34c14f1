namespace RT_BOM2
{
    /// <summary>
    /// The host's mirror of the BOM engine's enum of the same name without the T; the proxies pass
    /// values across by number. No file of the tree names a value.
    /// </summary>
    public enum TBomExportEncoding : byte
    {

    }
}
