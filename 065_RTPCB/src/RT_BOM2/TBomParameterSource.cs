namespace RT_BOM2
{
    /// <summary>
    /// A source a BOM parameter can come from, held in TBomParameterSources. No file of the tree names a value.
    /// </summary>
    public enum TBomParameterSource : byte
    {

    }
}
