/*
 * Code-behind for the PartAlternatives XAML view. Its constructor only builds the tree defined in
 * the markup through InitializeComponent.
 */
namespace Melnotro.Edp.PartSearch.Views.PartSearch.Alternatives
{
    /// <summary>
    /// Interaction logic for PartAlternatives.xaml
    /// </summary>
    public partial class PartAlternatives
    {
        #region Constructors

        public PartAlternatives()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}
