using System.Windows.Input;
using Melnotro.Controls.Wpf;

namespace Melnotro.Edp.PartSearch.Views.Common.A365Exposure
{
    /// <summary>
    /// The panel that the part search shows while the user is not signed in to the portal (made only then).
    /// </summary>
    public class A365ExposureViewModel : NotifyPropertyChangedBase
    {
        /// <summary>The panel's "learn more" link (the part search keeps the first one it is given).</summary>
        public ICommand LearnMoreCommand { get; set; }
    }
}
