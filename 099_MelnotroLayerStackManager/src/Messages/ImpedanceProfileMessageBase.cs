/*
 * Abstract base for messages about one impedance profile; the profile is identified by a plain
 * Guid rather than a dedicated id type such as LayerId.
 */
using System;

namespace Melnotro.LayerStackManager.Messages
{
    public abstract class ImpedanceProfileMessageBase : DocumentMessageBase
    {
        public ImpedanceProfileMessageBase(object sender, Guid documentId, Guid impedanceProfileId)
            : base(sender, documentId)
        {
            ImpedanceProfileId = impedanceProfileId;
        }

        public Guid ImpedanceProfileId { get; }
    }
}
