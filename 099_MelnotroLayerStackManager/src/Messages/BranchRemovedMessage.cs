/*
 * Carries the sender, document Guid and branch Guid for a branch-removed notice, passing all three
 * unchanged to BranchMessageBase.
 */
using System;
using Melnotro.Dxp.Infrastructure.Messaging;

namespace Melnotro.LayerStackManager.Messages
{
    public class BranchRemovedMessage : BranchMessageBase
    {
        public BranchRemovedMessage( object sender, Guid documentId, Guid branchId )
            : base( sender, documentId, branchId )
        {
        }
    }
}
