namespace LibraryMigrator.Engine
{
    /// <summary>
    /// The kinds of a component's models.
    /// </summary>
    public enum ModelType
    {
        Symbol,
        Footprint,
        Simulation
    }
}
