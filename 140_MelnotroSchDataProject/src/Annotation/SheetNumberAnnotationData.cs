/*
 * Sheet numbering record that ties a schematic file name and its sheet number string to a
 * hierarchy path. AnnotationReader fills it from DocumentName, SheetNumber and UniqueIDPath keys.
 */
namespace Melnotro.Sch.Data.Project.Annotation
{
    public class SheetNumberAnnotationData : AnnotationData
    {
        public string SchematicFileName { get; set; }
        
        public string SheetNumber { get; set; }
        
        public SheetNumberAnnotationData()
        {
        }
        
        /// <summary>
        /// Copies the file name and sheet number but uses the given hierarchy path.
        /// </summary>
        public SheetNumberAnnotationData(SheetNumberAnnotationData sheetNumberAnnotationData, string hierarchyPathWithPartUniqueIds) : this(hierarchyPathWithPartUniqueIds, sheetNumberAnnotationData.SchematicFileName, sheetNumberAnnotationData.SheetNumber)
        {
        }
        
        public SheetNumberAnnotationData(string hierarchyPathWithPartUniqueIds, string schematicFileName, string sheetNumber) : base(hierarchyPathWithPartUniqueIds)
        {
            SchematicFileName = schematicFileName;
            SheetNumber = sheetNumber;
        }
    }
}
