/*
 * Stores the dialog window's position and size as nullable values, each set through SetAndNotify;
 * they stay null until assigned.
 */
using Melnotro.LayerStackManager.UI.Settings;

namespace Melnotro.LayerStackManager.Module.Settings
{
    public class LsmPcbDialogSettings : DocumentViewSettingsBase
    {
        private double? windowLeft;
        private double? windowTop;
        private double? windowWidth;
        private double? windowHeight;

        public double? WindowLeft { get => this.windowLeft; set => this.SetAndNotify(ref this.windowLeft, value); }
        public double? WindowTop { get => this.windowTop; set => this.SetAndNotify(ref this.windowTop, value); }
        public double? WindowWidth { get => this.windowWidth; set => this.SetAndNotify(ref this.windowWidth, value); }
        public double? WindowHeight { get => this.windowHeight; set => this.SetAndNotify(ref this.windowHeight, value); }
    }
}
