/*
 * Sends a part feedback report synchronously and returns nothing.
 */
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Feedback;

namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch;

public interface IPartFeedback
{
  void SendReport(PartFeedbackReportRequest request);
}
