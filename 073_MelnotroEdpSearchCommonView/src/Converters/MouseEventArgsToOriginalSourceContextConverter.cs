/*
 * Hands a command the data context of the element the mouse event came from, wrapped with the
 * sender and args; a source that isn't a FrameworkElement gives null.
 */
using System.Windows;
using System.Windows.Input;
using Melnotro.Edp.Search.Common.View.Utils;
using DevExpress.Mvvm.UI;

namespace Melnotro.Edp.Search.Common.View.Converters
{
    public class MouseEventArgsToOriginalSourceContextConverter : EventArgsConverterBase<MouseEventArgs>
    {
        protected override object Convert(object sender, MouseEventArgs args)
        {
            if (args.OriginalSource is FrameworkElement refer)
                return new CommandParameter(sender, args, refer.DataContext);
            return null;
        }
    }
}
