/*
 * Bundles designator replacement sets with the list of per-group component and net name mappings.
 */
namespace Melnotro.Plugins.ReuseTopology;

internal class MappingContext
{
    public List<HashSet<string>> ReplaceComponentData { get; set; }//Designator映射关系
    public List<MappingData> MappingData { get; set; }//网络映射关系
}
