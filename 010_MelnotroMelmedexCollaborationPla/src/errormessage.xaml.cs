/*
 * Code-behind for an error dialog. The OK button ends it with a true dialog result. A details
 * button shows or hides a details block by resizing the rows of its content grid and swapping the
 * button's label.
 */
using Melnotro.Melmedex.Collaboration.Platform.WpfViews.Properties;
using System.Windows;

namespace Melnotro.Melmedex.Collaboration.Platform.WpfViews
{
    /// <summary>
    /// Interaction logic for ErrorMessage.xaml
    /// </summary>
    public partial class ErrorMessage : Melnotro.Controls.Wpf.Window
    {
        public ErrorMessage()
        {
            InitializeComponent();
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        /// <summary>
        /// Showing gives rows 0 and 2 a 1:2 star split and sizes row 1 to its content. Hiding
        /// zeroes rows 1 and 2, so row 0 takes all the space.
        /// </summary>
        private void DetailsButton_Click(object sender, RoutedEventArgs e)
        {
            if (DetailsTextBlock.Visibility == Visibility.Collapsed)
            {
                DetailsTextBlock.Visibility = Visibility.Visible;
                DetailsButton.Content = LocalizedStrings.ButtonHideDetails;
                ContentGrid.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Star);
                ContentGrid.RowDefinitions[1].Height = GridLength.Auto;
                ContentGrid.RowDefinitions[2].Height = new GridLength(2, GridUnitType.Star);
            }
            else
            {
                ContentGrid.RowDefinitions[1].Height = new GridLength(0);
                ContentGrid.RowDefinitions[2].Height = new GridLength(0);
                DetailsTextBlock.Visibility = Visibility.Collapsed;
                DetailsButton.Content = LocalizedStrings.ButtonShowDetails;
            }
        }
    }
}
