/*
 * Produces ComponentDetails from a SpecificationComponent, as a blocking call or as a task.
 */
using System.Threading.Tasks;
using Melnotro.Edp.Interfaces.ComponentService.Data;

namespace Melnotro.Edp.Classes.ComponentService;

interface ISpecification
{
    ComponentDetails GetComponentDetail(SpecificationComponent specification);
    Task<ComponentDetails> GetComponentDetailAsync(SpecificationComponent specification);
}
