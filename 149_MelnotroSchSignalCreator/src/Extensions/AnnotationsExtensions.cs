/*
 * Lets annotation lookups take a HierarchyPath instead of prebuilt path strings. Each method turns
 * the path into its unique-id path string and forwards to the matching Annotations method. It
 * returns that method's result and out value unchanged.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Data.Project.Annotation;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Project;

namespace Melnotro.Sch.SignalCreator.Extensions
{
	public static class AnnotationsExtensions
	{
		public static bool TryGetDesignatorAnnotation(this Annotations annotations, string logicalDesignator, string componentUniqueId, HierarchyPath hp,
			Layer2Id schematicId, ProjectHierarchies hierarchies, out string physicalDesignator)
		{
			// Unlike the sheet-number lookup, the designator lookups pass the obsolete path string
			// as well as the current one.
			return annotations.TryGetDesignatorAnnotation(logicalDesignator, componentUniqueId, hp.GetUniqueIdsPathString(),
				hp.GetObsoleteUniqueIdsPathString(), schematicId, hierarchies, out physicalDesignator);
		}

		public static bool TryGetDesignatorAnnotationData(this Annotations annotations, string componentUniqueId, HierarchyPath hp,
			Layer2Id schematicId, ProjectHierarchies hierarchies, out DesignatorAnnotationData annotationData)
		{
			// Same conversion as the designator lookup, but the result is the full
			// DesignatorAnnotationData rather than only the physical designator.
			return annotations.TryGetDesignatorAnnotationData(componentUniqueId, hp.GetUniqueIdsPathString(),
				hp.GetObsoleteUniqueIdsPathString(), schematicId, hierarchies, out annotationData);
		}

		public static bool TryGetSheetNumberAnnotation(this Annotations annotations, string schematicFileName, HierarchyPath hp,
			out string sheetNumber)
		{
			return annotations.TryGetSheetNumberAnnotation(schematicFileName, hp.GetUniqueIdsPathString(), out sheetNumber);
		}
	}
}
