/*
 * Read-only drill span data, with settable start and stop layer ids inherited from ILayerSpanData.
 */
using System;

namespace Melnotro.LayerStackManager
{
    public interface IDrillSpanData : ILayerSpanData
    {
        Guid Id { get; }

        string CustomName { get; }

        string AutoName { get; }

        DrillSpanType Type { get; }

        bool IsSymmetric { get; }
    }
}
