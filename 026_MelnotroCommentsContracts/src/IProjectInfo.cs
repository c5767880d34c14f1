/*
 * A project's identity and status flags. Only IsSharedWithMe and AccessGranted can change through
 * this interface, via their Update methods; the rest are get-only.
 */
using Melnotro.Comments.Contracts.Model;

namespace Melnotro.Comments.Contracts
{
    public interface IProjectInfo
    {
        EntityID EntityId { get; }

        string ManagedProjectGUID { get; }

        string ServerGUID { get; }

        bool IsSharedWithMe { get; }

        bool IsOffline { get; }

        bool IsFileless { get; }

        bool IsReuseBlock { get; }

        bool AccessGranted { get; }

        void UpdateIsSharedWithMe(bool isSharedWithMe);

        void UpdateAccessGranted(bool accessGranted);
    }
}
