using System.Windows.Controls;
using System.Windows.Input;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Views
{
    public partial class MaskSettingsView : UserControl
    {
        public MaskSettingsView()
        {
            InitializeComponent();
        }

        private void OnSliderPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Rather a workaround for the problem:
            // for some reason slider moves significantly, even when the mouse-wheel isn't changed
            // or the direction is changed (the window is shaking a lot and also it's an unexpected behavior)

            if (sender is Slider slider)
            {
                // One wheel notch reports a delta of 120, so each notch moves the slider by
                // exactly one SmallChange; e.g. delta -240 with SmallChange 5 lowers the value by
                // 10.
                slider.Value += (slider.SmallChange * e.Delta) / 120.0;
                // Handled stops the slider's default wheel handling from moving it again.
                e.Handled = true;
            }
        }
    }
}
