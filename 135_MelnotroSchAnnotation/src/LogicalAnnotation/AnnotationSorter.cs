/*
 * Produces the order in which annotation objects are processed. The sheet is split into bands of
 * equal width and objects are assigned to bands. Each band is then sorted on its own with the
 * position comparer, and the bands are joined in order. Construction reads the objects from the
 * provider and works out the band count and width. RunOnAnnotationObjects then assigns band ids
 * and builds the list. With bands off, every object lands in band 0, so the result is a single
 * sort.
 */
using System;
using System.Collections.Generic;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Annotation.LogicalAnnotation.Adapters;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.DataModel.Utils;
using DMObjectInteraction.Interfaces;
using DXP;
using RT_Workspace;

namespace Melnotro.Sch.Annotation.LogicalAnnotation;

internal class AnnotationSorter
{
    private readonly IDMObjectHelper dmObjectHelper;
    private readonly IDocument document;
    private readonly TSortLocation sortLocation;
    private readonly TSortOrder sortOrder;
    private readonly bool useBands;

    private readonly List<AnnotationObject> annotationObjects;
    private int numberBands;
    private int bandWidth;
    private IComparer<AnnotationObject> comparator;

    public AnnotationSorter(IDocument document, IDMObjectHelper dmObjectHelper, TSortOrder sortOrder,
        TSortLocation sortLocation, Func<IDocument, bool, IEnumerable<AnnotationObject>> annotateObjectsProvider,
        bool useBands)
    {
        this.document = document;
        this.dmObjectHelper = dmObjectHelper;
        this.sortOrder = sortOrder;
        this.sortLocation = sortLocation;
        this.useBands = useBands;

        // The provider's result is copied into a list once, here, and each run works on these
        // objects.
        annotationObjects = new List<AnnotationObject>(annotateObjectsProvider(document, false));

        Init();
    }

    public List<AnnotationObject> RunOnAnnotationObjects()
    {
        var finalList = new List<AnnotationObject>();
        var workingList = new List<AnnotationObject>();
        // The start values lie outside any band, so the first object sets both. With no objects,
        // the band loops do not run and an empty list is returned.
        var maxBand = -99999;
        var minBand = 99999;

        foreach (var annotationObject in annotationObjects) SetBandIndex(annotationObject, ref minBand, ref maxBand);

        void AddAnnotationObject(AnnotationObject annotationObject, int band)
        {
            if (annotationObject == null)
                return;

            if (annotationObject.BandId == band)
                workingList.Add(annotationObject);
        }

        void AddWorkingListToFinalList()
        {
            foreach (var annotationObject in workingList)
                if (annotationObject != null)
                    finalList.Add(annotationObject);
        }

        // For across-then-down, the bands are visited from the highest index down, which matches
        // the descending Y in the comparer. Every other order visits them from the lowest up.
        if (sortOrder == TSortOrder.eAcrossThenDown)
            for (var band = maxBand; band >= minBand; band--)
            {
                annotationObjects.ForEach(annotationObject => AddAnnotationObject(annotationObject, band));

                // An empty band gives an end index of -1. workingList is cleared after each band
                // so that objects do not carry into the next one.
                DelphiQuickSort.Sort(workingList, 0, workingList.Count - 1, comparator);

                AddWorkingListToFinalList();

                workingList.Clear();
            }
        else
            for (var band = minBand; band <= maxBand; band++)
            {
                annotationObjects.ForEach(annotationObject => AddAnnotationObject(annotationObject, band));

                DelphiQuickSort.Sort(workingList, 0, workingList.Count - 1, comparator);

                AddWorkingListToFinalList();

                workingList.Clear();
            }
        return finalList;
    }

    private void Init()
    {
        if (sortOrder.OneOf(TSortOrder.eUpThenAcross, TSortOrder.eDownThenAcross))
        {
            // The up-then-across and down-then-across orders cut the sheet into vertical strips
            // along X, using the document's custom X zone count. The across orders cut horizontal
            // strips along Y. A zone count of zero or less is treated as one band covering the
            // whole sheet.
            numberBands = dmObjectHelper.Document_CustomXZones(document);
            if (numberBands <= 0)
                numberBands = 1;

            // Example: a sheet 1000000 wide with 4 zones gives a band width of 250000.
            bandWidth = document.DM_SheetSizeX() / numberBands;
        }
        else
        {
            numberBands = dmObjectHelper.Document_CustomYZones(document);
            if (numberBands <= 0)
                numberBands = 1;

            bandWidth = document.DM_SheetSizey() / numberBands;
        }

        comparator = new AnnotationObjectComparer(sortOrder, sortLocation);
    }

    private void SetBandIndex(AnnotationObject annotationObject, ref int minBand, ref int maxBand)
    {
        if (annotationObject == null)
            return;

        var band = 0;
        // The band is the sort coordinate divided by the band width, as an integer. With a width
        // of 250000, X 600000 gives band 2.
        if (useBands)
        {
            if (sortOrder.OneOf(TSortOrder.eUpThenAcross, TSortOrder.eDownThenAcross))
                band = AnnotationObjectComparer.AnnotationObjectSortLocation(annotationObject, sortLocation).X /
                       bandWidth;
            else
                band = AnnotationObjectComparer.AnnotationObjectSortLocation(annotationObject, sortLocation).Y /
                       bandWidth;
        }

        annotationObject.BandId = band;
        if (minBand > band)
            minBand = band;

        if (maxBand < band)
            maxBand = band;
    }
}
