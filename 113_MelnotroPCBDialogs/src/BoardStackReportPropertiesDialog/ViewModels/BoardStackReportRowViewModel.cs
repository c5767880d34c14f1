/*
 * Represents one report column in the dialog: its title, its visibility and its current position.
 * Setting Visible writes through to the shared repository at the row's current Index. Index
 * changes stay local to the view model.
 */
using Melnotro.Controls.Wpf;
using Melnotro.PCB.Dialogs.BoardStackReportPropertiesDialog.Repositories;

namespace Melnotro.PCB.Dialogs.BoardStackReportPropertiesDialog.ViewModels
{
    public class BoardStackReportRowViewModel : NotifyPropertyChangedBase
    {
        private readonly IBoardStackReportPropertiesRepository repository;

        public BoardStackReportRowViewModel(IBoardStackReportPropertiesRepository repository)
        {
            this.repository = repository;
        }

        private string name;

        public string Name
        {
            get { return name; }
            set { this.Set(ref name, value); }
        }

        private bool visible;
        public bool Visible
        {
            get { return visible; }
            set
            {
                // The repository is written before the local field, using whatever Index holds at
                // that moment. The write is discarded while the repository is suspended.
                repository.SetColumnVisible(Index, value);
                this.Set(ref visible, value);
            }
        }

        private int index;
        public int Index
        {
            get { return index; }
            set
            {
                // Only raises change notification. Repository reordering is done by the dialog
                // view model, not here.
                this.Set(ref index, value);
            }
        }
    }
}
