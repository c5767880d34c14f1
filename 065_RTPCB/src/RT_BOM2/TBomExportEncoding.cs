namespace RT_BOM2
{
    /// <summary>
    /// The host's mirror of the BOM engine's enum of the same name without the T; the proxies pass
    /// values across by number.
    /// </summary>
    public enum TBomExportEncoding : byte
    {
        eBOM_ExpTextEncoding_Default,
        eBOM_ExpTextEncoding_ASCII,
        eBOM_ExpTextEncoding_Unicode,
        eBOM_ExpTextEncoding_BigEndianUnicode,
        eBOM_ExpTextEncoding_UTF7,
        eBOM_ExpTextEncoding_UTF8
    }
}
