/*
 * Collects PCB health-check results while registered on a board's health-check manager, summing
 * violation counts per check ID. It then acts as the settings object for the issues dialog,
 * supplying the dialog texts, a category list drawn from those sums, and an optional
 * compatibility-report command. Only OnAddRecord changes state; the start, progress, done and
 * cancel notifications are ignored.
 */
using System.Collections.Generic;
using RT_PCB;

namespace Melnotro.WorkspaceManager.DataModel
{
	internal class HealthCheckObserver : IPCB_HealthCheckManagerObserver, IHealthCheckIssuesSettings
	{
		private Dictionary<THealthCheckId, int> fViolationRecordsByTypes;

		private IPCB_Board fBoard;

		public HealthCheckObserver(IPCB_Board aBoard = null)
		{
			fViolationRecordsByTypes = new Dictionary<THealthCheckId, int>();
			fBoard = aBoard;
		}

		public bool HasIssues()
		{
			return fViolationRecordsByTypes.Count > 0;
		}

		public void OnAddRecord(IPCB_HealthCheckRecord argHealthCheckRecord)
		{
			THealthCheckId checkId = argHealthCheckRecord.GetCheckId();
			int value;
			// Counts accumulate per check ID: records of the same ID reporting 3 and then 2
			// violations leave 5 stored under that ID.
			if (!fViolationRecordsByTypes.TryGetValue(checkId, out value))
			{
				fViolationRecordsByTypes.Add(checkId, argHealthCheckRecord.GetViolationsCount());
			}
			else
			{
				fViolationRecordsByTypes[checkId] = value + argHealthCheckRecord.GetViolationsCount();
			}
		}

		public void OnCancelled(THealthCheckId argHealthCheckId)
		{
		}

		public void OnDone(THealthCheckId argHealthCheckId)
		{
		}

		public void OnReportProgress(THealthCheckId argHealthCheckId, int argCurrentCount, int argTotalCount)
		{
		}

		public void OnStart(THealthCheckId argHealthCheckId)
		{
		}

		public string GetState_IssuesDescription()
		{
			return "The design contains PCB Health check issues. The outputs will not be correct. Would you like to continue?";
		}

		public string GetState_IssuesNote()
		{
			return "Note: It's recommended to fix the PCB Health check issues before proceeding with output generation.";
		}

		public string GetState_MainCommandName()
		{
			return "Generate Outputs";
		}

		public bool GetState_IsAdditionalCommandAvailable()
		{
			// The extra command is offered only when an incompatible embedded-board stack appears
			// among the recorded checks.
			return fViolationRecordsByTypes.ContainsKey(THealthCheckId.eHealthCheckEmbeddedBoardIncompatibleStack);
		}

		public string GetState_AdditionalCommandName()
		{
			return "Compatibility Report";
		}

		public int GetState_GetIssuesCategoriesCount()
		{
			return fViolationRecordsByTypes.Count;
		}

		public IHealthCheckIssueCategory GetState_GetIssueCategory(int argIndex)
		{
			bool found = false;
			THealthCheckId healthCheckId = (THealthCheckId)0;
			int index = 0;
			// Categories are addressed by their position in the dictionary's key enumeration. A
			// negative index, an index at or past the count, or an empty dictionary all return
			// null.
			foreach (THealthCheckId key in fViolationRecordsByTypes.Keys)
			{
				healthCheckId = key;
				if (index == argIndex)
				{
					found = true;
					break;
				}
				index++;
			}
			if (found)
			{
				return new HealthCheckIssueCategory(healthCheckId, fViolationRecordsByTypes[healthCheckId]);
			}
			return null;
		}

		public void RunMainCommand()
		{
		}

		public void RunAdditionalCommand()
		{
			// Does nothing when the observer was created without a board.
			fBoard?.ReportStackupCompatibilityForEmbeddedBoards(true);
		}
	}
}
