namespace Melnotro.Sch.DataModel.Serialization
{
    /// <summary>
    /// An entry of a compound file's storage: a storage or a stream.
    /// </summary>
    internal abstract class CFItem
    {
        public abstract string Name { get; }

        public bool IsStorage => this is CFStorage;
    }
}
