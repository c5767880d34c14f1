/*
 * Carries the sender, document Guid and branch Guid for a branch-changed notice, passing all three
 * unchanged to BranchMessageBase.
 */
using System;
using Melnotro.Dxp.Infrastructure.Messaging;

namespace Melnotro.LayerStackManager.Messages
{
    public class BranchChangedMessage : BranchMessageBase
    {
        public BranchChangedMessage( object sender, Guid documentId, Guid branchId )
            : base( sender, documentId, branchId )
        {
        }
    }
}
