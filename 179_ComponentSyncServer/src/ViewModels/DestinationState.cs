/*
 * Destination states; Consistent is the zero default, the rest each name a problem.
 */
namespace ComponentSync.Server.ViewModels;

public enum DestinationState
{
    Consistent,
    DestinationIsDifferent,
    DestinationIsNotConnected,
    DestinationIsNotSupported,
    DestinationIsNotAllowed,
    DestinationHasDataLoadingError,
    DestinationNoToken
}
