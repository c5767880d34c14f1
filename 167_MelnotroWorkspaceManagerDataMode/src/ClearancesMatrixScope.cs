/*
 * One scope of a clearances matrix, identified by a name and an item type that are fixed at
 * construction. Clone rebuilds a scope from both values, and SameAs matches it against a workspace
 * scope.
 */
using Melnotro.Dxp.Classes;

using DXP.Base;

using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    class ClearancesMatrixScope : Connective
    {
        public string Name { get; private set; }
        public uint ItemType { get; private set; }

        public ClearancesMatrixScope(Connective aDocument, string name, uint itemType) : base(aDocument)
        {
            Name = name;
            ItemType = itemType;
        }

        protected override WS_Interfaces.IAdapter DoCreateAdapter()
        {
            return new ClearancesMatrixScopeAdapter(this);
        }

        protected override AbstractObject CreateThis( Connective aDocument )
        {
            return new ClearancesMatrixScope(aDocument, Name, ItemType);
        }

        public bool SameAs(RT_Workspace.IClearancesMatrixScope other)
        {
            // The other scope's name passes through Unnull before SameText, and the item types
            // must also be equal.
            return DXP.StringUtils.SameText(Name, DXP.StringUtils.Unnull(other.DM_Name())) &&
                ItemType == other.DM_ItemType();
        }
    }
}
