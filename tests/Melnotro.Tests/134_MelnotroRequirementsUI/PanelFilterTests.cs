/*
 * Checks how the panel filter's show flags and its enabled switch interact: switching the filter
 * off holds, changing a show flag turns it back on, and each change raises PanelFilterChanged, two
 * in all.
 */
using Melnotro.Requirements.UI.ViewModels;
using Xunit;

namespace Melnotro.Tests.RequirementsUI
{
    public class PanelFilterTests
    {
        [Fact]
        public void ChangingAShowFlagSwitchesTheFilterBackOnButSwitchingItOffHolds()
        {
            var filter = new PanelFilterViewModel();
            int changes = 0;
            filter.PanelFilterChanged += (s, e) => changes++;

            filter.IsFilterEnabled = false;
            Assert.False(filter.IsFilterEnabled);

            filter.ShowVerified = false;
            Assert.True(filter.IsFilterEnabled);
            Assert.Equal(2, changes);
        }
    }
}
