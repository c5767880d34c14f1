namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TPlacementResult type.
/// </summary>
/// <remarks>
/// eSingleObjectPlacementProcessAborted indicates that the last operation was aborted.
/// eWholeObjectPlacementAborted indicates that the whole placement mechanism (ie object and single placement) was aborted.
/// eObjectPlacementSuccessfull indicates that the object placement was successful
/// ePlacementProcessStarted indicates that process of placing objects has been started.
/// </remarks>
public enum TPlacementResult
{
	/// <summary>
	/// Aborting one single object placement differs from aborting the whole placement mechanism.
	/// </summary>
	eSingleObjectPlacementProcessAborted = 0,
	eWholeObjectPlacementAborted = 1,
	/// <summary>
	/// Only this value reports a successful placement.
	/// </summary>
	eObjectPlacementSuccessfull = 2,
	/// <summary>
	/// This reports that the placement process has begun, not that it has finished.
	/// </summary>
	ePlacementProcessStarted = 3
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TPlacementResultConsts {
	/// <summary>
	/// Valid results run from 0 to 3.
	/// </summary>
	public const TPlacementResult First = TPlacementResult.eSingleObjectPlacementProcessAborted;
	public const TPlacementResult Last = TPlacementResult.ePlacementProcessStarted;
}
