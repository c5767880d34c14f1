namespace Melnotro.Sch.DataModel.Objects
{
    /// <summary>
    /// How far the import of a document from its file has come; a document never imported is new.
    /// </summary>
    public enum ImportStatus
    {
        eNotRun,
        eInProgress,
        eCompleted
    }
}
