/*
 * Layer name with its image path, listed per artwork layer in IAnalyzeReport.
 */
namespace PDNAnalyzer.Contracts.DataModel.Reporting;

public interface IArtworkLayerItem
{
    string Name { get; }

    string ImagePath { get; }
}
