// The drawing designer's own DXF import settings dialog, which no file of the tree held: written from
// its callers in this part (the line width and font an import gives its items and the size of a
// drawing unit, proposed from the units the file names).
using System;
using System.Globalization;
using System.Windows.Forms;
using Teigha.DatabaseServices;

namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public class AskDxfImportSettingsUI : Form
    {
        private readonly DialogMeasurementUnitConversionsProvider units;
        private readonly TextBox lineWidth = new TextBox();
        private readonly TextBox fontFamily = new TextBox { Text = "Txt" };
        private readonly TextBox unitSize = new TextBox();

        public AskDxfImportSettingsUI(DxfDatabaseSettings databaseSettings, IComponentCompositionService composition,
            DialogMeasurementUnitConversionsProvider units)
        {
            this.units = units;
            Text = "DXF Import";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            lineWidth.Text = 0.1.ToString(CultureInfo.CurrentCulture);
            unitSize.Text = UnitInMms(databaseSettings.Units).ToString(CultureInfo.CurrentCulture);

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
            layout.Controls.Add(new Label { Text = "Line width (mm)", AutoSize = true });
            layout.Controls.Add(lineWidth);
            layout.Controls.Add(new Label { Text = "Font", AutoSize = true });
            layout.Controls.Add(fontFamily);
            layout.Controls.Add(new Label { Text = "Drawing unit (mm)", AutoSize = true });
            layout.Controls.Add(unitSize);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            layout.Controls.Add(ok);
            layout.Controls.Add(cancel);
            Controls.Add(layout);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// The settings entered; set when the dialog closes with OK and its numbers read.
        /// </summary>
        public DxfImportSettings DxfImportSettings { get; private set; }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (DialogResult != DialogResult.OK)
                return;
            if (!double.TryParse(lineWidth.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out double width) || width < 0
                || !double.TryParse(unitSize.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out double unit) || unit <= 0)
            {
                e.Cancel = true;
                return;
            }
            DxfImportSettings = new DxfImportSettings
            {
                DefaultLineWidth = units.MmsToPoints(width),
                PointsPerUnit = units.MmsToPoints(unit),
                FontFamily = fontFamily.Text
            };
        }

        /// <summary>
        /// A drawing unit in millimetres; a file without units is read in millimetres.
        /// </summary>
        private static double UnitInMms(UnitsValue unitsValue)
        {
            switch (unitsValue)
            {
                case UnitsValue.Inches: return 25.4;
                case UnitsValue.Feet: return 304.8;
                case UnitsValue.Miles: return 1609344.0;
                case UnitsValue.Centimeters: return 10.0;
                case UnitsValue.Meters: return 1000.0;
                case UnitsValue.Kilometers: return 1000000.0;
                case UnitsValue.MicroInches: return 0.0000254;
                case UnitsValue.Mils: return 0.0254;
                default: return 1.0;
            }
        }
    }
}
