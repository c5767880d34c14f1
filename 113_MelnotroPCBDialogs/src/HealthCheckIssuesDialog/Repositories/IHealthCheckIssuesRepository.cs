/*
 * Supplies a health check issues dialog with issue categories, description and note texts, and the
 * names and actions of its commands.
 */
using System.Collections.Generic;
using Melnotro.PCB.Dialogs.HealthCheckIssuesDialog.Models;

namespace Melnotro.PCB.Dialogs.HealthCheckIssuesDialog.Repositories
{
    public interface IHealthCheckIssuesRepository
    {
        IEnumerable<HealthCheckIssueCategoryModel> GetIssues();

        void RunMainCommand();

        void RunAdditionalCommand();

        void RunOpenHealthCheckCommand();

        string GetIssuesDescription();

        string GetIssuesNote();

        string GetMainCommandName();

        string GetAdditionalCommandName();

        /// <summary>
        /// Reports whether the additional command, named by GetAdditionalCommandName and run by
        /// RunAdditionalCommand, is offered.
        /// </summary>
        bool GetIsAdditionalCommandAvailable();
    }
}
