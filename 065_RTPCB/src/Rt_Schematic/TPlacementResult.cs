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
	ePlacementProcessStarted = 3,
	// Another version's names (part 137's editors; each editor family reads its own set), read as the
	// result of the same meaning: an object placed is the success; a placement waiting for its next
	// step (modeless, deferred, pending a click or Tab) has started; a placement cancelled or refused
	// as a whole ends the placing loop (the whole placement aborted); a step that failed after the
	// location was chosen drops that one object and the loop goes on (the single object aborted).
	PLACED = eObjectPlacementSuccessfull,
	STARTED = ePlacementProcessStarted,
	REJECTED = eWholeObjectPlacementAborted,
	ABORTED = eSingleObjectPlacementProcessAborted,
	PlacementSucceeded = eObjectPlacementSuccessfull,
	PlacementCancelled = ePlacementProcessStarted,
	PlacementFailed = eWholeObjectPlacementAborted,
	ePlacementSucceeded = eObjectPlacementSuccessfull,
	eDelayingPlacement = ePlacementProcessStarted,
	ePlacementFailed = eWholeObjectPlacementAborted,
	ePlacementCancelled = eSingleObjectPlacementProcessAborted,
	ePlacementSucceded = eObjectPlacementSuccessfull,
	ePlacementWaitingForLocation = ePlacementProcessStarted,
	PlacementResult_Complete = eObjectPlacementSuccessfull,
	PlacementResult_NotStarted = ePlacementProcessStarted,
	PlacementResult_NotComplete = eWholeObjectPlacementAborted,
	PlacementResult_NoAddition = eSingleObjectPlacementProcessAborted,
	ePlacementResult_PlacementSuccessful = eObjectPlacementSuccessfull,
	ePlacementResult_PlacementPending = ePlacementProcessStarted,
	ePlacementResult_PlacementCancelled = eWholeObjectPlacementAborted,
	ePlacementResult_PlacementFailed = eSingleObjectPlacementProcessAborted,
	ePlacementResult_Successful = eObjectPlacementSuccessfull,
	ePlacementResult_Pending = ePlacementProcessStarted,
	ePlacementResult_Failed = eWholeObjectPlacementAborted,
	ePlacementResult_Aborted = eSingleObjectPlacementProcessAborted,
	ePlacementOK = eObjectPlacementSuccessfull,
	ePlacementProcessContinue = ePlacementProcessStarted,
	ePlacementError = eWholeObjectPlacementAborted,
	PlaceAnyway = eObjectPlacementSuccessfull,
	PlaceThisInstead = ePlacementProcessStarted,
	PlacementAborted = eWholeObjectPlacementAborted,
	PlacementOK = eSingleObjectPlacementProcessAborted,
	Placed = eObjectPlacementSuccessfull,
	Successful = ePlacementProcessStarted,
	Canceled = eWholeObjectPlacementAborted,
	Error = eSingleObjectPlacementProcessAborted,
	pcOk = eObjectPlacementSuccessfull,
	pcOkDeferred = ePlacementProcessStarted,
	pcError = eWholeObjectPlacementAborted,
	PLACE_RESULT_PLACED = eObjectPlacementSuccessfull,
	PLACE_RESULT_PLACED_WITH_ERRORS = ePlacementProcessStarted,
	PLACE_RESULT_CANCEL = eWholeObjectPlacementAborted,
	ePROFinished = eObjectPlacementSuccessfull,
	ePROModeless = ePlacementProcessStarted,
	ePROCancelled = eWholeObjectPlacementAborted,
	eProModal = eSingleObjectPlacementProcessAborted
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
