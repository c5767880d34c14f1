/*
 * Read-only contract for server-side objects that exposes vault, item and revision identifiers,
 * release notes, life-cycle state and an updatability flag.
 */
using Melnotro.DesignReuse.Contracts.Interfaces.Models;

namespace Melnotro.DesignReuse.Contracts.Interfaces
{
    public interface IServerObject
    {
        string VaultGuid { get; }

        string ItemGuid { get; }

        string RevisionGuid { get; }

        string RevisionHrid { get; }

        string RevisionId { get; }

        string ReleaseNotes { get; }
        
        ILifeCycleState LifeCycleState { get; }
        
        bool CanBeUpdated { get; }
    }
}
