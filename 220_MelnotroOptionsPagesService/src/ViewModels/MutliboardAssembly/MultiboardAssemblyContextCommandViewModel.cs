/*
 * Pairs a display title with a command so that a context menu can bind each entry to its text and
 * action; both values are fixed once the object is constructed.
 */
using Melnotro.Designer.InteractiveProperties.Views;
using System.Windows.Input;

namespace Melnotro.OptionsPages.Service.ViewModels.MutliboardAssembly
{
    public class MultiboardAssemblyContextCommandViewModel : BaseViewModel
    {
        public string OperationTitle { get; }
        public ICommand OperationCommand { get; }
        public string OperationImageSource { get; }

        public MultiboardAssemblyContextCommandViewModel(string title, ICommand operationCommand)
        {
            OperationTitle = title;
            OperationCommand = operationCommand;
        }
    }
}
