namespace Melnotro.BOM
{
    /// <summary>
    /// Writes itself to and reads itself from the same kind of store.
    /// </summary>
    public interface IExportableImportable<T> : IExportable<T>, IImportable<T> where T : class
    {
    }
}
