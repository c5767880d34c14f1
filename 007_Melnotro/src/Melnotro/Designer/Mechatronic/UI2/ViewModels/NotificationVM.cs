/*
 * Copies the panel's LastRevisionOppositeDomain into display strings for a notification when
 * constructed, and offers commands that forward to the panel's view and discard actions. Later
 * changes to the panel's revision are not reflected here; CollaborationPanelVM builds a new
 * instance instead.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Utilities;
using Melnotro.Designer.Mechatronic.UI2.Models;
using Melnotro.Designer.Mechatronic.UI2.ViewModels;
using System.Globalization;
using System.Windows.Input;

namespace Melnotro.Designer.Mechatronic.UI2.ViewModels
{
    public class NotificationVM
    {
        private Panel panel;

        public string Author { get; private set; }
        public string TimeStamp { get; private set; }
        public string Description { get; private set; }
        public ICommand ViewNewChangesCommand { get; private set; }
        public ICommand DiscardChangesCommand { get; private set; }
        public DesignRevisionData RevisionData { get; private set; }

        public NotificationVM(Panel collaborationPanel)
        {
            RevisionData = collaborationPanel.LastRevisionOppositeDomain;
            panel = collaborationPanel;

            ViewNewChangesCommand = new Command(()=> panel.ViewChangesAction());

            DiscardChangesCommand = new Command(()=> panel.DiscardChangesAction());

            // Without a revision, the three display strings stay null.
            if (RevisionData != null)
            {
                Description = RevisionData.Comment;
                // The UTC timestamp is converted to local time and formatted with the invariant
                // culture, so the pattern gives the day without a leading zero, a two-digit month
                // and an AM or PM suffix.
                TimeStamp = DateTimeUtilities.UtcToLocalTime(RevisionData.Timestamp).
                    ToString("d/MM/yyyy h:mm:ss tt", CultureInfo.InvariantCulture);
                Author = string.Format("By {0}", RevisionData.CachedUserName);
            }
        }
    }
}
