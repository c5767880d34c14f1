/*
 * Reads health-check issue categories and dialog texts from a settings object and runs its
 * commands. Category names are resolved through the board's health-check manager. GetIssues walks
 * the categories by index and turns each one into a name-and-count model. The text getters and the
 * main and additional commands pass straight through to settings, giving null, false or no action
 * when settings is null. RunOpenHealthCheckCommand enables each listed check, brings the board
 * document forward and asks the properties panel to show its Health Check tab.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.PCB.Dialogs.HealthCheckIssuesDialog.Models;
using RT_ClientServerInterface;
using RT_PCB;
using THealthCheckId = RT_PCB.THealthCheckId;
namespace Melnotro.PCB.Dialogs.HealthCheckIssuesDialog.Repositories
{
    public class HealthCheckIssuesRepository : IHealthCheckIssuesRepository
    {
        readonly IHealthCheckIssuesSettings settings;
        readonly IPCB_Board board;
        

        public HealthCheckIssuesRepository(IPCB_Board board, IHealthCheckIssuesSettings settings)
        {
            this.settings = settings;
            this.board = board;
        }

        public IEnumerable<HealthCheckIssueCategoryModel> GetIssues()
        {
            // With no settings there is nothing to list, so an empty sequence is returned rather
            // than null.
            if (settings is null)
            {
                return Enumerable.Empty<HealthCheckIssueCategoryModel>();
            }

            var result = new List<HealthCheckIssueCategoryModel>();
            // The manager is reached only through the IPCB_BoardEx2 cast, so a null board, or one
            // that does not implement it, yields an empty list.
            var healthCheckManager = (board as IPCB_BoardEx2)?.GetHealthCheckManager();
            if (healthCheckManager is not null)
            {
                var issuesCount = settings.GetState_GetIssuesCategoriesCount();
                for (var i = 0; i < issuesCount; i++)
                {
                    var issue = settings.GetState_GetIssueCategory(i);
                    // The category identity is looked up in the manager's type traits to get a
                    // readable description, while the count comes from the settings entry itself.
                    var issueName = healthCheckManager.GetHealthCheckTypeTrait(issue.GetState_Identity()).GetHealthCheckDescription();
                    result.Add(new HealthCheckIssueCategoryModel(issueName, issue.GetState_IssuesCount()));
                }
            }

            return result;
        }

        public void RunMainCommand()
        {
            settings?.RunMainCommand();
        }

        public void RunAdditionalCommand()
        {
            settings?.RunAdditionalCommand();
        }

        public void RunOpenHealthCheckCommand()
        {
            // The current view is the target for the panel command unless the board's document is
            // found below.
            IServerDocumentView view = DXP.GlobalVars.Client.GetCurrentView();
            if (board is not null)
            {
                var healthCheckStorage = (board as IPCB_BoardEx2)?.GetHealthCheckManager()?.GetHealthChecksStorage();
                if (healthCheckStorage is not null)
                {
                    // Each category listed in settings has its check enabled in the board's
                    // storage before the panel is opened.
                    var issuesCount = settings.GetState_GetIssuesCategoriesCount();
                    for (var i = 0; i < issuesCount; i++)
                    {
                        THealthCheckId healthCheckId = settings.GetState_GetIssueCategory(i).GetState_Identity();
                        healthCheckStorage.SetHealthCheckEnabled(healthCheckId, true);
                    }
                }
                
                IServerDocument serverDocument = DXP.GlobalVars.Client.GetDocumentByPath(board.GetState_FileName());
                if (serverDocument is not null)
                {
                    DXP.GlobalVars.Client.ShowDocument(serverDocument);
                    // The first view of the shown board document replaces the current view as the
                    // command target.
                    view = serverDocument.GetView(0);
                }
            }

            var parameters = $"Action=Show|SetFocus=True|TargetObject=Document|CustomTab=Health Check";
            DXP.Utils.MessageRouterSendCommandToModule("InteractiveProperties:DisplayInteractivePropertiesPanel", ref parameters, view);
        }

        public string GetIssuesDescription()
        {
            return settings?.GetState_IssuesDescription();
        }

        public string GetIssuesNote()
        {
            return settings?.GetState_IssuesNote();
        }

        public string GetMainCommandName()
        {
            return settings?.GetState_MainCommandName();
        }

        public string GetAdditionalCommandName()
        {
            return settings?.GetState_AdditionalCommandName();
        }

        public bool GetIsAdditionalCommandAvailable()
        {
            return settings?.GetState_IsAdditionalCommandAvailable() ?? false;
        }
    }
}
