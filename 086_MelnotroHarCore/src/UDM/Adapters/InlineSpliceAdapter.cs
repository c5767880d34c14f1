/*
 * Adapts a harness inline splice to the workspace inline splice interface, choosing which layer-2
 * id represents it in net indexing.
 */
using System;
using System.Collections.Generic;

using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Layer2Base.Design;


namespace Melnotro.Har.Core.UDM.Adapters
{
    public class InlineSpliceAdapter : SpliceAdapter, RT_Workspace.IInlineSplice
    {
        /// <summary>
        /// Narrows the base splice to the inline splice type that the constructor passes in.
        /// </summary>
        private HarnessInlineSplice Splice
        {
            get { return base.Splice as HarnessInlineSplice; }
        }

        public InlineSpliceAdapter(Guid id, HarnessInlineSplice harnessInlineSplice, DMObjectAdapter ownerObject)
            : base(id, harnessInlineSplice, ownerObject)
        {
        }

        /// <summary>
        /// Priority order: the first connected wire, then the connected inline wire, and only when
        /// neither exists the splice's own id.
        /// </summary>
        public override Layer2Id GetObjectIdForNetIndex()
        {
            IReadOnlyList<Layer2Id> wireIds = Splice.ConnectedWiresIds;
            if (wireIds.Count > 0)
            {
                return wireIds[0];
            }
            Layer2Id inlineWireId = Splice.ConnectedInlineWireId;
            if (inlineWireId != Layer2Id.Empty)
            {
                return inlineWireId;
            }
            return Splice.Id;
        }

        public override RT_Workspace.TWorkspaceObjectId DM_ObjectKind()
        {
            return RT_Workspace.TWorkspaceObjectId.eIdInlineSplice;
        }
    }
}
