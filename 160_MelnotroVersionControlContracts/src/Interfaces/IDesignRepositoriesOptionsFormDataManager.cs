/*
 * Marker interface for the design repositories page's options-form data manager, resolvable by its
 * own type.
 */
using RT_ClientServerInterface;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    public interface IDesignRepositoriesOptionsFormDataManager : IOptionsFormDataManager
    {
    }
}
