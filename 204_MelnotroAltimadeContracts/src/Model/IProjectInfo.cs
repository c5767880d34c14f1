/*
 * Read-only view of one project as the contracts pass it around: identity, server and managed
 * flags, file paths, the last quote's ranges and id, order choices and the gathered design data.
 */
using Melnotro.Altimade.Contracts.Model.ProjectDesignData;

namespace Melnotro.Altimade.Contracts.Model
{
    public interface IProjectInfo
    {
        string Name { get; }
        string Description { get; }
        bool IsManaged { get; }
        bool IsSharedWithMe { get; }
        string ManagedProjectGUID { get; }
        string ServerGUID { get; }
        string ProjectPath { get; }
        string PCBBoardDocumentPath { get; }
        string ActiveBOMDocumentPath { get; }
        string CostRange { get; }
        string TimeRange { get; }
        /// <summary>
        /// The interface has no setters; IRepository.SetBoardsCount, SetRapidQuoteRequestInfo and
        /// SetProjectDesignData are the contract's ways to change these values.
        /// </summary>
        int BoardCount { get; }
        string RapidQuoteRequestId { get; }
        IBoardPreferences BoardPreferences { get; }
        IProjectDesignData ProjectDesignData { get; }
        /// <summary>
        /// The last-modified dates are doubles, not DateTime.
        /// </summary>
        double LastModifiedPcbDate { get; }
        double LastModifiedBomDate { get; }
    }
}
