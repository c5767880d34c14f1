/*
 * Model information services: an async lookup by revision GUID and date with optional
 * certification level arguments, plus opening URLs, marking votes and getting the user name.
 */
using System;
using System.Threading.Tasks;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.SupplyChain.Contracts;

public interface IModelInfoManager
{
    Task<ModelInfo> GetModelInfo(string revisionGuid, DateTime revisionDate, CertifyLevel? certLevel = null, string certLevelName = null);

    void OpenUrl(string url);

    void MarkAsVoted(string revisionGuid);

    string GetUserName();
}
