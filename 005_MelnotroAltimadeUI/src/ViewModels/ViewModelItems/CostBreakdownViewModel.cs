/*
 * Holds two bindable item view models. The first is a cost breakdown entry with a brush, a value,
 * a percent and a name that can switch between short and full forms. The second is a generic layer
 * color choice that pairs an enum value with a display name and a brush, as the board preference
 * color lists use it.
 */
using Melnotro.Altimade.UI.Infrastructure;
using Melnotro.Altimade.UI.Infrastructure.ViewModels;
using Melnotro.Controls.Wpf;
using System.Windows.Media;
using ViewModelBase = Melnotro.Altimade.UI.Infrastructure.ViewModels.ViewModelBase;

namespace Melnotro.Altimade.UI.ViewModels.ViewModelItems
{
    public class CostBreakdownItemViewModel : ViewModelBase, IColorSource
    {
        private bool showShortName = false;

        private string shortName;
        private string name;
        private Brush color;
        private double value;
        private double percent;
        private int order;

        /// <summary>
        /// Uses the name as the short name too, so ShowShortName leaves the displayed text
        /// unchanged for items built this way.
        /// </summary>
        public CostBreakdownItemViewModel(string name, Color color, double value, int order)
          : this(name, name, color, value, order)
        {
        }

        public CostBreakdownItemViewModel(string name, string shortName, Color color, double value, int order)
        {
            this.shortName = shortName;
            this.name = name;
            this.order = order;
            // The Color argument is wrapped in a new SolidColorBrush; Percent is not set here and
            // starts at 0.
            Color = new SolidColorBrush(color);
            Value = value;
        }

        /// <summary>
        /// Name is computed from showShortName, so ShowShortName and ShowFullName raise its change
        /// notification themselves.
        /// </summary>
        public string Name
        {
            get
            {
                return showShortName ? shortName : name;
            }
        }

        public int Order => order;

        public Brush Color
        {
            get { return color; }
            set { Set(ref color, value); }
        }

        public double Value
        {
            get { return value; }
            set { Set(ref this.value, value); }
        }

        public double Percent
        {
            get { return percent; }
            set { Set(ref percent, value); }
        }

        public void ShowShortName()
        {
            showShortName = true;
            OnPropertyChanged(nameof(Name));
        }

        public void ShowFullName()
        {
            showShortName = false;
            OnPropertyChanged(nameof(Name));
        }
    }

    public class LayerColorViewModel<T> : ViewModelBase, ILayerSelectorItem
    {
        private T value;
        private string name;
        private Brush color;

        public LayerColorViewModel(T value, string name, Brush color)
        {
            Value = value;
            Name = name;
            Color = color;
        }

        public T Value
        {
            get { return value; }
            set { Set(ref this.value, value); }
        }

        public string Name
        {
            get { return name; }
            set { Set(ref name, value); }
        }

        public Brush Color
        {
            get { return color; }
            set { Set(ref color, value); }
        }

        /// <summary>
        /// Returning Name lets any control that shows the item as plain text display its localized
        /// name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
