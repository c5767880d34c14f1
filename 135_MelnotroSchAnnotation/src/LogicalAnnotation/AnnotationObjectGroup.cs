/*
 * Collects annotation objects that share one new designator, compared without case, into a group
 * headed by the first object, and hands out sequential part ids. The list is kept sorted by part
 * id so that the next free id can be found by walking forward from an added object. CanAddPart is
 * a check with no side effects. AddPart adds the object even when it conflicts and records the
 * conflict in IsInvalid instead.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Annotation.LogicalAnnotation.Adapters;
using RT_Workspace;

namespace Melnotro.Sch.Annotation.LogicalAnnotation;

internal class AnnotationObjectGroup
{
    private readonly IAnnotateOptions annotateOptions;
    private readonly AnnotationObject headAnnotationObject;
    private readonly List<AnnotationObject> annotationObjectsList;
    /// <summary>
    /// Holds the smallest part id not yet known to be taken, counting up from the initial id.
    /// AddPart moves it past consecutive ids already in the list.
    /// </summary>
    private int nextAnnotationObjectId;
    
    public string Designator { get; }
    public bool IsInvalid { get; set; }
    
    public AnnotationObjectGroup(IAnnotateOptions annotateOptions, AnnotationObject headAnnotationObject, bool keepPartId)
    {
        this.annotateOptions = annotateOptions;
        this.headAnnotationObject = headAnnotationObject;
        annotationObjectsList = new List<AnnotationObject>();
        AddAnnotationObject(headAnnotationObject);

        Designator = headAnnotationObject.NewDesignator;
        // The head's id is reset only when ids are not being kept and the head's id is not locked.
        if (!keepPartId && !headAnnotationObject.PartIdLocked)
        {
            headAnnotationObject.NewPartId = AnnotationConstants.InitialPartId;
        }

        // If the head kept a non-initial id, the initial id is still free. Otherwise the head
        // holds it, and numbering continues from the next value.
        nextAnnotationObjectId = headAnnotationObject.NewPartId != AnnotationConstants.InitialPartId
            ? AnnotationConstants.InitialPartId
            : AnnotationConstants.InitialPartId + 1;
        IsInvalid = false;
    }

    /// <summary>
    /// Answers whether AddPart would succeed without making the group invalid. A part that will
    /// receive a new id is refused only when the next id exceeds its MaxPartCount. A part keeping
    /// its id is refused when a member already holds that id.
    /// </summary>
    public bool CanAddPart(AnnotationObject annotationObject, bool keepPartId)
    {
        if (IsInvalid || !string.Equals(annotationObject.NewDesignator, Designator, StringComparison.OrdinalIgnoreCase))
            return false;

        if (!keepPartId && !annotationObject.PartIdLocked)
        {
            if (nextAnnotationObjectId > annotationObject.MaxPartCount)
                return false;
        }
        else
        {
            var index = IndexOfAnnotationObject(annotationObject);
            if (index > -1)
                return false;
        }

        if (!MatchesGroup(annotationObject))
            return false;

        return true;
    }

    public bool AddPart(AnnotationObject annotationObject, bool keepPartId)
    {
        if (!string.Equals(annotationObject.NewDesignator, Designator, StringComparison.OrdinalIgnoreCase))
            return false;

        // An id is assigned only if it fits within MaxPartCount. Otherwise the object keeps its
        // current id.
        if (!keepPartId && !annotationObject.PartIdLocked && nextAnnotationObjectId <= annotationObject.MaxPartCount)
            annotationObject.NewPartId = nextAnnotationObjectId;

        // The duplicate check runs before the object is added, since afterwards FindIndex would
        // always find the object itself.
        if (!IsInvalid)
            IsInvalid = IndexOfAnnotationObject(annotationObject) > -1;

        AddAnnotationObject(annotationObject);

        var index = IndexOfAnnotationObject(annotationObject);

        // Example: members hold ids 1 and 3 and the next id is 2. Adding id 2 makes next 3, then
        // the scan sees 3 in the following slot and moves next to 4.
        if (annotationObject.NewPartId == nextAnnotationObjectId)
        {
            nextAnnotationObjectId++;
            index++;
            for (; index < annotationObjectsList.Count; index++)
            {
                if (nextAnnotationObjectId != annotationObjectsList[index].NewPartId)
                    break;

                nextAnnotationObjectId++;
            }
        }

        if (!IsInvalid)
            IsInvalid = !MatchesGroup(annotationObject);

        return true;
    }

    /// <summary>
    /// Compares each match parameter from the options against the head object, ignoring case in the
    /// values. With exact matching off, a parameter absent from both objects is skipped. A
    /// parameter present on only one object fails the match, and with exact matching on, any
    /// absence fails. With no match parameters, every object matches.
    /// </summary>
    public bool MatchesGroup(AnnotationObject annotationObject)
    {
        for (var match = 0; match < annotateOptions.GetMatchParamsCount(); match++)
        {
            annotateOptions.GetMatchParam(match, out var parameterName, out var matchExactValue);
            var sourceParam = headAnnotationObject.GetParameterByName(parameterName);
            var objParam = annotationObject.GetParameterByName(parameterName);
            if (!matchExactValue && sourceParam == null && objParam == null)
                continue;

            if (sourceParam == null || objParam == null)
                return false;

            if (!string.Equals(sourceParam.DM_Value(), objParam.DM_Value(), StringComparison.OrdinalIgnoreCase))
                return false;
        }

        return true;
    }

    private void AddAnnotationObject(AnnotationObject annotationObject)
    {
        annotationObjectsList.Add(annotationObject);
        // The list is re-sorted after every insert so that part ids stay ascending for the scan in
        // AddPart.
        annotationObjectsList.Sort((partA, partB) => partA.NewPartId - partB.NewPartId);
    }

    private int IndexOfAnnotationObject(AnnotationObject annotationObject)
    {
        return annotationObjectsList.FindIndex(p => p.NewPartId == annotationObject.NewPartId);
    }
}
