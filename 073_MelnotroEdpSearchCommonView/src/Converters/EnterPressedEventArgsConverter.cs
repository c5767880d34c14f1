using System.Windows.Input;
using DevExpress.Mvvm.UI;

namespace Melnotro.Edp.Search.Common.View.Converters
{
    /// <summary>
    /// Converts key event args to the event source when Enter is pressed.
    /// </summary>
    public class EnterPressedEventArgsConverter : EventArgsConverterBase<KeyEventArgs>
    {

        /// <summary>
        /// Returns null for any other key, so the bound command receives null instead of a source.
        /// </summary>
        protected override object Convert(object sender, KeyEventArgs args)
        {
            if (args.Key != Key.Enter && args.Key != Key.Return)
                return null;
            return args.Source;
        }

    }
}
