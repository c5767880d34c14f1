/*
 * Abstract base for annotation records; it holds only the hierarchy path string, set through the
 * protected constructor or the property.
 */
namespace Melnotro.Sch.Data.Project.Annotation
{
    public abstract class AnnotationData
    {
        public string HierarchyPathWithPartUniqueIds { get; set; }
        
        protected AnnotationData()
        {
        }
        
        protected AnnotationData(string hierarchyPathWithPartUniqueIds)
        {
            HierarchyPathWithPartUniqueIds = hierarchyPathWithPartUniqueIds;
        }
    }
}
