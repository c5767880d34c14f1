/*
 * Exposes a ClearancesMatrixScope model object as IClearancesMatrixScope with its item type and
 * name. It compares scopes by passing the other scope interface straight to the model's SameAs.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ClearancesMatrixScopeAdapter : ConnectiveAdapter, IClearancesMatrixScope
    {
        public ClearancesMatrixScopeAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject) {}
        ClearancesMatrixScope AdaptedObject { get { return GetAdaptedObject<ClearancesMatrixScope>(); } }
       
        public uint DM_ItemType()
        {
            return AdaptedObject.ItemType;
        }

        public string DM_Name()
        {
            return AdaptedObject.Name;
        }

        public bool DM_SameAs(IClearancesMatrixScope argOther)
        {
            return AdaptedObject.SameAs(argOther);
        }
    }
}
