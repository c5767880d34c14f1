/*
 * Holds one list per annotation section, which AnnotationReader fills by record index. Each list
 * is created once and exposed only as a getter, so callers add to and change the same list
 * objects.
 */
using System.Collections.Generic;

namespace Melnotro.Sch.Data.Project.Annotation
{
    public class AnnotationDataContainer
    {
        public List<DesignatorAnnotationData> DesignatorAnnotations { get; } = new List<DesignatorAnnotationData>();
        
        public List<SheetNumberAnnotationData> SheetNumberAnnotations { get; } = new List<SheetNumberAnnotationData>();
        
        public List<NetNameAnnotationData> NetNameAnnotations { get; } = new List<NetNameAnnotationData>();
        
        public bool IsEmpty()
        {
            return 0 == DesignatorAnnotations.Count && 0 == SheetNumberAnnotations.Count;
        }
    }
}
