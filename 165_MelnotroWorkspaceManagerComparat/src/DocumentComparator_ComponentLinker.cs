/*
 * Runs component pairing between the target and reference documents, either through the default
 * run or an interactive designator-matching run, and hands the component and reuse-block list
 * pairs to callers. Both runs build component search lists on both documents first, because the
 * list pair looks components up through them, and clear those lists afterwards, all while the
 * hourglass cursor is shown.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Comparators.Interfaces;
using Differences.Interfaces;
using DXP;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators;

internal class DocumentComparator_ComponentLinker : DocumentComparator_Logical, IDocumentComparator_ComponentLinker
{
    public DocumentComparator_ComponentLinker(IDifferenceManager aDifferenceManager, bool skipReCreation = false)
      : base(aDifferenceManager, skipReCreation)
    {}

    public override bool Run()
    {
        Utils.BeginHourGlass(CursorIndex.crHourGlass);
        try
        {
            TargetDocument.ComponentSearchList_Create();
            ReferenceDocument.ComponentSearchList_Create();

            // Relies on the search lists built just above; they are cleared only after this
            // returns.
            ListPairs_Components.RunExt();

            TargetDocument.ClearAllSearchLists();
            ReferenceDocument.ClearAllSearchLists();
        }
        finally
        {
            Utils.EndHourGlass();
        }

        // Always reports success; failures surface as exceptions after the cursor has been
        // restored.
        return true;
    }

    public bool RunAskUserMatchByDesignators()
    {
        Utils.BeginHourGlass(CursorIndex.crHourGlass);
        try
        {
            TargetDocument.ComponentSearchList_Create();
            ReferenceDocument.ComponentSearchList_Create();

            ((ListPair_Components)ListPairs_Components).RunAskUserMatchByDesignators();

            TargetDocument.ClearAllSearchLists();
            ReferenceDocument.ClearAllSearchLists();
        }
        finally
        {
            Utils.EndHourGlass();
        }

        return true;
    }

    public IListPair_ReuseBlock GetListPair_ReuseBlock()
    {
        return ListPairs_ReuseBlocks;
    }

    public IListPair GetListPairs_Components()
    {
        return ListPairs_Components;
    }
}
