/*
 * Loads the settings view from XAML, makes it focusable and gives it keyboard focus once loaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Melnotro.Edp.ComponentSearch.View.ViewModels;

namespace Melnotro.Edp.ComponentSearch.View.Views.Settings
{
    public partial class ComponentTypesSettings : UserControl
    {
        public ComponentTypesSettings()
        {
            InitializeComponent();
            Focusable = true;
            Loaded += (s, e) => Keyboard.Focus(this);
        }
    }
}
