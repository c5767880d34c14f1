/*
 * Inserts a split point into a connection at a location, within the editor's connectivity
 * tolerance. It does nothing when the connection is missing, when a junction already lies within
 * tolerance of the point, or when no segment is found near it (index -1).
 */
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Utils;

namespace Melnotro.Sch.Core.Commands;

public class SplitSegment : Editor.Command
{
	private readonly Layer2Id connectionId;
	private readonly Point location;

	public SplitSegment(Layer2Id connectionId, Point location)
	{
		this.connectionId = connectionId;
		this.location = location;
	}

	public override void Execute(Editor.ModelEditHandler editHandler)
	{
		int connectivityTolerance = editHandler.GetConnectivityTolerance();
		var objectToSplit = editHandler.GetObject(connectionId) as Design.Connection;
		if (objectToSplit == null)
		{
			return;
		}

		if (objectToSplit.GetJunction(location, connectivityTolerance) != null)
		{
			return;
		}

		// The same tolerance is used for both tests, so a point close to an existing junction does
		// not create another split there.
		int idx = objectToSplit.FindSegmentIdx(location, connectivityTolerance);
		if (idx == -1)
		{
			return;
		}

		objectToSplit.SplitSegment(idx, location);
	}
}
