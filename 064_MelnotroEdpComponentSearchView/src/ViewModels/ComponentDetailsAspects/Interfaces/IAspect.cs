/*
 * Contract for a details aspect that refreshes asynchronously and carries settable availability
 * and applicability flags.
 */
using System.Threading.Tasks;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects.Interfaces
{
    public interface IAspect
    {
        Task UpdateAsync();

        bool IsAvailable { get; set; }

        bool IsApplicable { get; set; }
    }
}
