namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// A data object that carries the reuse information it was placed from: a placed reuse block
    /// (schematic block) or a reuse sheet symbol.
    /// </summary>
    public interface ISchDataReuseBlockImplementationInfoOwner
    {
        ISchDataReuseBlockImplementationInfo ReuseBlockInfo { get; }
    }
}
