/*
 * Rewrites stored designator and sheet-number annotations so that their hierarchy paths of part
 * unique ids follow the unique-id mappings passed in. The static entry point builds a one-shot
 * instance, which walks the designator annotations first and then the sheet-number ones. Before
 * each annotation it records either the logical designator or the schematic file name, and the
 * base-class overrides below read that state to narrow which parts or sheet symbols match. One
 * annotation may become several. The whole set is rebuilt only if something changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Interface.RecompileAllChangesRequired;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.Model.ConsistencyStrategy;
using Melnotro.Sch.Data.Project.Annotation;
using Melnotro.Sch.SignalCreator.Project;

namespace Melnotro.Sch.Compilation.Compiler.PluginsUtils
{
    public class AnnotationsConsistencyStrategy : ProjectExtensionsConsistencyStrategy
    {
        private readonly Annotations annotations;
        /// <summary>
        /// Exactly one of this field and the next is non-empty while an annotation is processed,
        /// because each setter below clears the other; the overrides use this to tell a designator
        /// pass from a sheet-number pass.
        /// </summary>
        private string currentPartLogicalDesignator;
        private string currentSchematicFileName;
        #region Constructor

        private AnnotationsConsistencyStrategy(ProjectData project, ProjectStructure structure, ProjectHierarchies hierarchies,
            Annotations annotations, IReadOnlyDictionary<string, IReadOnlyList<UniqueIdMappingInfo>> uniqueIdMappingsMap,
            ProjectContainer container)
            : base(project, structure, hierarchies, uniqueIdMappingsMap, container)
        {
            this.annotations = annotations;
        }

        #endregion

        /// <summary>
        /// Returns null when there is nothing to store back, meaning there are no annotations at
        /// all or no annotation's path had to change. The instance holds per-annotation state, so a
        /// fresh one is made for each call.
        /// </summary>
        public static Annotations FixAnnotations(ProjectData project, ProjectStructure structure, ProjectHierarchies hierarchies,
            Annotations annotations, IReadOnlyDictionary<string, IReadOnlyList<UniqueIdMappingInfo>> uniqueIdMappingsMap, ProjectContainer container)
            => new AnnotationsConsistencyStrategy(project, structure, hierarchies, annotations, uniqueIdMappingsMap, container).FixAnnotations();

        private Annotations FixAnnotations()
        {
            var annotationsDataContainer = annotations.GetSourceContainer();
            if (annotationsDataContainer.IsEmpty())
            {
                return null;
            }

            var fixedAnnotationsData = new AnnotationDataContainer();
            var hasAnyChanges = false;

            // The lambda is passed on to the base path check together with each annotation's path;
            // when the container has no original project, the null-conditional call does nothing.
            var designatorAnnotationFixAction = GetFixActionForDesignatorAnnotations();
            foreach (var designatorAnnotation in annotationsDataContainer.DesignatorAnnotations)
            {
                // Must run before GetFixedAnnotations, since the overrides consulted during the
                // path check read this designator.
                SetCurrentPartLogicalDesignator(designatorAnnotation.LogicalDesignator);
                bool hasAnnotationChanged;
                foreach (var fixedDesignatorAnnotation in GetFixedAnnotations(designatorAnnotation, containsPartUniqueId: true, designatorAnnotationFixAction, out hasAnnotationChanged))
                {
                    fixedAnnotationsData.DesignatorAnnotations.Add(fixedDesignatorAnnotation);
                }

                hasAnyChanges |= hasAnnotationChanged;
            }

            var sheetNumberAnnotationFixAction = GetFixActionForSheetNumberAnnotations();
            foreach (var sheetNumberAnnotation in annotationsDataContainer.SheetNumberAnnotations)
            {
                SetCurrentSchematicFileName(sheetNumberAnnotation.SchematicFileName);
                bool hasAnnotationChanged;
                foreach (var fixedSheetNumberAnnotation in GetFixedAnnotations(sheetNumberAnnotation, containsPartUniqueId: false, sheetNumberAnnotationFixAction, out hasAnnotationChanged))
                {
                    fixedAnnotationsData.SheetNumberAnnotations.Add(fixedSheetNumberAnnotation);
                }

                hasAnyChanges |= hasAnnotationChanged;
            }

            // A single changed annotation is enough to rebuild the whole set, and unchanged
            // annotations are carried over as the same objects.
            return hasAnyChanges ? new Annotations(fixedAnnotationsData) : null;
        }

        private Action<string, string, string, bool> GetFixActionForDesignatorAnnotations()
            => (oldUniqueId, newUniqueId, logicalDesignator, removeOriginal) =>
                Container.OriginalProject?.DM_FixDesignatorAnnotationAfterUniqueIdChange(oldUniqueId, newUniqueId, logicalDesignator, removeOriginal);

        private Action<string, string, string, bool> GetFixActionForSheetNumberAnnotations()
            => (oldUniqueId, newUniqueId, documentFileName, removeOriginal) =>
                Container.OriginalProject?.DM_FixSheetNumberAnnotationAfterUniqueIdChange(oldUniqueId, newUniqueId, documentFileName, removeOriginal);

        /// <summary>
        /// Yields the annotation itself when its path needs no replacement. Otherwise it yields one
        /// annotation per replacement path and reports a change, even when the replacement list
        /// holds only the original path.
        /// </summary>
        private IEnumerable<T> GetFixedAnnotations<T>(T annotation, bool containsPartUniqueId,
            Action<string, string, string, bool> fixAction, out bool hasAnnotationChanged)
            where T : AnnotationData
        {
            var annotationHierarchyPathWithPartUniqueIds = annotation.HierarchyPathWithPartUniqueIds;
            if (DoesUniqueIdPathHaveToBeReplaced(annotationHierarchyPathWithPartUniqueIds, containsPartUniqueId, fixAction,
                out var fixedUniqueIdPaths))
            {
                var fixedAnnotation = new List<T>();
                foreach (var fixedUniqueIdPath in fixedUniqueIdPaths)
                {
                    // A replacement path equal to the current one, ignoring case, keeps the
                    // original object instead of creating a copy.
                    if (fixedUniqueIdPath.Equals(annotationHierarchyPathWithPartUniqueIds, StringComparison.OrdinalIgnoreCase))
                    {
                        fixedAnnotation.Add(annotation);
                    }
                    else
                    {
                        fixedAnnotation.Add((T)CreateAnnotationWithFixedUniqueIdPath(annotation, fixedUniqueIdPath));
                    }
                }

                hasAnnotationChanged = true;
                return fixedAnnotation;
            }

            hasAnnotationChanged = false;
            return annotation.ToSingleItemSequence();
        }

        private AnnotationData CreateAnnotationWithFixedUniqueIdPath(AnnotationData annotation, string fixedUniqueIdPath)
        {
            switch (annotation)
            {
                case DesignatorAnnotationData designatorAnnotation:
                    return new DesignatorAnnotationData(designatorAnnotation, fixedUniqueIdPath);
                case SheetNumberAnnotationData sheetNumberAnnotation:
                    return new SheetNumberAnnotationData(sheetNumberAnnotation, fixedUniqueIdPath);
            }

            // Only the two annotation types handled above can be copied with a new path; any other
            // subtype throws.
            throw new ArgumentOutOfRangeException();
        }

        /// <summary>
        /// In a designator pass this returns the logical designator; in a sheet-number pass the
        /// designator is empty, so the schematic file name is used instead.
        /// </summary>
        protected override string GetUniqueIdPathExtension()
        {
            return currentPartLogicalDesignator.Length == 0 ? currentSchematicFileName : currentPartLogicalDesignator;
        }

        /// <summary>
        /// A part unique id counts as usable without change when the annotations already hold a
        /// direct designator annotation for it.
        /// </summary>
        protected override bool CanPartUniqueIdBeUsedDirectly(string partUniqueId)
            => annotations.ContainsDirectDesignatorAnnotation(partUniqueId);

        private void SetCurrentPartLogicalDesignator(string partLogicalDesignator)
        {
            currentPartLogicalDesignator = partLogicalDesignator;
            currentSchematicFileName = string.Empty;
        }

        /// <summary>
        /// An empty designator means a sheet-number pass, so every part matches; otherwise the
        /// part's designator must equal the current one, ignoring case.
        /// </summary>
        protected override bool MatchesCurrentPartDesignator(Part part, HierarchyPath hierarchyPath, ProjectHierarchies hierarchies, ProjectData projectData)
            => currentPartLogicalDesignator.Length == 0 || part.Designator.Equals(currentPartLogicalDesignator, StringComparison.OrdinalIgnoreCase);

        private void SetCurrentSchematicFileName(string schematicFileName)
        {
            currentPartLogicalDesignator = string.Empty;
            currentSchematicFileName = schematicFileName;
        }

        protected override bool MatchesCurrentSchematicFileName(SheetSymbol sheetSymbol)
        {
            if (currentSchematicFileName.Length == 0)
            {
                return true;
            }

            // The extension is stripped before comparing, so a current file "Power.SchDoc" becomes
            // "Power" and matches a symbol whose schematic names include "power".
            var currentSchematicName = PathHelper.GetFileNameWithoutExtension(currentSchematicFileName);
            return sheetSymbol.GetSymbolSchematicNames().Any(symbolSchematicName =>
                symbolSchematicName.Equals(currentSchematicName, StringComparison.OrdinalIgnoreCase));
        }
    }
}
