namespace Melnotro.Sch.DataModel.Serialization
{
    /// <summary>
    /// Whether an existing compound file is opened for reading only.
    /// </summary>
    internal enum CFSUpdateMode
    {
        ReadOnly,
        Update
    }
}
