/*
 * Picks one of three templates assigned through its properties according to a MainComponentStatus
 * value: Empty, Main and NonMain each map to their own property. Any other item, or a status
 * outside those three, falls back to the base selector, which returns null; a property left unset
 * also yields null.
 */
using System.Windows;
using System.Windows.Controls;

using Melnotro.PCB.Dialogs.ReuseTopologyDialog.ViewModels;

namespace Melnotro.PCB.Dialogs.ReuseTopologyDialog.DataTemplateSelectors
{
    public class MainComponentContentTemplateSelector : DataTemplateSelector
    {
        public DataTemplate MainCompoenntDataTemplate { get; set; }
        public DataTemplate NonMainCompoenntDataTemplate { get; set; }
        public DataTemplate EmptyMainCompoenntDataTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is MainComponentStatus) {
                switch ((MainComponentStatus)item) {
                    case MainComponentStatus.Empty:
                        return EmptyMainCompoenntDataTemplate;
                    case MainComponentStatus.Main:
                        return MainCompoenntDataTemplate;
                    case MainComponentStatus.NonMain:
                        return NonMainCompoenntDataTemplate;
                }
            }
            return base.SelectTemplate(item, container);
        }

    }
}
