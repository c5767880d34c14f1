namespace Melnotro.Controls.Wpf.Dialogs
{
    /// <summary>A dialog model with fixed caption, settings key and default size.</summary>
    public class SimpleDialogModel : DialogModelBase
    {
        public SimpleDialogModel(string name, string settingsKey, double? defaultHeight = null, double? defaultWidth = null)
            : base(name)
        {
            SettingsKey = settingsKey;
            DefaultHeight = defaultHeight;
            DefaultWidth = defaultWidth;
        }

        public override string SettingsKey { get; }

        public override double? DefaultHeight { get; }

        public override double? DefaultWidth { get; }
    }
}
