/*
 * Abstract base that adds a branch Guid to DocumentMessageBase; the added, changed and removed
 * branch messages derive from it.
 */
using System;
using Melnotro.Dxp.Infrastructure.Messaging;

namespace Melnotro.LayerStackManager.Messages
{
    public abstract class BranchMessageBase : DocumentMessageBase
    {
        protected BranchMessageBase( object sender, Guid documentId, Guid branchId ) : base( sender, documentId )
        {
            BranchId = branchId;
        }

        /// <summary>
        /// Get-only and set in the constructor, so it cannot change after the message is created.
        /// </summary>
        public Guid BranchId { get; }
    }
}
