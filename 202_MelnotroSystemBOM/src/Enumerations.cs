namespace Melnotro.SystemBOM
{
    /// <summary>
    /// Declared order runs from least to most severe.
    /// </summary>
    public enum IssueLevel
    {
        Clear,
        Undefined,
        Warning,
        Error,
        FatalError,
        // The names the BOM export (015) writes the levels under.
        None = Clear,
        Hint = Undefined,
        Critical = FatalError
    }
    public enum LifecycleStatusId
    {
        /// <summary>
        /// The numbers are fixed explicitly so the enum can be ordered by severity and survives
        /// reordering of the members.
        /// </summary>
        Unknown = 0,
        New = 1,
        Production = 2,
        NRND = 3,
        EOL = 4,
        Obsolete = 5,
        // The names the BOM export (015) reads the states under, and its mature (volume
        // production) state.
        PreRelease = New,
        Active = Production,
        NotRecommendedForNewDesigns = NRND,
        EndOfLife = EOL,
        Discontinued = Obsolete,
        Mature = 6
    }
    public enum PartSourceType
    {
        Unknown,
        Alnevio,
        Odbc,
        Internal,
        // The sources the BOM export (015) names.
        Catalog,
        File,
        Server,
    }
    public enum SortDirection
    {
        Asc,
        Desc,
        // The names the BOM export (015) writes the directions under.
        Ascending = Asc,
        Descending = Desc
    }
    public enum ViewMode
    {
        Base,
        Flat,
        Consolidated,
        // The names the BOM export (015) maps the ActiveBOM's view modes under, one to one with
        // the modes above (as in ActiveBomViewMode).
        Simple = Base,
        Extended = Flat,
        Parametric = Consolidated
    }
}
