/*
 * Requests a quote asynchronously from a project and its already gathered design data, using the
 * given repository. IRepository.SetRapidQuoteRequestInfo takes the resulting response to store it
 * on the project.
 */
using Melnotro.Altimade.Contracts.Model;
using Melnotro.Altimade.Contracts.Model.ProjectDesignData;
using Melnotro.Altimade.Contracts.Repositories;
using System.Threading.Tasks;

namespace Melnotro.Altimade.Contracts.Services
{
    public interface IRapidQuoteRequestService
    {
        Task<IRapidQuoteResponse> RequestQuote(IRepository repository, IProjectInfo projectInfo, IProjectDesignData projectDesignData);
    }
}
