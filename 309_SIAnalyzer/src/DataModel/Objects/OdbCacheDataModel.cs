/*
 * Records a board file checksum, a net count and an ODB directory path. The path is excluded from
 * JSON.
 */
namespace SIAnalyzer.DataModel.Objects;

using Newtonsoft.Json;

internal class OdbCacheDataModel
{
    public string BoardFileCheckSum { get; set; }
    
    [JsonIgnore]
    public string OdbDirectory { get; set; }
    
    public int NumberOfNets { get; set; }
}
