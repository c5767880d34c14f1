/*
 * Extends the harness document connections array manager for layout drawings by recording the end
 * points of a bundle's segments as changed connections, but only while a changing process is under
 * way.
 */
namespace Melnotro.Har.LayoutDrawing.DesignUtils
{
	using Melnotro.Har.Base.DesignUtils;
	using Melnotro.Har.Base.Design;
	using Melnotro.Har.LayoutDrawing.DesignUtils.Interfaces;
	using Melnotro.Har.LayoutDrawing.Design;
	using Melnotro.Sch.Layer2Base.Design;

	/// <summary>
	/// <see cref="HarnessLayoutDrawing"/> connections array manager.
	/// </summary>
	public class HarnessLayoutDrawingConnectionsArrayManager : HarnessDocumentConnectionsArrayManager, IHarnessLayoutDrawingConnectionsArrayManager
	{
		/// <summary>
		/// Initializes an instance of the <see cref="HarnessLayoutDrawingConnectionsArrayManager"/> class.
		/// </summary>
		public HarnessLayoutDrawingConnectionsArrayManager(HarnessLayoutDrawing layoutDrawing) : base(layoutDrawing)
		{
		}

		public void AddConnectionsFromBundle(HarnessBundle bundle)
		{
			if (!InChangingProcess())
			{
				return;
			}

			var bundleId = bundle.Id;
			var bundleLineWidth = bundle.LineWidth;

			foreach(var wire in bundle.GetSegments(true))
			{
				var wireId = wire.Id;

				// Each segment adds two entries keyed by the bundle id, one per end point, both
				// carrying the segment id and the bundle's line width; three segments give six
				// calls.
				ChangedConnectionsMap.AddIfNotExists(
					bundleId,
					new ConnectionInfo(wire.GetPoint1(), bundleId, wireId, bundleLineWidth),
					out int _
				);

				ChangedConnectionsMap.AddIfNotExists(
					bundleId,
					new ConnectionInfo(wire.GetPoint2(), bundleId, wireId, bundleLineWidth),
					out int _
				);
			}
		}
	}
}
