/*
 * Carries the sender, document Guid and BranchSectionStackId for a stack-changed notice,
 * forwarding all three unchanged to BranchSectionStackMessageBase without adding any state of its
 * own.
 */
using System;
using Melnotro.Dxp.Infrastructure.Messaging;

namespace Melnotro.LayerStackManager.Messages
{
    public class BranchSectionStackChangedMessage : BranchSectionStackMessageBase
    {
        public BranchSectionStackChangedMessage( object sender, Guid documentId, BranchSectionStackId branchSectionStackId )
            : base( sender, documentId, branchSectionStackId )
        {
        }
    }
}
