/*
 * Abstract base for the section messages: it passes the sender and document Guid to
 * DocumentMessageBase and keeps a BranchSectionId that is fixed at construction through a get-only
 * property.
 */
using System;
using Melnotro.Dxp.Infrastructure.Messaging;

namespace Melnotro.LayerStackManager.Messages
{
    public abstract class BranchSectionMessageBase : DocumentMessageBase
    {
        public BranchSectionMessageBase( object sender, Guid documentId, BranchSectionId branchSectionId ) :
            base( sender, documentId )
        {
            BranchSectionId = branchSectionId;
        }

        public BranchSectionId BranchSectionId { get; }
    }
}
