/*
 * Carries the sender, document Guid and branch Guid for a branch-added notice, passing all three
 * unchanged to BranchMessageBase.
 */
using System;
using Melnotro.Dxp.Infrastructure.Messaging;

namespace Melnotro.LayerStackManager.Messages
{
    public class BranchAddedMessage : BranchMessageBase
    {
        public BranchAddedMessage( object sender, Guid documentId, Guid branchId )
            : base( sender, documentId, branchId )
        {
        }
    }
}
