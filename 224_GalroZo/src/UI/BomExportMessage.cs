/*
 * Builds the WPF window for the BOM export dialog. After the XAML loads, it sets the window icon
 * from a shared resource. It then hands itself and all constructor arguments to a
 * MainWindowViewModel, which closes the dialog through that window reference.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using GalroZo.UI.ViewModels;
using SelsaRix.ConfigurationStore;
using SelsaRix.ConfigurationStore.Models;
using SelsaRix.UI.Properties;
using SelsaRix.UI.WPF.Converters;

namespace GalroZo.UI
{
    /// <summary>
    /// Interaction logic for BomExportMessage.xaml
    /// </summary>
    public partial class BomExportMessage : Window
    {
        public BomExportMessage(
            ConfigurationStore<ConfigurationModelMelnotro> melnotroConfig,
            ConfigurationModelMelnotro config,
            IEnumerable<String> properties,
            string message, 
            string bomPartNumber)
        {
            InitializeComponent();

            var imageSource = new IconToImageSourceConverter().Convert(SelsaRix.UI.Properties.Resources.selsaRix, typeof(Icon), null, CultureInfo.CurrentCulture) as ImageSource;
            // If the conversion does not yield an ImageSource, the window keeps its default icon.
            if (imageSource != null)
            {
                Icon = imageSource;
            }

            DataContext = new MainWindowViewModel(this, melnotroConfig, config, properties, message, bomPartNumber);
        }
    }
}
