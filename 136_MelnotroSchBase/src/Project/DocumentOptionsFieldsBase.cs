/*
 * Field name keys for per-document option records. Two keys identify the document by path or by
 * unique id, and the other six hold annotation settings. Each stored string equals its constant
 * name.
 */
namespace Melnotro.Sch.Base.Project
{
    public static class DocumentOptionsFieldsBase
    {
        public const string DocumentPath = "DocumentPath";
        public const string DocumentUniqueId = "DocumentUniqueId";

        public const string AnnotationEnabled = "AnnotationEnabled";
        public const string AnnotateStartValue = "AnnotateStartValue";
        public const string AnnotationIndexControlEnabled = "AnnotationIndexControlEnabled";
        public const string AnnotateSuffix = "AnnotateSuffix";
        public const string AnnotateOrder = "AnnotateOrder";
        public const string AnnotateScope = "AnnotateScope";
    }
}
