/*
 * Connects schematic find/replace settings to the dialogs and navigation offered by the data model
 * helper, and reports the outcome to the user. The two import methods copy the fields of an
 * IFindReplaceData into locals and pass them by reference to the helper's dialog. They write the
 * fields back only when the helper returns true, so a false result leaves the data as it was. The
 * jump, navigate and next-match methods pass straight through to the helper. The result methods
 * show the Messages panel when there were matches, and an error or count message otherwise.
 */
using System;
using Melnotro.Sch.Interfaces.Global;
using Melnotro.Sch.Interfaces.Editor;
using RT_ClientServerInterface;
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.Utils;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.Dialogs
{
    public class FindReplaceDialogs : Melnotro.Sch.Interfaces.UI.IFindReplaceDialogs
    {
        /// <summary>
        /// Appended to the quoted search text, so a search for R1 reports "\"R1\" not found.".
        /// </summary>
        private const string MessageErrorNotFound = " not found.";
        /// <summary>
        /// Placed between the count and the quoted text, so 3 matches of R1 read "3 replacement(s)
        /// made for \"R1\"".
        /// </summary>
        private const string MessageTextReplaced = " replacement(s) made for ";

        public bool ImportFromUserFind(IFindReplaceData findReplaceData)
        {
            var searchText = findReplaceData.SearchText;
            var scope = findReplaceData.IdentifierScope;
            var documentScope = findReplaceData.DocumentScope;
            var searchCriteria = findReplaceData.SelectionCriteria;
            var caseSensitive = findReplaceData.CaseSensitive;
            var navigateAfterFind = findReplaceData.NavigateAfterFind;
            var wholeWordOnly = findReplaceData.WholeWordOnly;
            var regularExpressions = findReplaceData.IsRegEx;
            var maskMatching = findReplaceData.MaskMatching;
            // The helper may change any of the nine values in place, so each one is copied back on
            // success.
            var result = SchDataModel.Instance.Helper.FindReplace_Import_FromUser_Find(ref searchText,
                                                                                       ref scope,
                                                                                       ref documentScope,
                                                                                       ref searchCriteria,
                                                                                       ref caseSensitive,
                                                                                       ref navigateAfterFind,
                                                                                       ref wholeWordOnly,
                                                                                       ref regularExpressions,
                                                                                       ref maskMatching);
            // On false, none of the fields are touched, even if the helper changed its locals.
            if (result){
                findReplaceData.SearchText = searchText;
                findReplaceData.IdentifierScope = scope;
                findReplaceData.DocumentScope = documentScope;
                findReplaceData.SelectionCriteria = searchCriteria;
                findReplaceData.CaseSensitive = caseSensitive;
                findReplaceData.NavigateAfterFind = navigateAfterFind;
                findReplaceData.WholeWordOnly = wholeWordOnly;
                findReplaceData.IsRegEx = regularExpressions;
                findReplaceData.MaskMatching = maskMatching;
            }
            return result;
        }

        /// <summary>
        /// Unlike the find import, this carries ReplaceText and PromptOnReplace, and leaves
        /// NavigateAfterFind and MaskMatching as they were.
        /// </summary>
        public bool ImportFromUserReplace(IFindReplaceData findReplaceData)
        {
            var searchText = findReplaceData.SearchText;
            var replace = findReplaceData.ReplaceText;
            var scope = findReplaceData.IdentifierScope;
            var documentScope = findReplaceData.DocumentScope;
            var searchCriteria = findReplaceData.SelectionCriteria;
            var caseSensitive = findReplaceData.CaseSensitive;
            var promptOnReplace = findReplaceData.PromptOnReplace;
            var wholeWordOnly = findReplaceData.WholeWordOnly;
            var regularExpressions = findReplaceData.IsRegEx;

            var result = SchDataModel.Instance.Helper.FindReplace_Import_FromUser_Replace(ref searchText,
                                                    ref replace,
                                                    ref scope,
                                                    ref documentScope,
                                                    ref searchCriteria,
                                                    ref caseSensitive,
                                                    ref promptOnReplace,
                                                    ref wholeWordOnly,
                                                    ref regularExpressions);
            // Writes back only on success, for the same reason as the find import.
            if (result){
                findReplaceData.SearchText = searchText;
                findReplaceData.ReplaceText = replace;
                findReplaceData.IdentifierScope = scope;
                findReplaceData.DocumentScope = documentScope;
                findReplaceData.SelectionCriteria = searchCriteria;
                findReplaceData.CaseSensitive = caseSensitive;
                findReplaceData.PromptOnReplace = promptOnReplace;
                findReplaceData.WholeWordOnly = wholeWordOnly;
                findReplaceData.IsRegEx = regularExpressions;
            }
            return result;
        }

        public bool RunJumpComponentDialog(bool allowSearchInPhysical, out string searchText, out Rt_Schematic.TFindReplaceSheetScope documentScope)
        {
            // The search text and sheet scope chosen in the dialog come back through the out
            // parameters.
            return SchDataModel.Instance.Helper.FindReplace_RunJumpComponentDialog(allowSearchInPhysical, out searchText, out documentScope);
        }

        public void RunTextFindNavigateDialog(RT_SchDataModel.IFindReplaceAsync findReplaceAsync,
            string searchText,
            RT_SchDataModel.IFoundObjects foundObjects,
            ref string lastNavigated,
            ref bool newSearch)
        {
            // lastNavigated and newSearch are passed by reference so the helper can carry the
            // navigation position and search state over to the next call.
            SchDataModel.Instance.Helper.FindReplace_RunTextFindNavigateDialog(findReplaceAsync, searchText, foundObjects, ref lastNavigated, ref newSearch);
        }

        public void ShowSearchResult(int count, IFindReplaceData findReplaceData, IServerDocumentView view)
        {
            // A count of zero with empty search text shows nothing at all.
            if (count != 0)
            {
                ShowMessagesPanel(view);
            }
            else if (!string.IsNullOrEmpty(findReplaceData.SearchText))
            {
                DXP.Utils.ShowError($"\"{findReplaceData.SearchText}\"{MessageErrorNotFound}", string.Empty);
            }
        }

        public void ShowReplaceResult(int count, IFindReplaceData findReplaceData, bool replaceAborted, IServerDocumentView view)
        {
            // The panel is shown before the count message, so the replaced matches can be listed
            // behind it.
            if (count != 0)
            {
                ShowMessagesPanel(view);
                DXP.Utils.ShowInfo($"{count}{MessageTextReplaced}\"{findReplaceData.SearchText}\"", string.Empty);
            }
            else if (!replaceAborted && !string.IsNullOrEmpty(findReplaceData.SearchText))
            {
                DXP.Utils.ShowError($"\"{findReplaceData.SearchText}\"{MessageErrorNotFound}", string.Empty);
            }
        }

        public bool NavigateNext()
        {
            return SchDataModel.Instance.Helper.FindReplace_NavigateNext();
        }

        private static void ShowMessagesPanel(IServerDocumentView view)
        {
            // Show messages only if we're inside an IClient.
            if (IoCProvider.ResolveOptional<IClient>() == null)
            {
                return;
            }

            // Sends the client a command to show the Messages panel without moving focus to it.
            DXP.Utils.MessageRouterSendCommandToModule("Client:CustomizeResources", "ObjectKind=Panel|Action=Show|Id=Messages|SetFocus=False", null);

            // A null view skips returning focus to the document.
            if (view != null)
            {
                view.SetFocus();
            }
        }
    }
}
