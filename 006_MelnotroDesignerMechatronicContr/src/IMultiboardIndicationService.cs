namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// The indication service of the multi-board application, exported under its own contract so
    /// that the change indication resolves it beside the board's one.
    /// </summary>
    public interface IMultiboardIndicationService : IBoardIndicationService
    {
    }
}
