using System;
using System.ComponentModel.Composition;
using System.Linq;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.UI;
using Melnotro.Designer.Mechatronic.Core.Interfaces;

namespace Melnotro.Designer.Mechatronic.Core
{
    /// <summary>
    /// The designer's collaboration commands (006's ICollaborationCommandsService, which the
    /// collaboration panel's project manager imports and no file implemented; written from its
    /// contract and the panel model's actions): a push sends the current design with its comment and
    /// passes on the messages the push brings, as the panel's post does; a pull of a new project
    /// checks one out from the server; a pull of changes detects the server's changes for the open
    /// project and reports them as incoming changes.
    /// </summary>
    [Export(typeof(ICollaborationCommandsService))]
    public class CollaborationCommandsService : ICollaborationCommandsService
    {
        [Import] private IUserActionsService userActionsService;
        [Import] private INotificationService notificationService;
        [Import] private IProjectService projectService;

        public event EventHandler<string> IncomingChanges;

        public void PullNewProject()
        {
            userActionsService.CheckoutLocalProjectFromServer(new UserActionsData(), false);
        }

        public void PushCurrentProject(string comment)
        {
            var notifications = userActionsService.PushLocalDesignToServer(null, comment)?.ToList();
            if (notifications != null && notifications.Any())
            {
                notifications.ForEach(notificationService.SendNotification);
            }
            else if (projectService.CurrentProject != null)
            {
                notificationService.SendNotification(projectService.CurrentProject.ID, comment);
            }
        }

        public void PullChangesForCurrentProject()
        {
            var changes = userActionsService.DetectIncomingDesignChanges(new UserActionsData(), out _, out _);
            if (changes != null && changes.Any() && projectService.CurrentProject != null)
            {
                RaiseChanged(projectService.CurrentProject.ID);
            }
        }

        public void RaiseChanged(string change)
        {
            IncomingChanges?.Invoke(this, change);
        }
    }
}
