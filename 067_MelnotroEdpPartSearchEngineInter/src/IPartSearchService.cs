/*
 * Base contract letting each service report whether it is available.
 */
namespace Melnotro.Edp.PartSearch.Engine.Interfaces
{
    public interface IPartSearchService
    {
        bool IsServiceAvailable();
    }
}
