using Melnotro.Controls.Wpf;

namespace Melnotro.Comments.UI.Models
{
    /// <summary>
    /// The line limit of a shown text (bound to LineLimitBehavior): whether it applies, and whether
    /// the text is longer than the limit; each text gets its own.
    /// </summary>
    public class LineLimit : NotifyPropertyChangedBase
    {
        private bool isEnabled;
        private bool isExceeded;

        public LineLimit(bool isEnabled)
        {
            this.isEnabled = isEnabled;
        }

        public static LineLimit DefaultEnabled => new LineLimit(true);

        public static LineLimit DefaultDisabled => new LineLimit(false);

        public bool IsEnabled
        {
            get => isEnabled;
            set => Set(ref isEnabled, value);
        }

        public bool IsExceeded
        {
            get => isExceeded;
            set => Set(ref isExceeded, value);
        }
    }
}
