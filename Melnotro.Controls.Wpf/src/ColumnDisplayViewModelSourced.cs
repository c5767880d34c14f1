using System.Globalization;
using System.Windows.Data;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// A chooser entry that also tells where the column's data comes from; the converter turns the
    /// source into the icon shown beside the entry.
    /// </summary>
    public class ColumnDisplayViewModelSourced<T> : ColumnDisplayViewModel
    {
        private readonly IValueConverter sourceConverter;
        private T source;

        public ColumnDisplayViewModelSourced(IValueConverter sourceConverter)
        {
            this.sourceConverter = sourceConverter;
        }

        public T Source
        {
            get => source;
            set
            {
                if (Set(ref source, value))
                    OnPropertyChanged(nameof(SourceIcon));
            }
        }

        /// <summary>The converter's image for <see cref="Source"/>; null without a converter.</summary>
        public object SourceIcon => sourceConverter?.Convert(source, typeof(object), null, CultureInfo.CurrentCulture);
    }
}
