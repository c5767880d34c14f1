/*
 * Shared state of a spatial line: the two endpoints and the signal-harness flag, copied after the
 * base fields.
 */
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
	internal class SpatialLineSharedData : ConnectiveSharedData
	{
		public bool IsSignalHarness;

		public rt_basic.TLocation End1;

		public rt_basic.TLocation End2;

		public SpatialLineSharedData()
		{
		}

		public override void AssignFrom(SharedData source)
		{
			// The cast throws for any other SharedData type before base.AssignFrom runs, leaving
			// this object unchanged.
			SpatialLineSharedData spatialLineSharedData = (SpatialLineSharedData)source;
			base.AssignFrom(source);
			End1 = spatialLineSharedData.End1;
			End2 = spatialLineSharedData.End2;
			IsSignalHarness = spatialLineSharedData.IsSignalHarness;
		}
	}
}
