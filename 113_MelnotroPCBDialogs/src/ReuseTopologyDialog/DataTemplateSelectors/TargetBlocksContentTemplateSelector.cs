/*
 * Shows the error template when the dialog view model reports that selection analysis failed, and
 * the target blocks template otherwise. Items of any other type go to the base selector, and an
 * unassigned template property yields null.
 */
using System.Windows;
using System.Windows.Controls;

using Melnotro.PCB.Dialogs.ReuseTopologyDialog.ViewModels;

namespace Melnotro.PCB.Dialogs.ReuseTopologyDialog.DataTemplateSelectors
{
    public class TargetBlocksContentTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ShowTargetBlocksDataTemplate { get; set; }
        public DataTemplate ErrorOccurredDataTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is ReuseTopologyDialogViewModel viewModel)
            {
                if (!viewModel.SelectionAnalyzeSuccessful) return ErrorOccurredDataTemplate;

                return ShowTargetBlocksDataTemplate;
            }
            return base.SelectTemplate(item, container);
        }
    }
}
