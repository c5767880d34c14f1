/*
 * Carries the sender, document Guid and BranchSectionStackId for a stack-added notice, forwarding
 * all three unchanged to BranchSectionStackMessageBase without adding state.
 */
using System;
using Melnotro.Dxp.Infrastructure.Messaging;

namespace Melnotro.LayerStackManager.Messages
{
    public class BranchSectionStackAddedMessage : BranchSectionStackMessageBase
    {
        public BranchSectionStackAddedMessage( object sender, Guid documentId, BranchSectionStackId branchSectionStackId )
            : base( sender, documentId, branchSectionStackId )
        {
        }
    }
}
