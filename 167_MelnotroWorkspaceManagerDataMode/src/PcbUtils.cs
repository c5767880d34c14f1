/*
 * Gates output generation on the state of the PCB. HealthCheckConfirmation runs a
 * fabrication-output health check through a HealthCheckObserver and shows the issues dialog when
 * problems are found. CheckForShelvedOrModifiedPolygons asks the user once about shelved or
 * modified polygons and records the answer in a state the caller holds. Both return true without
 * checking in test mode or when the current document is a project release.
 */
using DialogManager.Interfaces;
using RT_PCB;
using RT_ProductFeatures.Types;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
	internal static class PcbUtils
	{
		public static bool HealthCheckConfirmation(IOutputer outputConfig)
		{
			// Every early exit returns true. Monitoring in its zero mode, test mode, a
			// project-release document or a missing PCB server all let generation proceed
			// unchecked.
			if (EDP.GlobalVars.ProductFeatures.GetPCBFeatures().HealthCheckMonitor() == (THealthCheckMonitor_Mode)0)
			{
				return true;
			}
			if (DXP.GlobalVars.Client.InTestMode())
			{
				return true;
			}
			if (IsInProjectReleaseState())
			{
				return true;
			}
			IPCB_ServerInterface pcbServer = PCB.GlobalVars.PCBServer;
			if (pcbServer == null)
			{
				return true;
			}
			bool proceed = true;
			if (outputConfig.DM_PredefinedOutput().DM_NeedConfirmForUnshelvedOrModifiedPolygons())
			{
				IPCB_HealthCheckManagerObserver observer = null;
				IPCB_BoardEx2 board = (IPCB_BoardEx2)pcbServer.GetPCBBoardByPath(outputConfig.DM_GetRawDocumentPath());
				if (board.GetHealthCheckManager() == null)
				{
					return proceed;
				}
				try
				{
					DXP.Utils.StatusBarSetState(2, "Checking design...");
					observer = new HealthCheckObserver((IPCB_Board)board);
					// The observer must be added before CheckObjects runs so that it receives the
					// records the check reports.
					board.GetHealthCheckManager().AddObserver(observer);
					board.GetHealthCheckManager().CheckObjects(THealthCheckScope.eHealthCheckScopeFabricationOutput, null);
				}
				finally
				{
					// The finally block detaches the observer and clears the status bar even if
					// the check throws. When issues were recorded, the dialog's answer replaces
					// the default of proceeding.
					board.GetHealthCheckManager().RemoveObserver(observer);
					DXP.Utils.StatusBarSetState(2, string.Empty);
					if (((HealthCheckObserver)observer).HasIssues())
					{
						proceed = ShowHealthCheckResults((IPCB_BoardEx)board, (IHealthCheckIssuesSettings)observer);
					}
				}
			}
			return proceed;
		}

		public static bool IsInProjectReleaseState()
		{
			SourceDocument sourceDocument = BasicUtils.TheWorkspace.CurrentDocument();
			if (sourceDocument != null)
			{
				return BasicUtils.TheWorkspace.DocumentIsProjectRelease(sourceDocument.FileName);
			}
			return false;
		}

		private static bool ShowHealthCheckResults(IPCB_BoardEx board, IHealthCheckIssuesSettings healthCheckResults)
		{
			return board.GetDialogsManager().ShowHealthCheckIssuesDialog((IPCB_Board)board, healthCheckResults);
		}

		public static bool CheckForShelvedOrModifiedPolygons(IOutputer outputConfig, string outputJobFileName, ref OutputTypes.TConfirmedModifiedPolygons aConfirmedModifiedPolygons)
		{
			if (DXP.GlobalVars.Client.InTestMode())
			{
				return true;
			}
			if (IsInProjectReleaseState())
			{
				return true;
			}
			// The ref state carries the user's answer between calls. A prior Yes skips the prompt,
			// a prior No fails at once without asking, and otherwise the dialog result is stored
			// as Yes or No. Outputs that need no confirmation return true whatever the state
			// holds.
			if (aConfirmedModifiedPolygons != OutputTypes.TConfirmedModifiedPolygons.eConfirmedYes && outputConfig.DM_PredefinedOutput().DM_NeedConfirmForUnshelvedOrModifiedPolygons())
			{
				if (aConfirmedModifiedPolygons == OutputTypes.TConfirmedModifiedPolygons.eConfirmedNo || !ConfirmForShelvedOrModifiedPolygons(outputConfig.DM_GetRawDocumentPath()))
				{
					aConfirmedModifiedPolygons = OutputTypes.TConfirmedModifiedPolygons.eConfirmedNo;
					return false;
				}
				aConfirmedModifiedPolygons = OutputTypes.TConfirmedModifiedPolygons.eConfirmedYes;
			}
			return true;
		}

		public static bool ConfirmForShelvedOrModifiedPolygons(string documentPath)
		{
			return (EDP.GlobalVars.EDPWorkspace.DM_GetDialogManager() as IWSM_DialogManager2).ConfirmForShelvedOrModifiedPolygons(documentPath);
		}
	}
}
