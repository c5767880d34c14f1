namespace RT_PCB
{
    /// <summary>
    /// The host's stock stroke fonts, by the font id a text's SetState_FontID takes (the Allegro
    /// importer, 093, gives its texts the sans serif one).
    /// </summary>
    public enum TTextFontStockID : byte
    {
        eTextFontStockID_Sans_Serif = 2,
    }
}
