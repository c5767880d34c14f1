/*
 * Models a reuse block as a connective that holds lists of reuse components and reuse nets, plus
 * identifying strings for the vault, item and revision and their PCB counterparts. Display strings
 * use the designator when one is set. Both Find methods scan their list in order, compare by
 * reference and return the first match or null. PCBReuseBlock adds an array of union ids.
 */
using System.Collections.Generic;
using RT_Workspace;
using WS_Interfaces;
using DXP;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ReuseBlock : Connective
    {
        public List<ReuseComponent> ReuseComponents { get; private set; }

        public List<ReuseNet> ReuseNets { get; private set; }

        public bool IsDissolved { get; set; }

        public string Designator { get; set; }

        public string Description { get; set; }

        public string VaultGUID { get; set; }

        public string ItemGUID { get; set; }

        public string RevisionGUID { get; set; }

        public string PcbVaultGUID { get; set; }

        public string PcbItemGUID { get; set; }

        public string PcbRevisionGUID { get; set; }

        public string PcbUniqueID { get; set; }

        public bool IsFormal { get; set; }

        public string ID { get; set; }

        public string RevisionHRID { get; set; }

        public ReuseBlock(Connective aDocument)
            : base(aDocument)
        {
            // Both lists start empty, and every string property starts null.
            ObjectKind = TWorkspaceObjectId.eIdReuseBlock;
            ReuseComponents = new List<ReuseComponent>();
            ReuseNets = new List<ReuseNet>();
        }

        protected override IAdapter DoCreateAdapter()
        {
            return new ReuseBlockAdapter(this);
        }

        protected override AbstractObject CreateThis(Connective aDocument)
        {
            return new ReuseBlock(aDocument);
        }

        public override string GetState_ShortDescriptorString()
        {
            // A null or empty designator falls back to the base descriptor.
            if (string.IsNullOrEmpty(Designator))
            {
                return base.GetState_ShortDescriptorString();
            }

            return Designator;
        }

        public override string GetState_TreeDescriptorString()
        {
            // The tree string is the object kind string, followed by a space and the designator
            // when one is set.
            string description = GetState_ObjectKindString();

            if (!string.IsNullOrEmpty(Designator))
            {
                description += " " + Designator;
            }

            return description;
        }

        public ReuseComponent FindReuseComponent(FullComponent aComponent)
        {
            for (int I = 0; I < ReuseComponents.Count; I++)
            {
                // Matching is by reference, so an equal but separate FullComponent is not found.
                if (ReuseComponents[I].Component == aComponent)
                {
                    return (ReuseComponent)ReuseComponents[I];
                }
            }

            return null;
        }

        public ReuseNet FindReuseNet(Net aNet)
        {
            for (int I = 0; I < ReuseNets.Count; I++)
            {
                if (ReuseNets[I].Net == aNet)
                {
                    return (ReuseNet)ReuseNets[I];
                }
            }

            return null;
        }
    }

    /// <summary>
    /// Its constructor adds nothing, so it keeps the reuse-block object kind and adapter, and
    /// UnionIDs starts null.
    /// </summary>
    internal class PCBReuseBlock : ReuseBlock
    {
        public int[] UnionIDs { get; set; }
        public PCBReuseBlock(Connective aDocument)
            : base(aDocument)
        {
            
        }
    }
}
