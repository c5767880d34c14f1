namespace RT_Workspace
{
    /// <summary>
    /// How a symbol is controlled. The file that imports its values statically (the schematic's
    /// auto-focus assistant) names none of them.
    /// </summary>
    public enum TSymbolControlMode
    {
    }
}
