// Stands in for the native host program's workspace manager dialogs (DialogManager.Interfaces.IWSM_DialogManager2,
// which the workspace hands out by DM_GetDialogManager): no user sits at the host stand-in, so each dialog a
// comparison asks is printed and answered as the host's message dialogs are (HostDialogManager): declined, or,
// run with --confirm, accepted. The confirmation of a synchronizer's component matches shows how many pairs the
// list pair holds and how many objects of each document it left unmatched, and so does the dialog of the objects
// a comparison left unmatched; the stand-in's user links none by hand, so the list pair stays as it came. Only
// the dialogs the comparison asks are there (HostObject).
using System;
using System.Collections.Generic;
using System.IO;
using DialogManager.Interfaces;
using RT_Workspace;

namespace Host
{
    public static class HostWorkspaceDialogManager
    {
        public static IWSM_DialogManager2 Create(TextWriter output)
        {
            var dialogs = new HostDialogManager(output);
            String Counts(IListPair pair, String reference, String target) =>
                $"{pair.GetMatchedPairCount()} matched, {pair.GetUnMatchedReferenceObjectCount()} unmatched in {reference}, {pair.GetUnMatchedTargetObjectCount()} unmatched in {target}";
            return HostObject.Of<IWSM_DialogManager2>(new Dictionary<String, Func<Object[], Object>>
            {
                // Accepted, the synchronizer applies the matches to the target document.
                ["ConfirmComponentMatches"] = a => dialogs.ConfirmOKCancel(
                    Counts((IListPair)a[0], ((IDocument)a[1])?.DM_FileName() ?? "the reference", ((IDocument)a[2])?.DM_FileName() ?? "the target"), "Component Matches"),
                // Accepted, the comparison goes on with the objects still unmatched; declined, it stops.
                ["ShowUnmatchedObjectsDialog"] = a => dialogs.ConfirmOKCancel(Counts((IListPair)a[0], "the reference", "the target"), "Unmatched Objects"),
            });
        }
    }
}
