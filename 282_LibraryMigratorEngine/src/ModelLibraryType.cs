namespace LibraryMigrator.Engine
{
    /// <summary>
    /// The kinds of library a model is kept in.
    /// </summary>
    public enum ModelLibraryType
    {
        Undefined,
        Sch,
        Pcb,
        Simulation
    }
}
