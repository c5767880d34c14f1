using RT_ComponentAnnotation;
using RT_ComponentDocumentation;
using RT_Workspace;
using DMObjectInteraction.Interfaces;
using System.IO;
using Melnotro.Sch.Annotation.LogicalAnnotation;

namespace Melnotro.Sch.Annotation.PhysicalAnnotation
{
    internal static class LogicalAnnotatorHelper
    {
        /// <summary>
        /// Annotates in the given scope
        /// </summary>
        public static void Annotate_DoAnnotate(IProject project, SheetList sheetList, IDMObjectHelper dmObjectHelper)
        {
            // Every entry point first snapshots the current designators as the old ones, so change
            // tracking compares against the state before this run.
            Annotate_UpdateOldFromNew(project, sheetList, dmObjectHelper);

            var logicalAnnotator = new LogicalAnnotator(project, project.DM_GetAnnotationOptions(), sheetList, dmObjectHelper, boardLevelAnnotation: true);
            logicalAnnotator.AnnotateParts();
        }

        /// <summary>
        /// Resets all (no matter if in scope or not) and annotates then in the given scope
        /// </summary>
        public static void Annotate_DoResetAndAnnotate(IProject project, SheetList sheetList, IDMObjectHelper dmObjectHelper)
        {
            Annotate_UpdateOldFromNew(project, sheetList, dmObjectHelper);

            var logicalAnnotator = new LogicalAnnotator(project, project.DM_GetAnnotationOptions(), sheetList, dmObjectHelper, boardLevelAnnotation: true);
            // Reset runs before annotation so every in-scope part starts from "?" and is
            // renumbered from scratch.
            logicalAnnotator.ResetDesignators();
            logicalAnnotator.AnnotateParts();
        }

        /// <summary>
        /// Resets all (no matter if in scope or not) designators, so every new designator equals "?"
        /// </summary>
        public static void Annotate_DoResetDesignators(IProject project, SheetList sheetList, IDMObjectHelper dmObjectHelper)
        {
            Annotate_UpdateOldFromNew(project, sheetList, dmObjectHelper);

            var logicalAnnotator = new LogicalAnnotator(project, project.DM_GetAnnotationOptions(), sheetList, dmObjectHelper, boardLevelAnnotation: true);
            logicalAnnotator.ResetDesignators();
        }

        /// <summary>
        /// Changes all duplicate and invalid designators to "?"
        /// </summary>
        public static void Annotate_DoResetDuplicate(IProject project, SheetList sheetList, IDMObjectHelper dmObjectHelper)
        {
            Annotate_UpdateOldFromNew(project, sheetList, dmObjectHelper);

            var logicalAnnotator = new LogicalAnnotator(project, project.DM_GetAnnotationOptions(), sheetList, dmObjectHelper, boardLevelAnnotation: true);
            logicalAnnotator.ResetInvalid();
        }

        /// <summary>
        /// Tries to restore from *.wis file, what was present when design was annotated
        /// </summary>
        public static void Annotate_DoBackAnnotate(IProject project, SheetList sheetList, string wasIsFilePath, IDMObjectHelper dmObjectHelper)
        {
            // A missing or empty file leaves the design untouched, including the old-designator
            // snapshot.
            if (!File.Exists(wasIsFilePath))
                return;

            var fileContent = File.ReadAllLines(wasIsFilePath);
            if (fileContent.Length == 0)
                return;

            Annotate_UpdateOldFromNew(project, sheetList, dmObjectHelper);

            var logicalAnnotator = new LogicalAnnotator(project, project.DM_GetAnnotationOptions(), sheetList, dmObjectHelper, boardLevelAnnotation: true);
            logicalAnnotator.ProcessWasIsFile(wasIsFilePath);
        }

        private static void Annotate_UpdateOldFromNew(IProject project, SheetList sheetList, IDMObjectHelper dmObjectHelper)
        {
            // Save the old designators from the "current working state"
            // during annotation, every time the designator of a LogicalComponent has changed, we want to save it 
            // for further changes ...
            // ... the designators from Logical Components which are not changed, are still saved in Old-Designator
            foreach (var sheetInfo in sheetList)
            {
                // IMPORTANT: If AnnotationEnabled is false, GetNewDesignator will
                // give an empty string and designator will be lost!!!
                if (sheetInfo.GetDocumentAnnotationOptions().GetAnnotationEnabled())
                {
                    var partCount = sheetInfo.GetDocument().DM_PartCount();
                    for (var index = 0; index < partCount; index++)
                    {
                        var iPart = sheetInfo.GetDocument().DM_Parts(index);
                        // Parts outside the scope keep their previous old designator and part id.
                        if (iPart != null && AnnotationUtils.IsPartInScope(project, iPart, sheetInfo.GetDocumentAnnotationOptions()))
                        {
                            dmObjectHelper.Part_SetOldDesignator(iPart, iPart.DM_NewDesignator());
                            iPart.DM_SetOldPartId(iPart.DM_NewPartId());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Counts parts whose new designator or part id differs from the logical one; inferred
        /// objects are excluded. The comparison is case sensitive, unlike HasChangedFromOriginal.
        /// </summary>
        public static int Annotate_CountChangesFromOriginal(SheetList sheetList)
        {
            var amountOfChanges = 0;
            foreach (var sheetInfo in sheetList)
            {
                var document = sheetInfo.GetDocument();
                var partCount = document.DM_PartCount();
                for (var index = 0; index < partCount; index++)
                {
                    var part = document.DM_Parts(index);
                    if (part != null && !part.DM_IsInferredObject())
                    {
                        if (part.DM_LogicalDesignator() != part.DM_NewDesignator() ||
                            part.DM_PartID() != part.DM_NewPartId())
                        {
                            amountOfChanges++;
                        }
                    }
                }
            }

            return amountOfChanges;
        }
    }
}
