/*
 * Caches two sidebar sizes read from the current UI theme and scaled by the harness helper's DPI
 * factor. Whichever getter runs first performs the one-time initialization, and the helper passed
 * to later calls is ignored.
 */
using System.Diagnostics.CodeAnalysis;

namespace Melnotro.Har.Base
{
    public static class UiElementResources
    {
        private static bool isInitialized = false;

        private static int barExtra;
        private static int dropShift;

        private static void Initialize(RT_SchDataModel.IHarnessCoreHelper harnessHelper)
        {
            if (isInitialized)
                return;
            // The flag is set before the theme is read, so a missing theme or size leaves the
            // value at 0 for good instead of being retried.
            isInitialized = true;

            barExtra = 0;
            dropShift = 0;
            var theme = DXP.DxpThemeManager.ThemeManager.CurrentUITheme();
            if (theme == null)
                return;
            var scalingFactor = harnessHelper.GetDpiScalingFactor();

            if (theme.GetElementSize("SideBar.BarExtra", "", out var dimension))
            {
                // Example: a theme size of 4 with a scaling factor of 2 gives 8.
                barExtra = scalingFactor * dimension;
            }
            if (theme.GetElementSize("SideBar.DropShift", "", out var shift))
            {
                dropShift = scalingFactor * shift;
            }
        }

        public static int GetBarExtra(RT_SchDataModel.IHarnessCoreHelper harnessHelper)
        {
            Initialize(harnessHelper);
            return barExtra;
        }

        public static int GetDropShift(RT_SchDataModel.IHarnessCoreHelper harnessHelper)
        {
            Initialize(harnessHelper);
            return dropShift;
        }
    }
}
