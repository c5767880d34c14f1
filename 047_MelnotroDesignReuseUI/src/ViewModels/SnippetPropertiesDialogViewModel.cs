/*
 * Backs the snippet properties dialog. Initialize loads the snippet's name, description, kind,
 * file path and provider, and SetView supplies the window to close. Save sends the edited name and
 * description to the provider. Both setup calls must run before the commands are used: Save calls
 * the stored provider directly, and without a view, closing does nothing.
 */
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.DesignReuse.Contracts.Interfaces.DataProviders;
using Melnotro.DesignReuse.UI.Views;
using RT_ClientServerInterface;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;

namespace Melnotro.DesignReuse.UI.ViewModels
{
    /// <summary>
    /// The snippet properties dialog: a snippet's name and description, changed through the
    /// provider that holds it when the user confirms; the dialog's view is handed in to be closed.
    /// </summary>
    public class SnippetPropertiesDialogViewModel : NotifyPropertyChangedBase
    {
        private string snippetName;
        private string snippetDescription;
        private string dataFullFileName;
        private IReuseItemsProvider itemsProvider;
        private IClosable view;

        public SnippetPropertiesDialogViewModel()
        {
            // Save is enabled only while the name has non-whitespace text; the description may be
            // empty.
            SaveCommand = new SimpleCommand(DoSave, () => !string.IsNullOrWhiteSpace(SnippetName));
            CloseCommand = new SimpleCommand(() => view?.Close());
        }

        public void SetView(IClosable view)
        {
            this.view = view;
        }

        public void Initialize(string name, TReuseModelKind reuseModelKind, string description, string dataFullFileName, IReuseItemsProvider itemsProvider)
        {
            SnippetName = name;
            SnippetDescription = description;
            ReuseModelKind = reuseModelKind;
            this.dataFullFileName = dataFullFileName;
            this.itemsProvider = itemsProvider;
        }

        public string SnippetName
        {
            get => snippetName;
            set => Set(ref snippetName, value);
        }

        public string SnippetDescription
        {
            get => snippetDescription;
            set => Set(ref snippetDescription, value);
        }

        /// <summary>
        /// Set only by Initialize and never sent back on save.
        /// </summary>
        public TReuseModelKind ReuseModelKind { get; private set; }

        public ICommand SaveCommand { get; }

        public ICommand CloseCommand { get; }

        private void DoSave()
        {
            // The snippet stays where it is: no new target path.
            if (!itemsProvider.ChangeSnippetProperties(SnippetName, SnippetDescription, dataFullFileName, string.Empty))
            {
                MessageBox.ShowError("Something went wrong,\nPlease try again", "Error");
            }
            // The dialog closes whether or not the provider accepted the change; on failure the
            // user sees the error first.
            view?.Close();
        }
    }
}
