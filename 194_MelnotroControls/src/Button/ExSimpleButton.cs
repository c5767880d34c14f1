/*
 * Button that greys its text while disabled and restores the last normal text color when it is
 * enabled again, by remembering every ForeColor that differs from DisabledColor.
 */
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors;

namespace Melnotro.Controls.Button
{
    public partial class ExSimpleButton : SimpleButton
    {
        private Color foreColorBackup;
        public Color DisabledColor { get; set; }

        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                base.ForeColor = value;
                // A color equal to DisabledColor is not remembered, so switching to DisabledColor
                // on disable keeps the saved color; a caller that sets exactly DisabledColor will
                // not get it back after re-enabling.
                if(value != DisabledColor)
                    foreColorBackup = value;
            }
        }

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            base.OnEnabledChanged(e);

            if (Enabled)
                ForeColor = foreColorBackup;
            else
                ForeColor = DisabledColor;
        }

        public ExSimpleButton()
        {
            InitializeComponent();
            DisabledColor = ColorTranslator.FromHtml("#A0A0A0");
        }
        public ExSimpleButton(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }
    }
}
