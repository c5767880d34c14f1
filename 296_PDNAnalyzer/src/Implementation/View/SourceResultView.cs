/*
 * Shows a source element's result as a panel whose outline comes from a pass or fail image, with
 * three result strings painted near its bottom edge. The owning view sets the three result text
 * properties, and the Paint handler wired in InitializeComponent reads them on each repaint.
 * UpdateImage lets the base class run first and then replaces the control region according to
 * IsPassCriteria. The IResultView members pass straight through to the matching Control
 * properties.
 */
using PDNAnalyzer.Common;
using PDNAnalyzer.Interfaces.View;
using PDNAnalyzer.Properties;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

namespace PDNAnalyzer.Implementation.View
{
    public class SourceResultView
        : ResultViewControl
        , ISourceResultView
    {
        private System.ComponentModel.IContainer components = null;

        public SourceResultView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The base update runs before the region is set, so the shape chosen here is the one left
        /// in place. A passing result gets the success outline and anything else gets the error
        /// outline.
        /// </summary>
        public override void UpdateImage()
        {
            base.UpdateImage();

            if (IsPassCriteria)
            {
                ControlUtils.CreateControlRegion(this, global::PDNAnalyzer.Properties.Resources.Buttery_Success_with_results);
            }
            else
            {
                ControlUtils.CreateControlRegion(this, global::PDNAnalyzer.Properties.Resources.Error_simulation_with_description_opt1);
            }
        }

        #region ISourceResultView Implementation

        public string ResultCurrentText { get; set; }
        public string ResultPwrPinCurrentText { get; set; }
        public string ResultGndPinCurrentText { get; set; }

        public bool IsPassCurrentCriteria { get; set; }
        public bool IsPassPwrPinCurrentCriteria { get; set; }
        public bool IsPassGndPinCurrentCriteria { get; set; }

        #region ResultCurrent

        /// <summary>
        /// Draws three lines in black bold text. Each line is centered horizontally by subtracting
        /// half its measured width from the middle, and placed upward from the bottom at a multiple
        /// of its own measured height. For example, with Height 200, Width 150 and a 60 by 13
        /// string, x is 75 - 30 = 45 and the rows sit at y 148, 161 and 174.
        /// </summary>
        private void SourceResultView_Paint(object sender
            , PaintEventArgs e)
        {
            System.Drawing.Size stringSize = System.Windows.Forms.TextRenderer.MeasureText(ResultCurrentText
                , GraphicConstants.DefaultBoldFont);

            System.Windows.Forms.TextRenderer.DrawText(e.Graphics
                    , ResultCurrentText
                    , GraphicConstants.DefaultBoldFont
                    , new System.Drawing.Point(Width / 2 - stringSize.Width / 2
                        , Height - stringSize.Height * 4)
                    , System.Drawing.Color.Black);


            stringSize = System.Windows.Forms.TextRenderer.MeasureText(ResultPwrPinCurrentText
                , GraphicConstants.DefaultBoldFont);

            System.Windows.Forms.TextRenderer.DrawText(e.Graphics
                    , ResultPwrPinCurrentText
                    , GraphicConstants.DefaultBoldFont
                    , new System.Drawing.Point(Width / 2 - stringSize.Width / 2
                        , Height - stringSize.Height * 3)
                    , System.Drawing.Color.Black);

            stringSize = System.Windows.Forms.TextRenderer.MeasureText(ResultGndPinCurrentText
                , GraphicConstants.DefaultBoldFont);

            System.Windows.Forms.TextRenderer.DrawText(e.Graphics
                    , ResultGndPinCurrentText
                    , GraphicConstants.DefaultBoldFont
                    , new System.Drawing.Point(Width / 2 - stringSize.Width / 2
                        , Height - stringSize.Height * 2)
                    , System.Drawing.Color.Black);
        }

        #endregion ResultCurrent

        #endregion ISourceResultView Implementation

        #region IResultView Implementation

        /// <summary>
        /// These explicit interface members let callers that hold only an IResultView reach the
        /// control's own location, size and visibility without keeping a separate copy of that
        /// state.
        /// </summary>
        System.Drawing.Point IResultView.Location
        {
            get { return Location; }
            set { Location = value; }
        }

        int IResultView.Width
        {
            get { return Width; }
            set { Width = value; }
        }

        int IResultView.Height
        {
            get { return Height; }
            set { Height = value; }
        }

        bool IResultView.Visible
        {
            get { return Visible; }
            set { Visible = value; }
        }

        #endregion IResultView Implementation

        #region Contructor/Destructor

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Contructor/Destructor

        #region Component Designer generated code

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // SourceResultView
            // 
            
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            Name = "SourceResultView";
            Paint += new PaintEventHandler(SourceResultView_Paint);
            ResumeLayout(false);
        }
        #endregion Component Designer generated code
    }
}
