/*
 * Serves as the base naming scheme and runs one fixed sequence for each of three entry points.
 * Each run initializes, splits the annotator's components into fixed and annotable lists, lets the
 * subclass assign designators, then counts changed parts. Initialization backs up every part's
 * state before any designator changes, and the counts at the end are read from the parts
 * afterwards. Subclasses override DoAnnotationInitialize and DoAnnotate, and the interface methods
 * at the end adapt the interface types to these.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Dxp.Classes;
using Melnotro.Sch.Base.Extensions;
using rt_basic;
using RT_Annotation;
using RT_Workspace;

namespace Melnotro.Sch.Annotation.PhysicalAnnotation.NamingSchemes;

internal class PhysicalNamingScheme : IAnnotationNamingScheme
{
    public string Name { get; protected set; } 

    /// <summary>
    /// Annotates only new components. A component stays fixed if it is out of scope, is not set to
    /// calculate a designator, or already has a designator record. Both counts stay 0 when
    /// initialization fails.
    /// </summary>
    public bool AnnotateNew(PhysicalAnnotator annotator, out int changeCountFromPrevious, out int changeCountFromOriginal)
    {
        changeCountFromPrevious = 0;
        changeCountFromOriginal = 0;

        var initializeResult = DoAnnotationInitialize(annotator);
        if (!initializeResult)
            return false;

        var fixedComponents = new List<PhysicalComponent>();
        var annotableComponents = new List<PhysicalComponent>();
        foreach (var physicalComponent in annotator.PhysicalComponents)
            if (!physicalComponent.IsInAnnotationScope() || 
                !physicalComponent.CalculateNewPhysicalDesignator ||
                physicalComponent.NewHasDesignatorRecord)
            {
                fixedComponents.Add(physicalComponent);
            }
            else
            {
                annotableComponents.Add(physicalComponent);
            }

        DoAnnotate(annotator, fixedComponents, annotableComponents);
        DoAnnotateFinalize(annotator, out changeCountFromPrevious, out changeCountFromOriginal);
        return true;
    }

    /// <summary>
    /// Works like AnnotateNew, except that components with a designator record are annotated again.
    /// Only scope and the calculate flag keep a component fixed.
    /// </summary>
    public bool AnnotateUnlocked(PhysicalAnnotator annotator, out int changeCountFromPrevious, out int changeCountFromOriginal)
    {
        changeCountFromPrevious = 0;
        changeCountFromOriginal = 0;

        var initializeResult = DoAnnotationInitialize(annotator);
        if (!initializeResult)
            return false;

        var fixedComponents = new List<PhysicalComponent>();
        var annotableComponents = new List<PhysicalComponent>();
        foreach (var physicalComponent in annotator.PhysicalComponents)
            if (!physicalComponent.IsInAnnotationScope() || !physicalComponent.CalculateNewPhysicalDesignator)
            {
                fixedComponents.Add(physicalComponent);
            }
            else
            {
                annotableComponents.Add(physicalComponent);
            }


        DoAnnotate(annotator, fixedComponents, annotableComponents);
        DoAnnotateFinalize(annotator, out changeCountFromPrevious, out changeCountFromOriginal);
        return true;
    }

    /// <summary>
    /// Only components in the given list are annotated, whether or not they are in scope or set to
    /// calculate. Each annotator component is looked up in the list with Contains, so listed
    /// components that the annotator does not hold are ignored.
    /// </summary>
    public bool AnnotateForced(PhysicalAnnotator annotator, IList<PhysicalComponent> physicalComponents,
        out int changeCountFromPrevious, out int changeCountFromOriginal)
    {
        changeCountFromPrevious = 0;
        changeCountFromOriginal = 0;

        var initializeResult = DoAnnotationInitialize(annotator);
        if (!initializeResult)
            return false;

        var fixedComponents = new List<PhysicalComponent>();
        var annotableComponents = new List<PhysicalComponent>();
        foreach (var physicalComponent in annotator.PhysicalComponents)
            if (physicalComponents.Contains(physicalComponent))
            {
                annotableComponents.Add(physicalComponent);
            }
            else
            {
                fixedComponents.Add(physicalComponent);
            }

        DoAnnotate(annotator, fixedComponents, annotableComponents);
        DoAnnotateFinalize(annotator, out changeCountFromPrevious, out changeCountFromOriginal);
        return true;
    }

    /// <summary>
    /// Overrides call this first. Returning false stops the run before components are split or
    /// changed.
    /// </summary>
    protected virtual bool DoAnnotationInitialize(PhysicalAnnotator annotator)
    {
        annotator.PhysicalParts.ForEach(p => { p.BackupCurrentState(); });

        return true;
    }

    /// <summary>
    /// Empty in the base, so a scheme that does not override it changes no designators.
    /// </summary>
    protected virtual void DoAnnotate(PhysicalAnnotator annotator, List<PhysicalComponent> fixedComponents,
        List<PhysicalComponent> annotableComponents)
    {
    }
    
    /// <summary>
    /// Counts parts, not components, that report a change from the previous state and from the
    /// original state.
    /// </summary>
    private void DoAnnotateFinalize(PhysicalAnnotator annotator, out int changeCountFromPrevious,
        out int changeCountFromOriginal)
    {
        changeCountFromPrevious = 0;
        changeCountFromOriginal = 0;

        foreach (var p in annotator.PhysicalParts)
        {
            if (p.HasChangedFromPrevious())
                changeCountFromPrevious++;

            if (p.HasChangedFromOriginal())
                changeCountFromOriginal++;
        }
    }

    public string GetName()
    {
        return Name;
    }

    /// <summary>
    /// The incoming values of the ref counters are overwritten, since they are forwarded as out
    /// parameters.
    /// </summary>
    public bool AnnotateUnlocked(IPhysicalAnnotator annotator, ref int changeCountFromPrevious,
        ref int changeCountFromOriginal) => AnnotateUnlocked((annotator as PhysicalAnnotator)!, out changeCountFromPrevious, out changeCountFromOriginal);

    public bool AnnotateNew(IPhysicalAnnotator annotator, ref int changeCountFromPrevious,
        ref int changeCountFromOriginal) => AnnotateNew((annotator as PhysicalAnnotator)!, out changeCountFromPrevious, out changeCountFromOriginal);

    /// <summary>
    /// The interface list is converted to a list of PhysicalComponent before the forced run.
    /// </summary>
    public bool AnnotateForced(IPhysicalAnnotator annotator, IInterfaceList components,
        ref int changeCountFromPrevious, ref int changeCountFromOriginal) => AnnotateForced((annotator as PhysicalAnnotator)!, components.GetEnumerable<PhysicalComponent>().ToList(), out changeCountFromPrevious, out changeCountFromOriginal);

}
