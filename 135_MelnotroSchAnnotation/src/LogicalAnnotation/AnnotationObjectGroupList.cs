/*
 * Keeps one annotation group per new designator, keyed without case and held in key order, so
 * index lookups walk the groups alphabetically by designator. AddPart either appends to the
 * matching group or starts a new group with the part as its head.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Annotation.LogicalAnnotation.Adapters;
using RT_Annotation;
using RT_Workspace;

namespace Melnotro.Sch.Annotation.LogicalAnnotation;

internal class AnnotationObjectGroupList
{
    private readonly IAnnotateOptions annotateOptions;
    private readonly SortedList<string, AnnotationObjectGroup> annotateObjectsGroup;
    
    public AnnotationObjectGroupList(IAnnotateOptions annotateOptions)
    {
        this.annotateOptions = annotateOptions;
        annotateObjectsGroup = new SortedList<string, AnnotationObjectGroup>(StringComparer.OrdinalIgnoreCase);
    }

    public AnnotationObjectGroup GetPartGroup(int index)
    {
        // An index outside the range returns null instead of throwing.
        if (index < 0 || index >= annotateObjectsGroup.Count)
            return null;

        return annotateObjectsGroup.Values[index];
    }

    public AnnotationObjectGroup GetPartGroup(string designator)
    {
        // TryGetValue leaves the result null when no group has this designator.
        annotateObjectsGroup.TryGetValue(designator, out var groupToAddTo);
        return groupToAddTo;
    }

    public void AddPartGroup(AnnotationObjectGroup objectGroup)
    {
        // A group whose designator is already used is ignored, so the first group is kept.
        if (!annotateObjectsGroup.ContainsKey(objectGroup.Designator))
            annotateObjectsGroup.Add(objectGroup.Designator, objectGroup);
    }

    public AnnotationObjectGroup AddPart(AnnotationObject part, bool keepPartId)
    {
        if (annotateObjectsGroup.TryGetValue(part.NewDesignator, out var groupToAddTo))
        {
            // The bool result is not checked. The key lookup and the group's own test both ignore
            // case, so the group accepts the part.
            groupToAddTo.AddPart(part, keepPartId);
            return groupToAddTo;
        }

        var group = new AnnotationObjectGroup(annotateOptions, part, keepPartId);
        annotateObjectsGroup.Add(group.Designator, group);
        return group;
    }

    public int Count() => annotateObjectsGroup.Count;
}
