/*
 * Holds an immutable name and link pair for one datasheet, set once through the constructor.
 */
using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.DataModel;

public class DataSheetInfoDataModel : IDatasheetInfoDataModel
{
    public DataSheetInfoDataModel(string name, string link)
    {
        Name = name;
        Link = link;
    }

    public string Name { get; }

    public string Link { get; }
}
