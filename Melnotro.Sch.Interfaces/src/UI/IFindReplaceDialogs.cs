/*
 * Declares the dialogs the schematic editor uses to gather find and replace settings, jump to a
 * component, step through found objects and report how many were found or replaced.
 */
using Melnotro.Sch.Interfaces.Editor;

namespace Melnotro.Sch.Interfaces.UI
{
    /// <summary>
    /// The find, replace and jump-to-component dialogs of the schematic editor.
    /// </summary>
    public interface IFindReplaceDialogs
    {
        bool ImportFromUserFind(IFindReplaceData findReplaceData);

        bool ImportFromUserReplace(IFindReplaceData findReplaceData);

        /// <summary>
        /// The search text and sheet scope come back through out parameters, and the bool result
        /// says whether the dialog returned them.
        /// </summary>
        bool RunJumpComponentDialog(bool allowSearchInPhysical, out string searchText, out Rt_Schematic.TFindReplaceSheetScope documentScope);
        bool NavigateNext();
        /// <summary>
        /// lastNavigated and newSearch are passed by ref, so the dialog can change them and the
        /// caller keeps the new values for its next call.
        /// </summary>
        void RunTextFindNavigateDialog(RT_SchDataModel.IFindReplaceAsync findReplaceAsync, string searchText, RT_SchDataModel.IFoundObjects foundObjects, ref string lastNavigated, ref bool newSearch);
        void ShowReplaceResult(int count, Melnotro.Sch.Interfaces.Editor.IFindReplaceData findReplaceData, bool replaceAborted, RT_ClientServerInterface.IServerDocumentView view);
        void ShowSearchResult(int count, Melnotro.Sch.Interfaces.Editor.IFindReplaceData findReplaceData, RT_ClientServerInterface.IServerDocumentView view);
    }
}
