using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

namespace SIAnalyzer.Repositories
{
    /// <summary>
    /// What the loading of a net's transmission line keeps while it runs and never saves: the runs
    /// of items found from each starting pad.
    /// </summary>
    internal class NonSerializables
    {
        public Stack<List<INetItemDataModel>> transmissionLineElementsStack;
    }
}
