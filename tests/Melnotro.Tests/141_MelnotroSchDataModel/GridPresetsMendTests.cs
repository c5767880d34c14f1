using Melnotro.Sch.DataModel.Preferences;
using Rt_Schematic;
using Xunit;

namespace Melnotro.Tests.SchDataModel
{
    /// <summary>
    /// Moving a grid preset keeps the current selection on the same preset.
    /// </summary>
    public class GridPresetsMendTests
    {
        // The imperial defaults hold three presets.
        [Theory]
        [InlineData(0, 2, 1)]
        [InlineData(2, 0, 0)]
        public void Moving_a_preset_past_the_current_one_keeps_the_current_preset(int from, int to, int current)
        {
            var presets = new GridPresets();
            presets.SetCurrentGridPresetIndex(TUnitSystem.eImperial, current);
            var currentPreset = presets.GetCurrentGridPreset(TUnitSystem.eImperial);
            Assert.NotNull(currentPreset);

            presets.MoveGridPresetPos(TUnitSystem.eImperial, from, to);

            Assert.Same(currentPreset, presets.GetCurrentGridPreset(TUnitSystem.eImperial));
        }
    }
}
