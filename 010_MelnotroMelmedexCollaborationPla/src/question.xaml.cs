/*
 * Yes/No dialog bound to a QuestionVM. Each answer button sets the window's dialog result and
 * records the same choice in the view model's YesSelected flag. A details button shows or hides a
 * details block by resizing the content grid's rows.
 */
using Melnotro.Melmedex.Collaboration.Platform.WpfViews.Properties;
using System.Windows;
using System.Windows.Controls;
using Melnotro.Designer.Mechatronic.Contracts.UI;

namespace Melnotro.Melmedex.Collaboration.Platform.WpfViews
{
    /// <summary>
    /// Interaction logic for Question.xaml
    /// </summary>
    public partial class Question : Melnotro.Controls.Wpf.Window
    {
        public Question()
        {
            InitializeComponent();
        }

        private void YesButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            // The choice is written to the view model as well as to DialogResult, so it can be
            // read from the QuestionVM itself.
            QuestionVM.YesSelected = true;
        }

        private void NoButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            QuestionVM.YesSelected = false;
        }

        /// <summary>
        /// Wraps DataContext: setting it replaces the binding source, and reading it yields null
        /// when the context holds some other type.
        /// </summary>
        public QuestionVM QuestionVM
        {
            get { return DataContext as QuestionVM; }
            set { DataContext = value; }
        }

        private void DetailsButton_Click(object sender, RoutedEventArgs e)
        {
            // Expanding splits rows 0 and 2 in a 1:2 ratio with row 1 auto-sized; collapsing
            // zeroes rows 1 and 2, leaving row 0 all the space.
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
