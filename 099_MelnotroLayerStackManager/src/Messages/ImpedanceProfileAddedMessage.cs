/*
 * Carries the document Guid and the impedance profile Guid from its base; beyond its type it holds
 * nothing else.
 */
using System;

namespace Melnotro.LayerStackManager.Messages
{
    public class ImpedanceProfileAddedMessage : ImpedanceProfileMessageBase
    {
        public ImpedanceProfileAddedMessage(object sender, Guid documentId, Guid impedanceProfileId)
            : base(sender, documentId, impedanceProfileId)
        {
        }
    }
}
