/*
 * Two lookups keyed by destination name that give the matching source component or net name.
 */
namespace Melnotro.Plugins.ReuseTopology;

internal class MappingData
{
    public Dictionary<string, string> ComponentMapping { get; set; }//desName-->srcName
    public Dictionary<string, string> NetMapping { get; set; }//desName-->srcName
}
