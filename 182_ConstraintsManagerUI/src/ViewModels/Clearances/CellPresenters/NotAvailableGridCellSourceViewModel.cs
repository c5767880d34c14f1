/*
 * Shows a cell with no value, signalling availability through its background: GetValue always
 * returns null, and BackgroundColor switches between two theme brush colours according to
 * IsUnavailable.
 */
using Melnotro.Controls.Wpf.Helpers;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using System.Windows.Media;

namespace ConstraintsManager.UI.ViewModels.Clearances.CellPresenters
{
    /// <summary>
    /// This view model class is for grid cell corresponding to a clearance rule not available in context of the category.
    /// </summary>
    /// <seealso cref="ConstraintsManager.UI.ViewModels.Common.GridSource.GridCellSourceViewModel" />
    internal class NotAvailableGridCellSourceViewModel : GridCellSourceViewModel
    {
        /// <summary>
        /// The null-conditional read leaves these fields null if a brush lookup returns null.
        /// </summary>
        private static readonly Color? unavailableBackgroundColor = ResourceHelper.GetSolidBrushByKey("FieldBackgroundBrush")?.Color;
        private static readonly Color? defaultBackgroundColor = ResourceHelper.GetSolidBrushByKey("ListBackgroundBrush")?.Color;

        /// <summary>
        /// Starts true; setting it to false gives the ordinary list background instead of the field
        /// background.
        /// </summary>
        public bool IsUnavailable { get; set; } = true;

        public NotAvailableGridCellSourceViewModel(object sourceObject)
            : base(sourceObject)
        {
        }

        public override object GetValue()
        {
            return null;
        }

        public override Color? BackgroundColor
        {
            get
            {
                if(IsUnavailable)
                {
                    return unavailableBackgroundColor;
                }

                return defaultBackgroundColor;
            }
        }
    }
}
