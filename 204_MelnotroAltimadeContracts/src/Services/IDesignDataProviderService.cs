/*
 * Builds an IProjectDesignData for a project from an IRepository and returns it synchronously,
 * unlike the Task-returning IRepository.GetProjectDesignData.
 */
using Melnotro.Altimade.Contracts.Model;
using Melnotro.Altimade.Contracts.Model.ProjectDesignData;
using Melnotro.Altimade.Contracts.Repositories;

namespace Melnotro.Altimade.Contracts.Services
{
    public interface IDesignDataProviderService
    {
        IProjectDesignData GetProjectDesignData(IProjectInfo projectInfo, IRepository repository);
    }
}
