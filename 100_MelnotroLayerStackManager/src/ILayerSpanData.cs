/*
 * A span given by optional start and stop layer Guids, both settable.
 */
using System;

namespace Melnotro.LayerStackManager
{
    public interface ILayerSpanData
    {
        Guid? StartLayerId { get; set; }

        Guid? StopLayerId { get; set; }
    }
}
