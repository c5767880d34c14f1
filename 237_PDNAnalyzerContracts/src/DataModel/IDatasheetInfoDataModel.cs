/*
 * Pairs a datasheet name with its link as two read-only strings.
 */
namespace PDNAnalyzer.Contracts.DataModel
{
    public interface IDatasheetInfoDataModel
    {
        string Name { get; }

        string Link { get; }
    }
}
