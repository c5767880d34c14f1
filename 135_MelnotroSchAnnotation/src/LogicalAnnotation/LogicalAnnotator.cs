/*
 * Assigns, resets and back-annotates component designators across an ordered list of schematic
 * sheets, working through AnnotationObject adapters that read and write designators in the data
 * model. AnnotateParts gathers each sheet's objects in the order AnnotationSorter returns,
 * registers every object whose designator stays as it is in one shared group list, optionally
 * fills packages by giving unnumbered objects a matching existing designator, then numbers what
 * remains with the first free index. ResetDesignators turns designators back into prefix plus '?',
 * ResetInvalid keeps the first accepted claimant of each designator and resets the rest, and
 * ProcessWasIsFile applies old-to-new designator pairs read from a text file. The passes share the
 * same sheet and scope checks, and AnnotateParts and ResetInvalid mark handled objects by setting
 * their slot to null so later passes skip them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.Annotation.LogicalAnnotation.Adapters;
using Melnotro.Sch.Base.DataModel;
using Melnotro.Sch.Base.Utils;
using DMObjectInteraction.Interfaces;
using DXP;
using RT_Annotation;
using RT_Workspace;
using Rt_Schematic;
using Rt_UnifiedDataModel;

namespace Melnotro.Sch.Annotation.LogicalAnnotation;

/// <summary>
/// Custom annotator
/// </summary>
public partial class LogicalAnnotator : IAnnotator
{
    /// <summary>
    /// Passed to each AnnotationSorter and used by IsSheetAnnotable to tell device sheets apart.
    /// </summary>
    private readonly IDMObjectHelper dmObjectHelper;
    /// <summary>
    /// Supplies the data model through which IsPartSelected reaches the schematic object behind a
    /// handle.
    /// </summary>
    private readonly IProject project;
    private readonly IAnnotateOptions annotateOptions;
    /// <summary>
    /// Every pass walks sheets by index, so earlier sheets register their designators first.
    /// </summary>
    private readonly ISheetList orderedSheetList;
    /// <summary>
    /// When true, IsSheetAnnotable no longer excludes device sheets, and the flag is also handed to
    /// GetAnnotateObjects.
    /// </summary>
    private readonly bool boardLevelAnnotation;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="project"> Project object to manage project objects and settings </param>
    /// <param name="annotateOptions"> Settings of annotation options </param>
    /// <param name="orderedSheetList"> Ordered sheets for annotation </param>
    /// <param name="dmObjectHelper"> Helper object for data model objects </param>
    /// <param name="boardLevelAnnotation"> Is the annotation is BoardLevel </param>
    public LogicalAnnotator(IProject project, IAnnotateOptions annotateOptions, ISheetList orderedSheetList, IDMObjectHelper dmObjectHelper, bool boardLevelAnnotation)
    {
        this.dmObjectHelper = dmObjectHelper;
        this.project = project;
        this.annotateOptions = annotateOptions;
        this.orderedSheetList = orderedSheetList;
        this.boardLevelAnnotation = boardLevelAnnotation;
    }

    /// <summary>
    /// Annotate parts
    /// </summary>
    public void AnnotateParts()
    {
        // Every designator registered in any pass goes into this one project-wide list, which the
        // final numbering loop searches by designator.
        var allParts = new AnnotationObjectGroupList(annotateOptions);
        // Parallel per-sheet lists: sheetParts[i] records groups found on sheet i for package
        // completion, and sheetObjects[i] holds that sheet's objects still waiting, with null
        // marking a handled slot.
        var sheetParts = new List<AnnotationObjectGroupList>();
        var sheetObjects = new List<List<AnnotationObject?>>();
        var sheetCount = orderedSheetList.GetCount();
        for (var i = 0; i < sheetCount; i++)
        {
            var documentInfo = orderedSheetList.GetAt(i);
            sheetParts.Add(new AnnotationObjectGroupList(annotateOptions));
            // The sorter fixes the order in which waiting objects are later numbered, using the
            // project-wide sort order and location settings.
            var sorter = new AnnotationSorter(
                documentInfo.GetDocument(),
                dmObjectHelper,
                annotateOptions.GetSortOrder(),
                annotateOptions.GetSortLocation(),
                GetAnnotateObjects,
                true);
            var sheetAnnotationObjects = sorter.RunOnAnnotationObjects();

            sheetObjects.Add(sheetAnnotationObjects);
        }

        for (var index = 0; index < sheetCount; index++)
        {
            var documentInfo = orderedSheetList.GetAt(index);
            var annotable = IsSheetAnnotable(documentInfo.GetDocument(), documentInfo.GetDocumentAnnotationOptions());
            var sheetPartList = sheetParts[index];

            var searchObject = sheetObjects[index];
            for (var i = 0; i < searchObject.Count; i++)
            {
                var annotationObject = searchObject[i];
                if (annotationObject == null)
                {
                    continue;
                }

                // Objects on disabled or excluded sheets, outside the sheet's scope, or refused by
                // CanAnnotateObject keep their designator and part id and only reserve them in
                // allParts.
                if (!annotable || !IsAnnotationObjectInScope(annotationObject, documentInfo.GetDocumentAnnotationOptions()) || !CanAnnotateObject(annotationObject))
                {
                    var annotationObjectGroup = allParts.AddPart(annotationObject, keepPartId: true);
                    sheetPartList.AddPartGroup(annotationObjectGroup);

                    // Remove this object from the sheet object list
                    searchObject[i] = null;
                }
            }
        }

        for (var index = 0; index < sheetCount; index++)
        {
            var partList = sheetParts[index];
            var searchObject = sheetObjects[index];
            for (var i = 0; i < searchObject.Count; i++)
            {
                var annotationObject = searchObject[i];
                if (annotationObject == null)
                {
                    continue;
                }

                // Registers fixed designators: locked ones, and unlocked ones already numbered,
                // e.g. 'R7' stays while 'R?' waits for numbering; part id is kept only when
                // replace-subparts is off.
                if (annotationObject.DesignatorLocked || !annotationObject.NewDesignator.Contains("?"))
                {
                    var annotationObjectGroup = allParts.AddPart(annotationObject, NeedKeepPartID());
                    partList.AddPartGroup(annotationObjectGroup);
                    searchObject[i] = null;
                }
            }
        }

        // Apply complation
        if (annotateOptions.GetPackageCompletion() != TPackageCompletion.ePackageCompletion_None)
        {
            // Package completion: for each registered group with a numeric middle, waiting objects
            // whose prefix matches may join that group instead of taking a new number; only the
            // group's own sheet is searched unless completion covers the whole project.
            for (var i = 0; i < sheetCount; i++)
            {
                var partList = sheetParts[i];
                for (var j = 0; j < partList.Count(); j++)
                {
                    var partGroup = partList.GetPartGroup(j);
                    if (partGroup.IsInvalid)
                    {
                        continue;
                    }

                    // E.g. group 'U3A' splits into 'U', '3', 'A'; a middle like '1A2' from 'R1A2B'
                    // fails TryParse and the group is skipped.
                    SplitAnnotationObjectDesignator(partGroup.Designator, out var prefix, out var middle, out var suffix);
                    if (int.TryParse(middle, out var index))
                    {
                        for (var k = 0; k < sheetCount; k++)
                        {
                            // With any completion mode other than project-wide, every sheet except
                            // the group's own is skipped.
                            if (i != k && annotateOptions.GetPackageCompletion() != TPackageCompletion.ePackageCompletion_Project)
                            {
                                continue;
                            }

                            var sheetOptions = orderedSheetList.GetAt(k).GetDocumentAnnotationOptions();
                            // The target sheet's suffix must equal the group's, since the assigned
                            // designator reuses the group suffix.
                            if (!string.Equals(suffix, sheetOptions.GetAnnotationSuffix()))
                            {
                                continue;
                            }

                            // Skips sheets whose numbering starts above this index, e.g. start
                            // value 100 rejects a group numbered 12; a start value below 1 counts
                            // as 1.
                            if (sheetOptions.GetAnnotationIndexControlEnabled() && index < Math.Max(1, sheetOptions.GetAnnotationStartValue()))
                            {
                                continue;
                            }

                            var searchObject = sheetObjects[k];
                            // Objects that join the group are nulled here, so no other group or
                            // later pass can take them.
                            for (var l = 0; l < searchObject.Count; l++)
                            {
                                var annotationObject = searchObject[l];
                                if (annotationObject == null)
                                {
                                    continue;
                                }

                                // Prefixes compare ignoring case, so 'r?' may join group 'R3'; the
                                // candidate's own index and suffix play no part.
                                SplitAnnotationObjectDesignator(annotationObject.NewDesignator, out var prefixComp, out var _, out var suffixComp);
                                if (string.Equals(prefix, prefixComp, StringComparison.OrdinalIgnoreCase))
                                {
                                    // The designator is set before CanAddPart, so the group judges
                                    // the object under its new name.
                                    annotationObject.NewDesignator = $"{prefix}{index}{suffix}";

                                    if (partGroup.CanAddPart(annotationObject, NeedKeepPartID()))
                                    {
                                        partGroup.AddPart(annotationObject, NeedKeepPartID());
                                        // part group keep this object now and not to keep at this list
                                        searchObject[l] = null;
                                    }
                                    else
                                    {
                                        // A refused candidate goes back to an unnumbered form with
                                        // the group's prefix and stays in the list for final
                                        // numbering.
                                        annotationObject.NewDesignator = prefix + "?";
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        // Reset all invalid
        for (var i = 0; i < allParts.Count(); i++)
        {
            // Flags every group once completion is done; within this class only the completion
            // loop reads IsInvalid.
            var partGroup = allParts.GetPartGroup(i);
            partGroup.IsInvalid = true;
        }

        for (var sheetIndex = 0; sheetIndex < sheetCount; sheetIndex++)
        {
            var searchObject = sheetObjects[sheetIndex];
            for (var i = 0; i < searchObject.Count; i++)
            {
                var annotationObject = searchObject[i];
                if (annotationObject == null)
                {
                    continue;
                }

                // Only the prefix survives; any old index and suffix are replaced by the sheet's
                // own numbering.
                SplitAnnotationObjectDesignator(annotationObject.NewDesignator, out var prefix, out var _, out var _);
                var sheetOptions = orderedSheetList.GetAt(sheetIndex).GetDocumentAnnotationOptions();
                // Numbering starts at the sheet start value only when index control is on and the
                // value is at least 1, otherwise at 1.
                var newIndex = sheetOptions.GetAnnotationIndexControlEnabled() && sheetOptions.GetAnnotationStartValue() >= 1 ? sheetOptions.GetAnnotationStartValue() : 1;
                // Annotate parts with the first free index
                while (true)
                {
                    // Tries ascending indexes until the designator has no group or its group
                    // accepts this object, e.g. prefix 'C', start 1, with C1 and C2 refusing,
                    // yields 'C3'.
                    annotationObject.NewDesignator = $"{prefix}{newIndex}{sheetOptions.GetAnnotationSuffix()}";

                    var partGroup = allParts.GetPartGroup(annotationObject.NewDesignator);
                    if (partGroup == null || partGroup.CanAddPart(annotationObject, NeedKeepPartID()))
                    {
                        break;
                    }

                    newIndex++;
                }

                // Each numbered object is added to allParts before the next waiting object
                // searches for a free index.
                allParts.AddPart(annotationObject, NeedKeepPartID());
            }
        }
    }

    /// <summary>
    /// Reset all designators
    /// </summary>
    public void ResetDesignators()
    {
        var sheetCount = orderedSheetList.GetCount();
        for (var i = 0; i < sheetCount; i++)
        {
            var documentInfo = orderedSheetList.GetAt(i);
            if (!IsSheetAnnotable(documentInfo.GetDocument(), documentInfo.GetDocumentAnnotationOptions()))
            {
                continue;
            }

            // Objects come straight from GetAnnotateObjects without sorting, since each is reset
            // on its own.
            foreach (var annotationObject in GetAnnotateObjects(documentInfo.GetDocument(), boardLevelAnnotation))
            {
                // Inferred objects, objects outside the sheet's scope and locked designators keep
                // their current text.
                if (annotationObject == null || annotationObject.IsInferredObject || !IsAnnotationObjectInScope(annotationObject, documentInfo.GetDocumentAnnotationOptions()) || annotationObject.DesignatorLocked)
                {
                    continue;
                }

                SplitAnnotationObjectDesignator(annotationObject.NewDesignator, out var prefix, out var _, out var _);
                // Index and suffix are dropped: 'C12A' becomes 'C?', and a designator with no
                // digit or '?' such as 'X' becomes 'X?'.
                annotationObject.NewDesignator = prefix + "?";
            }
        }
    }

    /// <summary>
    /// Reset invalid designators
    /// </summary>
    public void ResetInvalid()
    {
        // Registration order decides which of several objects sharing a designator keeps it.
        var allParts = new AnnotationObjectGroupList(annotateOptions);
        var sheetObjects = new List<List<AnnotationObject?>>();
        var sheetCount = orderedSheetList.GetCount();
        for (var i = 0; i < sheetCount; i++)
        {
            var sorter = new AnnotationSorter(
                orderedSheetList.GetAt(i).GetDocument(),
                dmObjectHelper,
                annotateOptions.GetSortOrder(),
                annotateOptions.GetSortLocation(),
                GetAnnotateObjects,
                true);
            var sheetAnnotationObjects = sorter.RunOnAnnotationObjects();
            sheetObjects.Add(sheetAnnotationObjects);
        }

        for (var index = 0; index < sheetCount; index++)
        {
            var documentInfo = orderedSheetList.GetAt(index);
            var searchObject = sheetObjects[index];
            for (var i = 0; i < searchObject.Count; i++)
            {
                var annotationObject = searchObject[i];

                if (annotationObject == null)
                {
                    continue;
                }

                // Sets aside objects on excluded sheets, out of scope, locked or already
                // unnumbered; those with a real designator reserve it first, keeping their part
                // id, so they take precedence over annotatable ones.
                if (!IsSheetAnnotable(documentInfo.GetDocument(), documentInfo.GetDocumentAnnotationOptions()) || !IsAnnotationObjectInScope(annotationObject, documentInfo.GetDocumentAnnotationOptions()) || annotationObject.DesignatorLocked ||
                    annotationObject.NewDesignator.Contains("?"))
                {
                    if (!annotationObject.NewDesignator.Contains("?"))
                    {
                        allParts.AddPart(annotationObject, keepPartId: true);
                    }

                    // Remove this object from the sheet object list
                    searchObject[i] = null;
                }
            }
        }

        for (var sheetIndex = 0; sheetIndex < sheetCount; sheetIndex++)
        {
            var searchObject = sheetObjects[sheetIndex];
            for (var i = 0; i < searchObject.Count; i++)
            {
                var annotationObject = searchObject[i];
                if (annotationObject == null)
                {
                    continue;
                }

                // Remaining objects claim designators in sheet and sort order: the first creates a
                // group, a later one joins only if the group accepts it, and otherwise is reset,
                // e.g. a refused second 'R5' becomes 'R?'.
                var partGroup = allParts.GetPartGroup(annotationObject.NewDesignator);
                if (partGroup == null)
                {
                    allParts.AddPart(annotationObject, keepPartId: true);
                }
                else if (partGroup.CanAddPart(annotationObject, keepPartId: true))
                {
                    partGroup.AddPart(annotationObject, keepPartId: true);
                }
                else
                {
                    SplitAnnotationObjectDesignator(annotationObject.NewDesignator, out var prefix, out var middle, out var suffix);
                    annotationObject.NewDesignator = prefix + "?";
                }

                searchObject[i] = null;
            }
        }
    }

    /// <summary>
    /// Process was is file
    /// </summary>
    /// <param name="wasIsFile"> Was is file path</param>
    public void ProcessWasIsFile(string wasIsFile)
    {
        // Workspace is passed on as nullable; with null, WriteErrorMessage adds no message but the
        // dialogs still appear.
        var workspace = IoCProvider.ResolveOptional<IWorkspace>();

        // Counts of locked designators hit, malformed lines and old designators found on no sheet;
        // any nonzero total shows the summary dialog.
        var invalidChange = 0;
        var invalidCount = 0;
        var notFoundCount = 0;
        var fileName = Path.GetFileNameWithoutExtension(wasIsFile);

        // One record per line; an empty file is reported and nothing changes.
        var partList = File.ReadAllLines(wasIsFile);
        if (partList.Length == 0)
        {
            WriteErrorMessage("Empty WAS-IS File: ", fileName, workspace);
            Utils.ShowError("No WAS-IS Records Found in " + fileName, "");
            return;
        }

        string oldDesignator = string.Empty;
        string newDesignator = string.Empty;
        foreach (var partRecord in partList)
        {
            var validFormat = false;
            // A record must be exactly two non-empty tokens split on single spaces: 'R1 R10' is
            // valid, while 'R1  R10' yields three tokens and ' R1' has an empty first token, so
            // both are invalid.
            var records = partRecord.Split(' ');
            if (records.Length == 2)
            {
                oldDesignator = records[0];
                newDesignator = records[1];
                validFormat = (oldDesignator.Length != 0) && (newDesignator.Length != 0);
            }

            if (validFormat)
            {
                var foundCount = 0;

                var sheetCount = orderedSheetList.GetCount();
                // Every sheet is searched, so one old designator may rename objects on several
                // sheets; foundCount sums matches across them.
                for (var index = 0; index < sheetCount; index++)
                {
                    var documentInfo = orderedSheetList.GetAt(index);
                    FindAnnotationObject(documentInfo, oldDesignator, newDesignator, ref foundCount, workspace, ref invalidChange);
                }

                // Locked matches still count as found, so they are reported as locked changes, not
                // as parts not found.
                if (foundCount == 0)
                {
                    WriteErrorMessage("Failed to find component: " + oldDesignator, fileName, workspace);
                    notFoundCount++;
                }
            }
            else
            {
                WriteErrorMessage("Invalid WAS-IS Record: " + partRecord, fileName, workspace);
                invalidCount++;
            }
        }

        if (invalidCount + invalidChange + notFoundCount != 0)
        {
            Utils.ShowError($"Errors found during WAS-IS processing {Environment.NewLine}" +
                            $"{Environment.NewLine}" +
                            $"{invalidCount} Invalid Records {Environment.NewLine}" +
                            $"{invalidChange} Attempts to change locked designators {Environment.NewLine}" +
                            $"{notFoundCount} Missing Parts", "");
        }
    }

    private bool IsSheetAnnotable(IDocument document, IDocumentAnnotationOptions documentAnnotationOptions)
    {
        // Board-level annotation needs only the sheet's enable flag; otherwise device sheets are
        // excluded as well.
        if (this.boardLevelAnnotation)
        {
            return documentAnnotationOptions.GetAnnotationEnabled();
        }

        return documentAnnotationOptions.GetAnnotationEnabled() && !this.dmObjectHelper.Document_IsDeviceSheet(document);
    }

    private bool IsPartSelected(AnnotationObject? annotationObject)
    {
        // Resolves the handle through the project's unified data model; an empty handle, or a
        // native object that is not a schematic graphical object, counts as not selected.
        if (!string.IsNullOrEmpty(annotationObject.SchHandle))
        {
            using (var unifiedDataModel = new ComWrapperExt<IUnifiedDataModel>(this.project.DM_DataModel(), this.project, false))
            {
                if (unifiedDataModel.Value.SupportsInterface(annotationObject.SchHandle, out var nativeObject) && nativeObject is ISch_GraphicalObject schGraphicalObject)
                {
                    return schGraphicalObject.GetState_Selection();
                }
            }
        }

        return false;
    }

    private bool IsAnnotationObjectInScope(AnnotationObject? annotationObject, IDocumentAnnotationOptions documentAnnotationOptions)
    {
        if (annotationObject == null)
        {
            return false;
        }

        var annotationScope = documentAnnotationOptions.GetAnnotationScope();

        // Any scope value other than the three listed leaves the object out of scope.
        return annotationScope switch
        {
            TDocAnnotationScope.eDocAnnotationScope_All => true,
            TDocAnnotationScope.eDocAnnotationScope_IgnoreSelected => !IsPartSelected(annotationObject),
            TDocAnnotationScope.eDocAnnotationScope_OnlySelected => IsPartSelected(annotationObject),
            _ => false
        };
    }

    private bool CanAnnotateObject(AnnotationObject? annotationObject)
    {
        // && binds tighter than ||: true when the part id is unlocked, or when the designator is
        // unlocked and still holds '?'; with part id and designator both locked it is false and
        // the object is kept as it is.
        return !annotationObject.PartIdLocked || !annotationObject.DesignatorLocked && annotationObject.NewDesignator.Contains("?");
    }

    private bool NeedKeepPartID()
    {
        // Part ids are kept only when replace-subparts is off; any other setting passes false to
        // AddPart and CanAddPart.
        return annotateOptions.GetReplaceSubparts() == TReplaceSubparts.eReplaceSubparts_Off;
    }

    /// <summary>
    /// Splits around the run from the first to the last digit or '?': 'R12A' gives 'R', '12', 'A';
    /// 'U?' gives 'U', '?', ''; 'R1A2B' gives 'R', '1A2', 'B'; empty text gives three empty parts.
    /// </summary>
    private void SplitAnnotationObjectDesignator(string designator, out string prefix, out string middle, out string suffix)
    {
        prefix = string.Empty;
        middle = string.Empty;
        suffix = string.Empty;

        if (designator.Length < 1)
        {
            return;
        }

        //Search prefix
        int indexBegin;
        for (indexBegin = 0; indexBegin < designator.Length; indexBegin++)
        {
            if (IsDelimeter(designator[indexBegin]))
            {
                break;
            }
        }

        // With no digit or '?' the whole text becomes the prefix, e.g. 'JP' returns 'JP' with
        // empty middle and suffix.
        prefix = designator.Substring(0, indexBegin);

        if (indexBegin >= designator.Length)
        {
            return;
        }

        //Search Suffix
        int indexEnd;
        for (indexEnd = designator.Length - 1; indexEnd >= 0; indexEnd--)
        {
            if (IsDelimeter(designator[indexEnd]))
            {
                break;
            }
        }

        // The last delimiter sits at or after the first, so the middle spans at least one
        // character.
        suffix = designator.Substring(indexEnd + 1);

        if (indexEnd < 0)
        {
            return;
        }

        middle = designator.Substring(indexBegin, indexEnd - indexBegin + 1);

        bool IsDelimeter(char value)
        {
            return char.IsDigit(value) || value == '?';
        }
    }

    private void WriteErrorMessage(string text, string document, IWorkspace? workspace)
    {
        // A null workspace gives the wrapper a null argument, and the ?. chain skips AddMessage
        // whenever Value is null.
        using (var messagesManager = new ComWrapperExt<RT_ClientServerInterface.IDXPMessagesManager?>(workspace?.DM_MessagesManager(), workspace, false))
        {
            messagesManager?.Value?.AddMessage("[Back Annotate Error]", text, "Back-Annotate", document, string.Empty, string.Empty, 76, false, string.Empty, string.Empty);
        }
    }

    /// <summary>
    /// Matches old designators ignoring case against in-scope objects on an annotable sheet; every
    /// match adds to foundCount, locked ones only raise invalidChange, and all unlocked matches
    /// take the new designator.
    /// </summary>
    private void FindAnnotationObject(ISheetInfo sheetInfo, string oldDesignator, string newDesignator, ref int foundCount, IWorkspace? workspace, ref int invalidChange)
    {
        var document = sheetInfo.GetDocument();
        var documentAnnotationOptions = sheetInfo.GetDocumentAnnotationOptions();

        if (document == null)
        {
            return;
        }

        if (!IsSheetAnnotable(document, documentAnnotationOptions))
        {
            return;
        }

        foreach (var annotationObject in GetAnnotateObjects(document, boardLevelAnnotation))
        {
            if (annotationObject == null || !IsAnnotationObjectInScope(annotationObject, documentAnnotationOptions) || !string.Equals(annotationObject.OldDesignator, oldDesignator, StringComparison.OrdinalIgnoreCase))
            {
                continue;
            }

            foundCount++;
            if (annotationObject.DesignatorLocked)
            {
                WriteErrorMessage("Tried to change locked designator " + oldDesignator, document.DM_FileName(), workspace);
                invalidChange++;
                continue;
            }

            annotationObject.NewDesignator = newDesignator;
        }
    }
}
