/*
 * Same data as its sibling profile messages, a document Guid and an impedance profile Guid, with
 * meaning given only by type.
 */
using System;

namespace Melnotro.LayerStackManager.Messages
{
    public class ImpedanceProfileChangedMessage : ImpedanceProfileMessageBase
    {
        public ImpedanceProfileChangedMessage(object sender, Guid documentId, Guid impedanceProfileId)
            : base(sender, documentId, impedanceProfileId)
        {
        }
    }
}
