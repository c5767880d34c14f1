/*
 * Observable, nullable left, top, width and height of the library dialog window. MlDialogViewModel
 * declares this as its settings type and creates an empty instance as the default.
 */
using Melnotro.Infrastructure.Data;

namespace Melnotro.MaterialLibrary.Module.Settings
{
    public class MlDialogSettings : ObservableObject
    {
        /// <summary>
        /// Null until a value is set, so an unset value stays distinct from zero.
        /// </summary>
        private System.Double? windowLeft;
        public System.Double? WindowLeft
        {
            get => windowLeft;
            set => SetAndNotify(ref windowLeft, value, nameof(WindowLeft));
        }

        private System.Double? windowTop;
        public System.Double? WindowTop
        {
            get => windowTop;
            set => SetAndNotify(ref windowTop, value, nameof(WindowTop));
        }

        private System.Double? windowWidth;
        public System.Double? WindowWidth
        {
            get => windowWidth;
            set => SetAndNotify(ref windowWidth, value, nameof(WindowWidth));
        }

        private System.Double? windowHeight;
        public System.Double? WindowHeight
        {
            get => windowHeight;
            set => SetAndNotify(ref windowHeight, value, nameof(WindowHeight));
        }
    }
}
