/*
 * Option key strings. Several match IDocumentOptions properties, such as AnnotateStartValue and
 * GenerateClassCluster, while DoLibraryUpdate and DoDatabaseUpdate have no property there. The
 * ClassGen values use upper-case CC and NC, so what counts is the string value, not the constant
 * name.
 */
namespace Melnotro.Sch.Data.Project.Project
{
    public static class DocumentOptionsFields
    {
        public const string ClassGenCcAutoEnabled = "ClassGenCCAutoEnabled";
        
        public const string ClassGenCcAutoRoomEnabled = "ClassGenCCAutoRoomEnabled";
        
        public const string ClassGenNcAutoScope = "ClassGenNCAutoScope";
        
        public const string GenerateClassCluster = "GenerateClassCluster";
        
        public const string DoLibraryUpdate = "DoLibraryUpdate";
        
        public const string DoDatabaseUpdate = "DoDatabaseUpdate";
        
        public const string AnnotationEnabled = "AnnotationEnabled";
        
        public const string AnnotateStartValue = "AnnotateStartValue";
        
        public const string AnnotationIndexControlEnabled = "AnnotationIndexControlEnabled";
        
        public const string AnnotateSuffix = "AnnotateSuffix";
        
        public const string AnnotateOrder = "AnnotateOrder";
        
        public const string AnnotateScope = "AnnotateScope";
    }
}
