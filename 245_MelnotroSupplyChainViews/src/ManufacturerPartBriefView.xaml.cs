/*
 * Code-behind for a user control that shows a brief view of a manufacturer part. Four bindable
 * dependency properties choose whether the rating, lifecycle status, and stock and price appear,
 * and how the SPN count is shown.
 */
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.SupplyChain.Views
{
    public partial class  ManufacturerPartBriefView : UserControl
	{
		/// <summary>
		/// Shown by default.
		/// </summary>
		public static readonly DependencyProperty ShowRatingProperty =
			DependencyProperty.Register("ShowRating", typeof(bool), typeof(ManufacturerPartBriefView), new PropertyMetadata(true));

		/// <summary>
		/// XAML bindings set the dependency property directly and skip this wrapper, so logic added
		/// to the setter would not run for bound values.
		/// </summary>
		public bool ShowRating
		{
			get { return (bool)GetValue(ShowRatingProperty); }
			set { SetValue(ShowRatingProperty, value); }
		}

		/// <summary>
		/// Hidden by default, unlike the other two flags.
		/// </summary>
		public static readonly DependencyProperty ShowLifecycleStatusProperty =
			DependencyProperty.Register("ShowLifecycleStatus", typeof(bool), typeof(ManufacturerPartBriefView), new PropertyMetadata(false));

		public bool ShowLifecycleStatus
		{
			get { return (bool)GetValue(ShowLifecycleStatusProperty); }
			set { SetValue(ShowLifecycleStatusProperty, value); }
		}

		public static readonly DependencyProperty ShowStockAndPriceProperty =
			DependencyProperty.Register("ShowStockAndPrice", typeof(bool), typeof(ManufacturerPartBriefView), new PropertyMetadata(true));

		public bool ShowStockAndPrice
		{
			get { return (bool)GetValue(ShowStockAndPriceProperty); }
			set { SetValue(ShowStockAndPriceProperty, value); }
		}

		/// <summary>
		/// Defaults to the Text kind.
		/// </summary>
		public static readonly DependencyProperty SpnCountAppearanceProperty =
			DependencyProperty.Register("SpnCountAppearance", typeof(SpnCountAppearanceKind), typeof(ManufacturerPartBriefView), new PropertyMetadata(SpnCountAppearanceKind.Text));

		public SpnCountAppearanceKind SpnCountAppearance
		{
			get { return (SpnCountAppearanceKind)GetValue(SpnCountAppearanceProperty); }
			set { SetValue(SpnCountAppearanceProperty, value); }
		}
		public ManufacturerPartBriefView()
		{
			InitializeComponent();

        }
    }





}
