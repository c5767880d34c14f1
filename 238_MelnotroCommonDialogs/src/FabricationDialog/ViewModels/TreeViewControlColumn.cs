using System.Windows.Data;
using Melnotro.Controls.Wpf;

namespace Melnotro.Common.Dialogs.FabricationDialog.ViewModels
{
    /// <summary>
    /// A column of a tree view control: its header, width (which the column thumb drags) and the
    /// converter its cells are shown through.
    /// </summary>
    public class TreeViewControlColumn : NotifyPropertyChangedBase
    {
        /// <summary>The width of a column nobody sized.</summary>
        public const int DefaultWidth = 100;

        private int width = DefaultWidth;

        public object Header { get; set; }

        public bool IsFirstColumn { get; set; }

        public bool IsLastColumn { get; set; }

        public bool AllowResize { get; set; } = true;

        public IValueConverter Converter { get; set; }

        public int Width
        {
            get => width;
            set
            {
                if (Set(ref width, value))
                    OnPropertyChanged(nameof(ActualWidth));
            }
        }

        /// <summary>The width the column is laid out at.</summary>
        public int ActualWidth => width;
    }
}
