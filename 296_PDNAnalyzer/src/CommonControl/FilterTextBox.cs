/*
 * TextBox that shows a gray placeholder when it has no real text. Entering the box clears the
 * placeholder so the user can type, and leaving it empty puts the placeholder back. Each text
 * change recolors the box through UpdateStatus.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PDNAnalyzer.CommonControl
{
    public class FilterTextBox : TextBox
    {
        private const string DefaultText = "<Filter By Name>";

        private IContainer components;

        #region initialize
        public FilterTextBox()
        {
            InitializeComponent();
        }

        public FilterTextBox(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        private void FilterTextBox_Enter(object sender, EventArgs e)
        {
            // Cleanup for user input
            if (!IsValid())
            {
                Text = string.Empty;
                ForeColor = System.Drawing.SystemColors.WindowText;
            };
        }

        private void FilterTextBox_Leave(object sender, EventArgs e)
        {
            if(!IsValid())
            {
                ForeColor = System.Drawing.SystemColors.GrayText;
                Text = DefaultText;
            }
        }
        #endregion

        public bool IsValid()
        {
            // The placeholder and whitespace-only text both count as invalid, so callers can tell
            // a real filter from an empty one.
            return Text != DefaultText && !string.IsNullOrWhiteSpace(Text);
        }

        private void UpdateStatus()
        {
            if (IsValid())
            {
                ForeColor = System.Drawing.SystemColors.WindowText;
            }
            else
            {
                // The reset is skipped while the box has focus, so clearing the text while typing
                // does not put the placeholder back. Leave restores it later.
                if (!Focused)
                {
                    ForeColor = System.Drawing.SystemColors.GrayText;
                    Text = DefaultText;
                }
            }
        }

        private void FilterTextBox_TextChanged(object sender, EventArgs e)
        {
            UpdateStatus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.ForeColor = System.Drawing.SystemColors.GrayText;
            this.Text = DefaultText;

            // Register self-event
            TextChanged += FilterTextBox_TextChanged;
            Enter += FilterTextBox_Enter;
            Leave += FilterTextBox_Leave;

            this.ResumeLayout(false);
        }
    }
}
