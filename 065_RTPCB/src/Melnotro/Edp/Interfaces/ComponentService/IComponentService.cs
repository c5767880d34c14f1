/*
 * Looks up ComponentDetails for a SpecificationComponent. It offers a blocking form and a
 * Task-returning form that callers await.
 */
using Melnotro.Edp.Interfaces.ComponentService.Data;
using System.Threading.Tasks;

namespace Melnotro.Edp.Interfaces.ComponentService
{
    public interface IComponentService
    {
        ComponentDetails GetComponentDetail(SpecificationComponent specification);

        Task<ComponentDetails> GetComponentDetailAsync(SpecificationComponent specification);
    }
}
