/*
 * Base for one breadcrumb value: it keeps the shown text and exposes click and cancel commands.
 * Each subclass defines the commands' actions and whether clicking is offered.
 */
using System.Windows.Input;
using Melnotro.Controls.Wpf;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.Breadcrumps
{
    public abstract class CrumpValueViewModel
    {
        protected CrumpValueViewModel(string value)
        {
            Value = value;
            ClickCommand = new SimpleCommand(ClickExecute);
            CancelCommand = new SimpleCommand(CancelExecute);
        }

        public string Value { get; }

        public ICommand CancelCommand { get; }

        public ICommand ClickCommand { get; }

        public abstract bool IsClickable { get; }

        protected abstract void CancelExecute();

        protected abstract void ClickExecute();
    }
}
