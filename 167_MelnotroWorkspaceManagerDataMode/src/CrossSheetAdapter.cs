/*
 * Adds the ICrossSheet interface to NetItemAdapter without new members, so all behaviour is
 * inherited.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class CrossSheetAdapter : NetItemAdapter, ICrossSheet
    {
        public CrossSheetAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject) { }
    }
}
