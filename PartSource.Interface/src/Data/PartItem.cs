namespace PartSource.Interface.Data
{
    /// <summary>
    /// One part a source found; each source derives its own.
    /// </summary>
    public abstract class PartItem
    {
    }
}
