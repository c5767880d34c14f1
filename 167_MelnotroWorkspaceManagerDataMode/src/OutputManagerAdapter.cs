/*
 * Presents the output manager to the workspace interfaces, forwarding calls to the adapted
 * OutputManager and returning predefined outputs as interfaces through BasicUtils.ObjectSupports.
 * Predefined outputs can be found by name, by document kind for printing, or by category and
 * position within that category.
 */
using System.Runtime.CompilerServices;

using DXP;
using System.Resources;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class OutputManagerAdapter : BaseAdapter, RT_Workspace.IOutputManager, WS_Interfaces.IWSM_OutputManager
    {
        public OutputManagerAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject)
        {
        }

        private OutputManager AdaptedObject
        {
            get { return GetAdaptedObject<OutputManager>(); }
        }

        public RT_Workspace.IPredefinedOutput DM_GetPredefinedOutputForCategory(RT_Workspace.TOutputCategory argCategory, int argIndex)
        {
            BasicUtils.ObjectSupports(AdaptedObject.GetPredefinedOutputForCategory(argCategory, argIndex), out RT_Workspace.IPredefinedOutput RESULT);
            return RESULT;
        }

        public void DoFinalize()
        {
            AdaptedObject.DoFinalize();
        }

        public WS_Interfaces.IWSM_PredefinedOutput GetPredefinedOutputByName(string argName)
        {
            BasicUtils.ObjectSupports(AdaptedObject.GetPredefinedOutputByName(StringUtils.Unnull(argName)), out WS_Interfaces.IWSM_PredefinedOutput RESULT);
            return RESULT;
        }

        public int GetPredefinedOutputCountForCategory(RT_Workspace.TOutputCategory argCategory)
        {
            // OutputCategories is indexed by the category's underlying integer value, so a
            // category whose value is 2 reads OutputCategories[2].Count. There must be an entry
            // for every category passed in. DM_GetPredefinedOutputForCategory takes the same
            // category plus an index.
            return AdaptedObject.OutputCategories[ (int)argCategory].Count;
        }

        public WS_Interfaces.IWSM_PredefinedOutput GetPredefinedPrintOutputForDocumentKind(string argDocumentKind)
        {
            BasicUtils.ObjectSupports(AdaptedObject.GetPredefinedPrintOutputForDocumentKind(StringUtils.Unnull(argDocumentKind)), out WS_Interfaces.IWSM_PredefinedOutput RESULT);
            return RESULT;
        }

        public void RegisterExporters()
        {
            AdaptedObject.RegisterExporters();
        }        
    }
}
