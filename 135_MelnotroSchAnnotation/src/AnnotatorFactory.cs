/*
 * Builds the concrete annotation objects behind the factory contract: a logical annotator, a
 * physical annotator and an empty sheet list. The untyped helper argument is cast with `as`, so an
 * object that is not an `IDMObjectHelper` reaches the constructors as null.
 */
using RT_Annotation;
using RT_Workspace;
using DMObjectInteraction.Interfaces;
using Melnotro.Sch.Annotation.LogicalAnnotation;

namespace Melnotro.Sch.Annotation
{
    public class AnnotatorFactory : RT_Annotation.IAnnotatorFactory
    {
        public RT_Annotation.IAnnotator CreateAnnotator(IProject project, IAnnotateOptions annotateOptions, RT_Annotation.ISheetList sheetList, object dmObjectHelper, bool boardLevelAnnotation)
        {
            return new LogicalAnnotator(project, annotateOptions, sheetList, dmObjectHelper as IDMObjectHelper, boardLevelAnnotation);
        }

        public RT_Annotation.IPhysicalAnnotator CreatePhysicalAnnotator(object dmObjectHelper, ICrossProbeHelper crossProbeHelper)
        {
            return new PhysicalAnnotation.PhysicalAnnotator(dmObjectHelper as IDMObjectHelper, crossProbeHelper);
        }

        public RT_Annotation.ISheetList CreateSheetList()
        {
            return new SheetList();
        }
    }
}
