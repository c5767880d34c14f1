/*
 * Holds only the sender and document Guid; it names no single impedance profile, unlike the
 * ImpedanceProfileMessageBase subclasses.
 */
using System;

namespace Melnotro.LayerStackManager.Messages
{
    public class ImpedanceProfileComputedMessage : DocumentMessageBase
    {
        public ImpedanceProfileComputedMessage(object sender, Guid documentId)
            : base(sender, documentId)
        {
        }
    }
}
