/*
 * Net name record that pairs an original name with its override, built by AnnotationReader or by
 * copying another record.
 */
namespace Melnotro.Sch.Data.Project.Annotation
{
    public class NetNameAnnotationData : AnnotationData
    {
        public string OriginalNetName { get; set; }
        
        public string OverrideNetName { get; set; }
        
        public NetNameAnnotationData()
        {
        }
        
        /// <summary>
        /// Copies only the two names; HierarchyPathWithPartUniqueIds stays null on the copy.
        /// </summary>
        public NetNameAnnotationData(NetNameAnnotationData netNameAnnotationData)
        {
            OriginalNetName = netNameAnnotationData.OriginalNetName;
            OverrideNetName = netNameAnnotationData.OverrideNetName;
        }
        
        public NetNameAnnotationData(string originalNetName, string overrideNetName)
        {
            OriginalNetName = originalNetName;
            OverrideNetName = overrideNetName;
        }
    }
}
