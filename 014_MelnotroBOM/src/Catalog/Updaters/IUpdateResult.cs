/*
 * A result that also says whether any items changed.
 */
namespace Melnotro.BOM.Catalog.Updaters
{
    public interface IUpdateResult : IResult
    {
        bool ItemsChanged { get; }
    }
}
