/*
 * Notice keyed by the document alone: the sender and document Guid go to DocumentMessageBase, and
 * no branch identifier is attached.
 */
using System;
using Melnotro.Dxp.Infrastructure.Messaging;

namespace Melnotro.LayerStackManager.Messages
{
    public class BranchCollectionChangedMessage : DocumentMessageBase
    {
        public BranchCollectionChangedMessage( object sender, Guid documentId )
            : base( sender, documentId )
        {
        }
    }
}
