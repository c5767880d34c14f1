/*
 * Declares one flag by which an implementing type reports whether it is a simulation library
 * source.
 */
namespace Melnotro.Edp.ComponentSearch.Interfaces.SearchSources
{
    public interface ISimulationLibrarySearchSource
    {
        bool IsSimulationLibrarySource { get; }
    }
}
