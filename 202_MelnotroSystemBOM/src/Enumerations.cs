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
        FatalError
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
        Obsolete = 5
    }
    public enum PartSourceType
    {
        Unknown,
        Alnevio,
        Odbc,
        Internal,
    }
    public enum SortDirection
    {
        Asc,
        Desc
    }
    public enum ViewMode
    {
        Base,
        Flat,
        Consolidated
    }
}
