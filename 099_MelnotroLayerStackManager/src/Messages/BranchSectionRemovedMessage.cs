/*
 * Adds no state of its own: the sender, document Guid and BranchSectionId for a section-removed
 * notice go straight to BranchSectionMessageBase.
 */
using System;
using Melnotro.Dxp.Infrastructure.Messaging;

namespace Melnotro.LayerStackManager.Messages
{
    public class BranchSectionRemovedMessage : BranchSectionMessageBase
    {
        public BranchSectionRemovedMessage( object sender, Guid documentId, BranchSectionId branchSectionId ) :
            base( sender, documentId, branchSectionId )
        {
        }
    }
}
