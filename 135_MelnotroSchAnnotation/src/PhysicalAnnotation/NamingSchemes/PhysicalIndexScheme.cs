/*
 * Numbers annotable components in sorted order. Each component keeps its prefix and gets the
 * lowest free index, skipping designators held by fixed components or given earlier in the loop.
 */
using System.Collections.Generic;
using Melnotro.StoneGeometry.Common;
using DMObjectInteraction.Interfaces;
using RT_Workspace;

namespace Melnotro.Sch.Annotation.PhysicalAnnotation.NamingSchemes;

internal class PhysicalIndexScheme : PhysicalNamingScheme
{
    private readonly IDMObjectHelper dmObjectHelper;
    
    public PhysicalIndexScheme(IDMObjectHelper dmObjectHelper)
    {
        this.dmObjectHelper = dmObjectHelper;
        Name = "Index Scheme";
    }

    protected override void DoAnnotate(PhysicalAnnotator annotator, List<PhysicalComponent> fixedComponents,
        List<PhysicalComponent> annotableComponents)
    {
        var annotatedDesignatorSet = new HashSet<string>();
        // The set starts with the fixed designators, and each new designator is added as it is
        // given. HashSet's default comparer makes the check case-sensitive.
        foreach (var fixedComponent in fixedComponents) annotatedDesignatorSet.Add(fixedComponent.NewPhysicalDesignator);

        var sortOrder = annotator.AnnotateOptions.GetGlobalIndexSortOrder();
        var sortLocation = annotator.AnnotateOptions.GetGlobalIndexSortLocation();
        var physicalComponentSorter = new PhysicalComponentComparer(sortOrder, sortLocation);
        annotableComponents.Sort(physicalComponentSorter);

        foreach (var annotableComponent in annotableComponents)
        {
            AnnotationUtils.ExtractPrefixAndIndex(annotableComponent.NewPhysicalDesignator, out var stringPart, out _);

            var index = 1;

            var docOption = annotableComponent.DocAnnotateOption;
            // The index starts at 1 unless the document option enables index control with a start
            // value of 1 or more.
            if (docOption != null && docOption.GetAnnotationIndexControlEnabled() && docOption.GetAnnotationStartValue() >= 1)
                index = docOption.GetAnnotationStartValue();

            // Example: with R1 and R2 fixed and prefix R, this tries R1, then R2, and settles on
            // R3.
            while (true)
            {
                var designator = docOption is not null
                    ? $"{stringPart}{index}{docOption.GetAnnotationSuffix()}"
                    : $"{stringPart}{index}";

                annotableComponent.SetNewPhysicalDesignator_Index(designator);

                // This checks the designator the component reports after being set, so that value
                // is the one that enters the set.
                if (annotatedDesignatorSet.Add(annotableComponent.NewPhysicalDesignator)) //Designator did not exist
                    break;

                index += 1;
            }
        }
    }
}
