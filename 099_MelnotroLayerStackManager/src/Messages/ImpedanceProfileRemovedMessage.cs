/*
 * Holds the document Guid and impedance profile Guid set by its base and adds no members, so its
 * type is the signal.
 */
using System;

namespace Melnotro.LayerStackManager.Messages
{
    public class ImpedanceProfileRemovedMessage : ImpedanceProfileMessageBase
    {
        public ImpedanceProfileRemovedMessage(object sender, Guid documentId, Guid impedanceProfileId)
            : base(sender, documentId, impedanceProfileId)
        {
        }
    }
}
