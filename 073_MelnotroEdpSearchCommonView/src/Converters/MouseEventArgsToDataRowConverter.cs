/*
 * Gets the data row behind a mouse event for a command. Event args that carry a row return that
 * bare row, while other args go through a registered IDataRowEventArgsConverter and come back
 * wrapped in a CommandParameter with the sender and args.
 */
using System.Windows.Input;
using DevExpress.Mvvm.UI;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using System.Windows;
using Melnotro.Edp.Search.Common.View.Utils;
using DevExpress.Mvvm.Native;

namespace Melnotro.Edp.Search.Common.View.Converters
{
    public class MouseEventArgsToDataRowConverter : EventArgsConverterBase<MouseEventArgs>
    {
        protected override object Convert(object sender, MouseEventArgs args)
        {
            var dataRow = (args as IDataRowEventArgs).With(x => x.Row);
            if (dataRow != null)
                return dataRow;
            var converter = EventArgsConverterHelper.GetSpecificConverter<IDataRowEventArgsConverter>(args);
            var routedEventArgs = args;
            if (converter == null || routedEventArgs == null)
                return null;
            return new CommandParameter(sender, args, converter.GetDataRow(routedEventArgs));
        }
    }
}
