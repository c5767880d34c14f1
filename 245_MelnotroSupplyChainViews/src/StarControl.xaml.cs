/*
 * A WPF control that shows a row of stars whose filled count is StarCount and whose filled colour
 * is StarForeground. Bindings read each star's brush through the indexer: star indices up to
 * StarCount get StarForeground, and higher indices get the grey brush from the control's own
 * resources. When StarCount, StarForeground, CanClear or IsEditable changes, the control raises
 * PropertyChanged for the indexer, ClearRankAvailable and StarTooltip so those bindings refresh.
 * Clicking a star sets StarCount from the number in that star's Tag. ClearCommand resets StarCount
 * to zero when CanClear is set.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Mvvm;

namespace Melnotro.SupplyChain.Views
{
    /// <summary>
    /// Interaction logic for StarControl.xaml
    /// </summary>
    public partial class StarControl : INotifyPropertyChanged
    {
        /// <summary>
        /// Key looked up in the control's Resources by the indexer for every star past StarCount.
        /// </summary>
        public const string GreyStarsBrushKey = "GreyStarBrush";
        #region DpendencyProperties
        /// <summary>
        /// The OnChanged callback makes each StarCount change refresh the indexer bindings; with no
        /// default given in the metadata, the int starts at 0, so every star is grey until it is
        /// set.
        /// </summary>
        public static readonly DependencyProperty StarCountProperty =
            DependencyProperty.Register("StarCount", typeof(int), typeof(StarControl), new
                PropertyMetadata(OnChanged));

        public static readonly DependencyProperty StarForegroundProperty =
            DependencyProperty.Register("StarForeground", typeof(Brush), typeof(StarControl), new
                PropertyMetadata(OnChanged));

        public static readonly DependencyProperty CanClearProperty =
            DependencyProperty.Register("CanClear", typeof(bool), typeof(StarControl), new
                PropertyMetadata(OnChanged));

        public bool CanClear
        {
            get { return (bool) GetValue(CanClearProperty); }
            set { SetValue(CanClearProperty, value); }
        }

        public int StarCount
        {
            get { return (int)GetValue(StarCountProperty); }
            set { SetValue(StarCountProperty, value); }
        }

        public Brush StarForeground
        {
            get { return (Brush)GetValue(StarForegroundProperty); }
            set { SetValue(StarForegroundProperty, value); }
        }

        public static readonly DependencyProperty IsEditableProperty =
            DependencyProperty.Register("IsEditable", typeof(bool), typeof(StarControl), new
                PropertyMetadata(OnChanged));

        public bool IsEditable
        {
            get { return (bool)GetValue(IsEditableProperty); }
            set { SetValue(IsEditableProperty, value); }
        }

        /// <summary>
        /// Unlike the other properties, StarTooltip has no change callback, so setting it does not
        /// run OnChanged.
        /// </summary>
        public static readonly DependencyProperty StarTooltipProperty =
            DependencyProperty.Register("StarTooltip", typeof(string), typeof(StarControl), new
                PropertyMetadata());

        public string StarTooltip
        {
            get { return (string)GetValue(StarTooltipProperty); }
            set { SetValue(StarTooltipProperty, value); }
        }
        #endregion

        public StarControl()
        {
            // Created before InitializeComponent so the command exists when the XAML bindings
            // first read it; the canExecute lambda reads CanClear each time it is queried.
            ClearCommand = new DelegateCommand(() =>
            {
                StarCount = 0;
            }, () =>
            {
                return CanClear;
            });
            InitializeComponent();
        }

        /// <summary>
        /// Computed on every read and has no backing field; it refreshes only because IsEditable
        /// and CanClear both route through OnChanged.
        /// </summary>
        public bool ClearRankAvailable => IsEditable && CanClear;

        public DelegateCommand ClearCommand { get; }

        /// <summary>
        /// The comparison is strictly greater-than, so with StarCount 3, indices 1 to 3 return
        /// StarForeground and 4 and 5 return grey; with StarCount 0, every positive index is grey.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("StarBrush")] public Brush this[int starIndex]
        {
            get
            {
                if (starIndex > StarCount)
                {
                    return (Brush)Resources[GreyStarsBrushKey];
                }
                return StarForeground;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Shared callback for StarCount, StarForeground, CanClear and IsEditable; the cast holds
        /// because these properties are registered on StarControl only.
        /// </summary>
        private static void OnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((StarControl)d).OnChanged();
        }

        private void OnChanged()
        {
            OnPropertyChanged(nameof(ClearRankAvailable));
            OnPropertyChanged(nameof(StarTooltip));
            // "Item[]" is the property name WPF bindings listen for to re-read every indexer path,
            // so all star brushes are fetched again.
            OnPropertyChanged("Item[]");
        }

        private void Star_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Tag must hold an integer string or int.Parse throws; for example, a Tag of "4" sets
            // StarCount to 4, which fills indices 1 to 4.
            int star = int.Parse((string)((FrameworkElement)sender).Tag);
            StarCount = star;
        }
    }
}
