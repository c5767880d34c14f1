/*
 * Contract for asynchronously getting a preview model for schematic component data, with a
 * forceLoad flag.
 */
using System.Threading.Tasks;
using Melnotro.Edp.UI.Wrappers.SCH;

namespace Melnotro.Edp.UI.Contracts.Services
{
    public interface ILibraryHelperService
    {
        Task<ComponentPreviewModel> GetPreviewModelForComponent(ISchComponentData componentData, bool forceLoad);
    }
}
