/*
 * Shows a WPF dialog for picking one table of a database library, with the same resource icon as
 * the export window. Its arguments go to a DbLibTablesViewModel, which decides when the dialog
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using SelsaRix.UI.WPF.Converters;
using SelsaRix.UI.Properties;
using System.Windows;
using System.Windows.Media;
using System.Globalization;
using GalroZo.UI.ViewModels;

namespace GalroZo.UI
{
    /// <summary>
    /// Interaction logic for DbLibTablesView.xaml
    /// </summary>
    public partial class DbLibTablesView : Window
    {
        public DbLibTablesView(string dbName, List<string> tables, Func<string, int> resolveTableItemsCount, int itemsLimit, bool useCategoriesEnabled)
        {
            InitializeComponent();

            var imageSource = new IconToImageSourceConverter().Convert(SelsaRix.UI.Properties.Resources.selsaRix, typeof(Icon), null, CultureInfo.CurrentCulture) as ImageSource;
            if (imageSource != null)
            {
                Icon = imageSource;
            }

            DataContext = new DbLibTablesViewModel(this, dbName, tables, resolveTableItemsCount, itemsLimit, useCategoriesEnabled);
        }

        public string GetSelectedTable()
        {
            // Reads the choice back from the view model: the first checked table's name, or null
            // when none is checked.
            var vm = DataContext as DbLibTablesViewModel;
            return vm.SelectedLibrary;
        }
    }
}
