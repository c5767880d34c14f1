/*
 * Annotation record for one part's logical and physical designators and the physical lock flag.
 * AnnotationReader fills it field by field after creating it with the parameterless constructor.
 */
namespace Melnotro.Sch.Data.Project.Annotation
{
    public class DesignatorAnnotationData : AnnotationData
    {
        public string LogicalDesignator { get; set; }
        
        public string PhysicalDesignator { get; set; }
        
        public bool PhysicalDesignatorLocked { get; set; }
        
        public DesignatorAnnotationData()
        {
        }
        
        /// <summary>
        /// Copies the designators and the lock flag from another record but takes the hierarchy
        /// path from the argument, so the copy carries a different path.
        /// </summary>
        public DesignatorAnnotationData(DesignatorAnnotationData designatorAnnotationData, string hierarchyPathWithPartUniqueIds) : this(hierarchyPathWithPartUniqueIds, designatorAnnotationData.LogicalDesignator, designatorAnnotationData.PhysicalDesignator, designatorAnnotationData.PhysicalDesignatorLocked)
        {
        }
        
        public DesignatorAnnotationData(string hierarchyPathWithPartUniqueIds, string logicalDesignator, string physicalDesignator, bool physicalDesignatorLocked) : base(hierarchyPathWithPartUniqueIds)
        {
            LogicalDesignator = logicalDesignator;
            PhysicalDesignator = physicalDesignator;
            PhysicalDesignatorLocked = physicalDesignatorLocked;
        }
    }
}
