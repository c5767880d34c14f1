/*
 * Pairs an on-prem server or cloud workspace with four statuses: online, offline, not supported,
 * error.
 */
namespace ComponentSync.Server.ViewModels;

public enum DestinationImage
{
    OnPremServerOnline,
    OnPremServerOffline,
    OnPremServerNotSupported,
    OnPremServerError,
    CloudWorkspaceOnline,
    CloudWorkspaceOffline,
    CloudWorkspaceNotSupported,
    CloudWorkspaceError
}
