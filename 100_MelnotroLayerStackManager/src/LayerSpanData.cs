/*
 * Optional start and stop layer Ids, used as the base class for via and drill spans.
 */
using System;

namespace Melnotro.LayerStackManager
{
	public class LayerSpanData : ILayerSpanData
	{
		public LayerSpanData() { }

		public LayerSpanData(Guid? startLayerId, Guid? stopLayerId)
		{
			StartLayerId = startLayerId;
			StopLayerId = stopLayerId;
		}

		public Guid? StartLayerId { get; set; }
		public Guid? StopLayerId { get; set; }
	}
}
