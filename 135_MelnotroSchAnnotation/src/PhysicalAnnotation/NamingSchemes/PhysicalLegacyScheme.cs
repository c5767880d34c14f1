/*
 * Gives every annotable component a new designator through the channel naming path, using the
 * options' physical naming format. Fixed components are left as they are.
 */
using System.Collections.Generic;
using Melnotro.StoneGeometry.Common;
using RT_Workspace;

namespace Melnotro.Sch.Annotation.PhysicalAnnotation.NamingSchemes;

internal class PhysicalLegacyScheme : PhysicalNamingScheme
{
    public PhysicalLegacyScheme()
    {
        Name = "Legacy Scheme";
    }

    protected override void DoAnnotate(PhysicalAnnotator annotator, List<PhysicalComponent> fixedComponents,
        List<PhysicalComponent> annotableComponents)
    {
        foreach (var annotableComponent in annotableComponents) annotableComponent.SetNewPhysicalDesignator_Channel(annotator.AnnotateOptions.GetPhysicalNamingFormat());
    }
}
