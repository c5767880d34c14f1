/*
 * Compares the system design modules of a target document with those of a reference document. The
 * constructor sorts both lists by board file name, using one shared comparer. Two modules count as
 * a perfect match when their UniqueId values agree. Each matched pair is then checked twice. A
 * properties difference is reported when the designator or title differs, and a separate file-name
 * difference is reported when the board file names differ, so one pair can produce both.
 */
using Melnotro;
using Melnotro.WorkspaceManager.Core.Helpers;
using Comparators.Interfaces;
using DXP.DX.DM;
using DXP.Interfaces.Common;
using DXP.Interfaces.PDK.Comparator;
using System;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.Comparators;

/// <summary>
/// System Design Modules comparator
/// </summary>
internal class ListPair_SystemDesignModules : DocumentListPair
{
    #region Construction
    public ListPair_SystemDesignModules(DocumentComparator_Abstract aDocumentComparator, DMObjectList aTargetList, DMObjectList aReferenceList)
        : base(aDocumentComparator, aTargetList, aReferenceList)
    {
        // One comparer instance sorts both lists, so the target and reference lists share the same
        // board-file-name ordering.
        SdModulesComparer sourceComparer = new SdModulesComparer();
        targetList.Sort(sourceComparer);
        referenceList.Sort(sourceComparer);
    }
    #endregion

    protected override void Report_DifferencesForMatchedPair(MatchedPair aMatchedPair)
    {
        SystemDesignModule targetModule = (SystemDesignModule)aMatchedPair.TargetObject;
        SystemDesignModule referenceModule = (SystemDesignModule)aMatchedPair.ReferenceObject;

        // Designator and title feed a single properties difference. A pair that differs in both
        // still yields only one difference here.
        if (!DXP.StringUtils.SameText(targetModule.Designator, referenceModule.Designator)
            || !DXP.StringUtils.SameText(targetModule.Title, referenceModule.Title))
        {
            DifferenceManager.CreateDifferenceObject_SystemDesignModuleProperties(referenceModule?.ObjectIntf, targetModule?.ObjectIntf,
                                                                                  ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
        }

        // Board file names are compared with the file-name comparison, not the text comparison
        // used above.
        if (!DXP.Utils.SameFileName(targetModule.BoardFileName, referenceModule.BoardFileName))
        {
            DifferenceManager.CreateDifferenceObject_SystemDesignModuleFileName(referenceModule?.ObjectIntf, targetModule?.ObjectIntf,
                                                                                ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
        }
    }

    protected override bool ObjectsPerfectMatch(DMObject aTargetObject, DMObject aReferenceObject)
    {
        // Only UniqueId decides the match, so designator, title and board file name can all differ
        // on a matched pair and are reported afterwards.
        return DXP.StringUtils.SameText(((SystemDesignModule)aTargetObject).UniqueId, ((SystemDesignModule)aReferenceObject).UniqueId);
    }

    private class SdModulesComparer : Comparer<DMObject>
    {
        /// <summary>
        /// Both items are cast to SystemDesignModule, so any other DMObject in either list would
        /// make sorting throw InvalidCastException.
        /// </summary>
        public override int Compare(DMObject aItem1, DMObject aItem2) => DXP.StringUtils.CompareText(((SystemDesignModule)aItem1).BoardFileName, ((SystemDesignModule)aItem2).BoardFileName);
    }
}
