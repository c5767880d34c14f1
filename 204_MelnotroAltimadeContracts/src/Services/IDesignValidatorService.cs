/*
 * Validates a project's design asynchronously with an IRepository and yields the violations found
 * as a sequence. IRepository.GetProjectViolations gives the same item type as an array.
 */
using Melnotro.Altimade.Contracts.Model;
using Melnotro.Altimade.Contracts.Model.Validations;
using Melnotro.Altimade.Contracts.Repositories;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Melnotro.Altimade.Contracts.Services
{
    public interface IDesignValidatorService
    {
        Task<IEnumerable<IViolationInfo>> ValidateDesign(IProjectInfo projectInfo, IRepository repository);
    }
}
