/*
 * Read-only data for one stack within a branch section: identity, optional parent layer, layer and
 * layer stack references, description, material usage and sub-stack source. It also holds left and
 * right intrusion lengths, each side with a linked flag.
 */
using System;
using Melnotro.Data.Dimensional;

namespace Melnotro.LayerStackManager
{
    public interface IBranchSectionStackData
    {
        Guid Id { get; }

        LayerId? ParentLayerId { get; }

        LayerId? LayerId { get; }

        Guid? LayerStackId { get; }

        string Description { get;}

        MaterialUsage MaterialUsage { get; }

        SubStackSource Source { get; }

        bool IsLeftIntrusionsLinked { get; }

        LengthValue IntrusionLeftBottom { get; }

        LengthValue IntrusionLeftTop { get; }

        bool IsRightIntrusionsLinked { get; }

        LengthValue IntrusionRightBottom { get; }

        LengthValue IntrusionRightTop { get; }
    }
}
