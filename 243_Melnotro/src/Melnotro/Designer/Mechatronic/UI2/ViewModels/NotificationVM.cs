/*
 * Snapshots the panel's LastRevisionOppositeDomain into display strings and offers commands to
 * view or discard those changes through the same panel. Values are read once in the constructor,
 * so a new instance is needed whenever the revision changes.
 */
using System.Globalization;
using System.Windows.Input;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Utilities;
using Melnotro.Designer.Mechatronic.UI2.Models;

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
            
            ViewNewChangesCommand = new Command(()=>panel.ViewChangesAction());
            DiscardChangesCommand = new Command(()=>panel.DiscardChangesAction());

            // With no revision, the commands still exist but the text properties stay null.
            if (RevisionData != null)
            {
                Description = RevisionData.Comment;
                // The UTC timestamp is converted to local time and formatted with the invariant
                // culture, so the pattern ignores the user's regional settings.
                TimeStamp = DateTimeUtilities.UtcToLocalTime(RevisionData.Timestamp).ToString("d/MM/yyyy h:mm:ss tt", CultureInfo.InvariantCulture);
                Author = string.Format("By {0}", RevisionData.CachedUserName);
            }
        }
    }
}
