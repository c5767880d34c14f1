/*
 * Unlike the per-profile messages, it derives straight from DocumentMessageBase and names no
 * single impedance profile, only the document.
 */
using System;

namespace Melnotro.LayerStackManager.Messages
{
    public class ImpedanceProfileCollectionChangedMessage : DocumentMessageBase
    {
        public ImpedanceProfileCollectionChangedMessage(object sender, Guid documentId)
            : base(sender, documentId)

        {
        }    
    }
}
