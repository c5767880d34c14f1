/*
 * Code-behind for a product photo control with a bindable image source and size. The source
 * defaults to null, and the size defaults to L.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Melnotro.SupplyChain.Views
{
    public partial class ProductPhoto 
    {
        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register("Source", typeof(ImageSource), typeof(ProductPhoto), new PropertyMetadata(null));

        /// <summary>
        /// Can be bound to an image source that starts out null and is filled in once a download
        /// finishes.
        /// </summary>
        public ImageSource Source
        {
            get { return (ImageSource)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        public static readonly DependencyProperty SizeProperty =
            DependencyProperty.Register("Size", typeof(ProductPhotoSize), typeof(ProductPhoto), new PropertyMetadata(ProductPhotoSize.L));

        public ProductPhotoSize Size
        {
            get { return (ProductPhotoSize)GetValue(SizeProperty); }
            set { SetValue(SizeProperty, value); }
        }

        public ProductPhoto()
        {
            InitializeComponent();
        }
    }
}
