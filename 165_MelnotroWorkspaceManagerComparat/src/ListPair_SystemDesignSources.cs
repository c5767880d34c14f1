/*
 * Compares system design sources, where each list can hold system design module links and
 * projects. The constructor rebuilds both lists through IsValidToAdd and drops modules that have
 * an empty Source. Perfect matching scans a working copy of the reference list and pairs objects
 * whose ids agree: a module's source project file name or a project's full path. For each matched
 * pair, the board file name comes from whichever side is a module. It is looked up among the
 * logical documents of whichever side is a project, and a file-name difference is reported when
 * the module names a board file that the project does not contain.
 */
using Melnotro;
using System;
using Subtle.DXP.Classes;
using Comparators.Interfaces;
using DXP.DX.DM;
using DXP.Classes;
using DXP.Classes.CommonExport;
using DXP.Interfaces.PDK.Comparator;
using System.Linq;
using System.Collections.Generic;
using RT_Workspace;
using Comparators.Objects;
using DXP;
using DXP.Interfaces.Common;
using Comparators.Helpers;
using Comparators.Objects.WorkspaceObjects;
using System.Runtime.InteropServices;
using Melnotro.Helpers;

namespace Melnotro.WorkspaceManager.Comparators;

/// <summary>
/// System Design sources comparator
/// </summary>
internal class ListPair_SystemDesignSources : DocumentListPair
{
    // Dummy Sources are skipped because they are only used on the SD Side
    public static bool IsValidToAdd(DMObject aItem)
    {
        // Only modules are filtered. Any other kind of object, such as a project, is always kept,
        // and a module is rejected when its Source is null or empty.
        if (aItem is SystemDesignModule sdLink)
        {
            // only find packet empty items. Do not do this on Packet Mode SD ('DummySources').
            if (string.IsNullOrEmpty(sdLink.Source))
                return false;
        }
        return true;
    }

    #region Construction

    public ListPair_SystemDesignSources(DocumentComparator_Abstract aDocumentComparator, DMObjectList aTargetList, DMObjectList aReferenceList)
            : base(aDocumentComparator, aTargetList, aReferenceList)
    {
        // The new lists are built on the same documents as the base class. Only items that pass
        // IsValidToAdd are copied into them.
        var targetListTemp = new DMObjectList(TargetDocument);
        var referenceListTemp = new DMObjectList(ReferenceDocument);
        foreach (var objectItem in aTargetList)
        {
            if (IsValidToAdd(objectItem))
                targetListTemp.Add(objectItem);
        }

        foreach (var objectItem in aReferenceList)
        {
            if (IsValidToAdd(objectItem))
                referenceListTemp.Add(objectItem);
        }

        // Replacing the base lists here means every later step, including perfect matching and
        // reporting, sees only the filtered items.
        targetList = targetListTemp;
        referenceList = referenceListTemp;
    }

    #endregion

    protected override void Report_DifferencesForMatchedPair(MatchedPair aMatchedPair)
    {
        // Throws NotSupportedException when neither side of the pair is a SystemDesignModule.
        string moduleBoardFileName = GetBoardFileNameForMatchedPair(aMatchedPair);
        bool moduleBoardFileNameExists = !string.IsNullOrEmpty(moduleBoardFileName);
        // With no board file name the predicate accepts any document, so the first logical
        // document is returned. That result is never reported, because the check below also
        // requires a board file name.
        var document = GetDocumentForMatchedPair(aMatchedPair, aDocument => !moduleBoardFileNameExists || DXP.Utils.SameFileName(moduleBoardFileName, aDocument.FullPath));

        // Example: a module names board "A.PcbDoc" and the paired project only holds "B.SchDoc".
        // No document matches, so document is null and a file-name difference is created.
        if (moduleBoardFileNameExists && document == null)
        {
            DifferenceManager.CreateDifferenceObject_SystemDesignModuleFileName(aMatchedPair.ReferenceObject?.ObjectIntf, aMatchedPair.TargetObject?.ObjectIntf,
                ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
        }
    }

    protected override void Find_PerfectMatches()
    {
        // Progress is scaled to the target count and advanced once per target, whether or not that
        // target is valid or finds a match.
        DXP.Utils.PercentInit("Finding perfect matches...", TargetList.Count);
        List<DMObject> tempList = new List<DMObject>();
        try
        {
            // Work on a temporary copy of the reference list:
            for (int i = 0; i < ReferenceList.Count; i++)
            {
                // Matching removes entries from tempList, so working on a copy keeps ReferenceList
                // itself intact.
                tempList.Add(ReferenceList[i]);
            }
            // Loop through the target list:
            for (int targetIndex = 0; targetIndex < TargetList.Count; targetIndex++)
            {
                DMObject targetObject = TargetList[targetIndex];

                // Find a matching document in the reference list:
                if (targetObject.IsValidForComparison)
                {
                    // The loop bound is captured once, but it and the index are adjusted after an
                    // invalid object is removed, and a match is followed by break, so the index
                    // never runs past the shrunken list. An invalid reference object is dropped,
                    // and the scan for this target goes on with the next candidate.
                    for (int referenceIndex = tempList.Count, i = 0; i < referenceIndex; i++)
                    {
                        DMObject referenceObject = tempList[i];
                        if (!referenceObject.IsValidForComparison)
                        {
                            // An invalid reference object is removed for good, so later targets
                            // never test it again.
                            tempList.RemoveAt(i);
                            i--;
                            referenceIndex--;
                            continue;
                        }
                        if (ObjectsPerfectMatch(targetObject, referenceObject))
                        {
                            // A perfect match is recorded with score 100. Both objects are then
                            // flagged Used, and the reference is removed, so each reference object
                            // can pair with at most one target.
                            MatchedPairs.Add(DoCreateMatchedPair(referenceObject, targetObject, 100, this));
                            targetObject.Used = true;
                            referenceObject.Used = true;
                            tempList.RemoveAt(i);
                            break;
                        }
                    }
                }
                DXP.Utils.PercentUpdate();
            }
        }
        finally
        {
            // Runs even when matching throws, so the progress display is always closed.
            DXP.Utils.PercentFinish();
        }
    }

    protected override bool ObjectsPerfectMatch(DMObject aTargetObject, DMObject aReferenceObject)
    {
        // Ids are compared across kinds. A module's SourceProjectFileName can therefore match a
        // project's ProjectFullPath; any other object kind yields an empty id.
        string targetId = GetObjectId(aTargetObject);
        string referenceId = GetObjectId(aReferenceObject);
        return DXP.StringUtils.SameText(targetId, referenceId);

        static string GetObjectId(DMObject aObject)
        {
            return aObject switch
            {
                SystemDesignModule appLink => appLink.SourceProjectFileName,
                Project project => project.ProjectFullPath,
                _ => string.Empty
            };
        }
    }

    /// <summary>
    /// Returns the first logical document accepted by aMatchFunc, in the project's document order.
    /// If aProject is null, count is a null int?, the loop comparison is false, and null is
    /// returned.
    /// </summary>
    private static Document GetDocumentForProject(Project aProject, MatchDocumentFunc aMatchFunc)
    {
        var count = aProject?.ProjectIntf.DM_LogicalDocumentCount();
        for (var i = 0; i < count; i++)
        {
            var document = WrapperFactory.Instance.ConnectiveToDocument(aProject?.ProjectIntf.DM_LogicalDocuments(i));
            if (aMatchFunc(document))
            {
                return document;
            }
        }
        return null;
    }

    /// <summary>
    /// The target side is tried first and the reference side second. A pair with no Project on
    /// either side throws NotSupportedException.
    /// </summary>
    private Document GetDocumentForMatchedPair(MatchedPair aMatchedPair, MatchDocumentFunc aMatchFunc)
    {
        return aMatchedPair.TargetObject switch
        {
            Project project => GetDocumentForProject(project, aMatchFunc),
            _ => aMatchedPair.ReferenceObject switch
            {
                Project project => GetDocumentForProject(project, aMatchFunc),
                _ => throw new NotSupportedException("Not Implemented."),
            },
        };
    }

    /// <summary>
    /// This mirrors GetDocumentForMatchedPair, except that it looks for the module side, so in a
    /// mixed pair the two helpers pick opposite sides.
    /// </summary>
    private string GetBoardFileNameForMatchedPair(MatchedPair aMatchedPair)
    {
        return aMatchedPair.TargetObject switch
        {
            SystemDesignModule sdModule => sdModule.BoardFileName,
            _ => aMatchedPair.ReferenceObject switch
            {
                SystemDesignModule sdModule => sdModule.BoardFileName,
                _ => throw new NotSupportedException("Not Implemented.")
            }
        };
    }

    /// <summary>
    /// Predicate used to choose one logical document from a project.
    /// </summary>
    private delegate bool MatchDocumentFunc(Document aDocument);
}
