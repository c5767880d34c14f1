namespace Melnotro.Edp.PartSearch.Views.PartSearch.Alternatives
{
    /// <summary>
    /// Interaction logic for Confidence.xaml
    /// </summary>
    public partial class Confidence
    {
        /// <summary>
        /// The confidence view's visual tree is built only by the generated InitializeComponent
        /// call.
        /// </summary>
        public Confidence()
        {
            this.InitializeComponent();
        }
    }
}
