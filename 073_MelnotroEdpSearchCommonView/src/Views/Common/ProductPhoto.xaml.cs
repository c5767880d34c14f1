/*
 * Code-behind for a product photo user control that loads its XAML and exposes Size as a bindable
 * dependency property.
 */
using System.Windows;
using System.Windows.Controls;

using Melnotro.SupplyChain.Views;

namespace Melnotro.Edp.Search.Common.View.Views.Common
{
    /// <summary>
    /// Interaction logic for ProductPhoto.xaml
    /// </summary>
    public partial class ProductPhoto : UserControl
    {
        /// <summary>
        /// There is no change callback, so setting Size runs no code here. The default is
        /// default(ProductPhotoSize).
        /// </summary>
        public static readonly DependencyProperty SizeProperty = DependencyProperty.Register("Size", typeof(ProductPhotoSize), typeof(ProductPhoto), new PropertyMetadata(default(ProductPhotoSize)));

        public ProductPhoto()
        {
            InitializeComponent();
        }

        public ProductPhotoSize Size
        {
            get { return (ProductPhotoSize)GetValue(SizeProperty); }
            set { SetValue(SizeProperty, value); }
        }
    }
}
