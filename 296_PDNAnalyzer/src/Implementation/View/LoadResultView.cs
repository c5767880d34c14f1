/*
 * Draws a load's simulation result. UpdateImage shapes the control to a success or an error image
 * depending on IsPassCriteria, and the Paint handler writes ResultVoltageText in bold near the
 * bottom. The explicit IResultView members forward to the inherited Control properties.
 */
using System.Drawing;
using System.Windows.Forms;
using PDNAnalyzer.Common;
using PDNAnalyzer.Interfaces.View;
using PDNAnalyzer.Properties;

namespace PDNAnalyzer.Implementation.View
{
    public partial class LoadResultView : ResultViewControl, ILoadResultView
    {
        public LoadResultView()
        {
            InitializeComponent();
        }

        public override void UpdateImage()
        {
            //call base method
            base.UpdateImage();

            if (this.IsPassCriteria)
            {
                ControlUtils.CreateControlRegion(this, Properties.Resources.Load_success_with_results);

            }
            else
            {
                ControlUtils.CreateControlRegion(this, Properties.Resources.Error_simulation_with_description_opt1);
            }
        }

        /// <summary>
        /// Changing this text does not trigger a repaint; the new text appears on the next Paint.
        /// </summary>
        public string ResultVoltageText { get; set; }

        private void LoadResultView_Paint(object sender, PaintEventArgs e)
        {
            Size textSize = TextRenderer.MeasureText(ResultVoltageText, GraphicConstants.DefaultBoldFont);
            // Centers the text horizontally and puts its top four text heights above the bottom
            // edge: with Width 100, Height 120 and a 40 by 15 text, it draws at (30, 60).
            TextRenderer.DrawText(e.Graphics, ResultVoltageText, GraphicConstants.DefaultBoldFont, new Point(Width / 2 - textSize.Width / 2, Height - 4 * textSize.Height), Color.Black);
        }

        Point IResultView.Location
        {
            get => this.Location;
            set => this.Location = value;
        }

        int IResultView.Width
        {
            get => this.Width;
            set => this.Width = value;
        }

        int IResultView.Height
        {
            get => this.Height;
            set => this.Height = value;
        }

        bool IResultView.Visible
        {
            get => this.Visible;
            set => this.Visible = value;
        }
    }
}
