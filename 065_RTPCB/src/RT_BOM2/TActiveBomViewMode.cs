namespace RT_BOM2
{
    /// <summary>
    /// The ActiveBOM's view modes as the host names them (002's converter maps them one to one).
    /// </summary>
    public enum TActiveBomViewMode
    {
        Base,
        ParametricVariant,
        MultiAssemblyVariant
    }
}
