/*
 * Read-only pair of a health-check ID and its issue count, which HealthCheckObserver returns to
 * describe one category of PCB health-check violations.
 */
using RT_PCB;

namespace Melnotro.WorkspaceManager.DataModel
{
	internal class HealthCheckIssueCategory : IHealthCheckIssueCategory
	{
		private THealthCheckId fHealthCheckId;

		private int fViolationsCount;

		public HealthCheckIssueCategory(THealthCheckId healthCheckId, int violationsCount)
		{
			fHealthCheckId = healthCheckId;
			fViolationsCount = violationsCount;
		}

		public THealthCheckId GetState_Identity()
		{
			return fHealthCheckId;
		}

		public int GetState_IssuesCount()
		{
			return fViolationsCount;
		}
	}
}
