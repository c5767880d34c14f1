// Stand-in for DevExpress.XtraEditors' forms and plain controls of the DevExpress WinForms suite (see
// the README's stand-ins): each is the System.Windows.Forms control it stands for with a look and feel.
using System;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>A form with a look and feel.</summary>
    public partial class XtraForm : Form, ISupportLookAndFeel
    {
        public UserLookAndFeel LookAndFeel { get; }
        public bool IgnoreChildren => false;
        public XtraForm() { LookAndFeel = new UserLookAndFeel(this); }
    }

    /// <summary>A scrollable control with a look and feel.</summary>
    public class XtraScrollableControl : ScrollableControl, ISupportLookAndFeel
    {
        public UserLookAndFeel LookAndFeel { get; }
        public bool IgnoreChildren => false;
        public XtraScrollableControl() { LookAndFeel = new UserLookAndFeel(this); AutoScroll = true; }
        protected override void OnMouseWheel(MouseEventArgs e) => OnMouseWheelCore(e);
        protected virtual void OnMouseWheelCore(MouseEventArgs e) => base.OnMouseWheel(e);
    }

    /// <summary>A user control with a look and feel.</summary>
    public class XtraUserControl : UserControl, ISupportLookAndFeel
    {
        public UserLookAndFeel LookAndFeel { get; }
        public bool IgnoreChildren => false;
        public XtraUserControl() { LookAndFeel = new UserLookAndFeel(this); }
    }

    /// <summary>A panel with a look and feel.</summary>
    public class PanelControl : Panel, ISupportLookAndFeel
    {
        public UserLookAndFeel LookAndFeel { get; }
        public bool IgnoreChildren => false;
        public PanelControl() { LookAndFeel = new UserLookAndFeel(this); }
    }

    /// <summary>A label whose appearance sets its colours and font.</summary>
    public partial class LabelControl : Label, ISupportLookAndFeel
    {
        public LabelControl()
        {
            LookAndFeel = new UserLookAndFeel(this);
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) =>
            {
                if (Appearance.Options.UseForeColor) ForeColor = Appearance.ForeColor;
                if (Appearance.Options.UseBackColor) BackColor = Appearance.BackColor;
                if (Appearance.Options.UseFont && Appearance.Font != null) Font = Appearance.Font;
            };
        }

        public UserLookAndFeel LookAndFeel { get; }
        public bool IgnoreChildren => true;
        public AppearanceObject Appearance { get; }
    }

    /// <summary>A button; <see cref="ShowFocusRectangle"/> False hides its focus cue.</summary>
    public class SimpleButton : Button, ISupportLookAndFeel
    {
        public SimpleButton() { LookAndFeel = new UserLookAndFeel(this); }
        public UserLookAndFeel LookAndFeel { get; }
        public bool IgnoreChildren => true;
        public DefaultBoolean ShowFocusRectangle { get; set; } = DefaultBoolean.Default;
        protected override bool ShowFocusCues => ShowFocusRectangle != DefaultBoolean.False && base.ShowFocusCues;
    }
}
