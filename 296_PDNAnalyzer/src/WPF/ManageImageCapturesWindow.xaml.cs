/*
 * Code-behind for the image-capture manager window, which sends user input on image tiles to its
 * ManageImageCapturesWindowViewModel. Each tile handler reads the view model item from the clicked
 * element's DataContext, stops on the design-time placeholder, and calls the matching view model
 * method. The constructor gives the window to the view model through SetView so the view model can
 * close it, and the Closed event calls the view model's OnClose. Mouse wheel input over the strip
 * scrolls it sideways.
 */
#pragma warning disable CS0108 // Member hides inherited member; missing new keyword
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

using Melnotro.Controls.Wpf;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using PDNAnalyzer.WPF.ViewModel;
using PDNAnalyzer.Source_Code.Report;

namespace PDNAnalyzer.WPF
{
    /// <summary>
    /// Interaction logic for ManageImageCapturesWindow.xaml
    /// </summary>
    public partial class ManageImageCapturesWindow : Melnotro.Controls.Wpf.Window
    {
        public ManageImageCapturesWindow()
        {
            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            InitializeComponent();
            // Closing the window, whether by the user or by the view model's CloseSelfWindow, runs
            // OnClose and so the close callback passed to Init.
            Closed += Window_Closed;
            (DataContext as ManageImageCapturesWindowViewModel).SetView(this);
        }

        /// <summary>
        /// The null-conditional call skips OnClose when the DataContext is no longer the view
        /// model.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            (DataContext as ManageImageCapturesWindowViewModel)?.OnClose();
        }

        /// <summary>
        /// Hover and leave show and hide the tile's overlay; the view model decides which arrows
        /// appear.
        /// </summary>
        private void OnImageItemMouseHover(object sender, RoutedEventArgs e)
        {
            var imageDescription = GetSenderDescription(sender);
            if(imageDescription == null) return;

            (DataContext as ManageImageCapturesWindowViewModel).OnImageItemMouseHover(imageDescription);
        }

        private void OnImageItemMouseLeave(object sender, RoutedEventArgs e)
        {
            var imageDescription = GetSenderDescription(sender);
            if (imageDescription == null) return;

            (DataContext as ManageImageCapturesWindowViewModel).OnImageItemMouseLeave(imageDescription);
        }

        /// <summary>
        /// A mouse press on a tile makes it the selected image shown in the preview.
        /// </summary>
        private void OnImageItemMouseDown(object sender, RoutedEventArgs e)
        {
            var imageDescription = GetSenderDescription(sender);
            if (imageDescription == null) return;

            (DataContext as ManageImageCapturesWindowViewModel).OnImageItemMouseDown(imageDescription);
        }

        /// <summary>
        /// The view model asks for confirmation before anything is deleted.
        /// </summary>
        private void OnDeleteImageClick(object sender, RoutedEventArgs e)
        {
            var imageDescription = GetSenderDescription(sender);
            if (imageDescription == null) return;

            (DataContext as ManageImageCapturesWindowViewModel).OnDeleteImageClick(imageDescription);
        }


        /// <summary> Is used to remove "{DisconnectedObject}" statement exception in Visual Studio design mode. </summary>
        /// <param name="dataContext"> IN: DataContext Object being checked for "{DisconnectedObject}". </param>
        /// <returns> true when "{DisconnectedObject}" is present. </returns>
        public bool IsSentinelObject(object dataContext)
        {
            //compare fulname (non-allocationg)
            return (dataContext.GetType().FullName == "MS.Internal.NamedObject" ||
                dataContext.ToString() == "{DisconnectedObject}"); // compare string (creates a new string)
        }

        /// <summary>
        /// IN: sender or arrow pressed. Extracts sender's DataContext.
        /// </summary>
        /// <param name="sender"> IN: Image with arrow button. </param>
        /// <returns> Extracted source viewmodel based on sender. </returns>
        private ManageImageCapturesWindowViewModel.ImageDescriptionItem GetSenderDescription(object sender)
        {
            // Tile events come from a FrameworkElement whose DataContext is the
            // ImageDescriptionItem bound to that tile.
            var dataContext = (sender as FrameworkElement).DataContext;
            // The design-time placeholder gives null, so every handler returns without calling the
            // view model.
            if (IsSentinelObject(dataContext)) return null;
            // A direct cast, so a DataContext of any other type throws InvalidCastException rather
            // than giving null.
            return (ManageImageCapturesWindowViewModel.ImageDescriptionItem)(dataContext);
        }

        private void ScrollViewer_OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            //Redirect wheel event to scrollbar
            Melnotro.Controls.Wpf.ScrollViewer scrollviewer = (Melnotro.Controls.Wpf.ScrollViewer)sender;
            // The vertical wheel delta moves the horizontal offset: a delta of +120 shifts the
            // view 120 units left, and -120 shifts it right.
            scrollviewer.ScrollToHorizontalOffset(scrollviewer.HorizontalOffset - e.Delta);
            // Marking the event handled stops the scroll viewer's own vertical scrolling.
            e.Handled = true;
        }
        /// <summary>
        /// Arrow handlers swap the tile with its neighbour; the view model ignores moves past
        /// either end.
        /// </summary>
        private void LeftArrowClick(object sender, MouseButtonEventArgs e)
        {
            var imageDescription = GetSenderDescription(sender);
            if (imageDescription == null) return;

            (DataContext as ManageImageCapturesWindowViewModel).MoveImageLeft(imageDescription);
        }

        private void RightArrowClick(object sender, MouseButtonEventArgs e)
        {
            var imageDescription = GetSenderDescription(sender);
            if (imageDescription == null) return;

            (DataContext as ManageImageCapturesWindowViewModel).MoveImageRight(imageDescription);
        }
    }
}
