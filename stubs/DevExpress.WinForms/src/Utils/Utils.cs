// Stand-in for DevExpress.Utils of the DevExpress WinForms suite (see the README's stand-ins): the
// appearances, the three-state boolean and the key shortcut the tree's WinForms controls use.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    /// <summary>Which of an appearance's values are applied over the defaults.</summary>
    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseFont { get; set; }

        public void Reset()
        {
            UseBackColor = UseForeColor = UseBorderColor = UseFont = false;
        }
    }

    /// <summary>
    /// Colours and font of one element. Setting a value marks it used; <see cref="Reset"/> returns to
    /// the defaults (empty colours, no font) and raises <see cref="Changed"/>, as every change does.
    /// </summary>
    public class AppearanceObject
    {
        private Color backColor, backColor2, foreColor, borderColor;
        private Font font;

        public AppearanceObject() { Options = new AppearanceOptions(); }

        public event System.EventHandler Changed;

        public AppearanceOptions Options { get; private set; }

        public Color BackColor { get => backColor; set { backColor = value; Options.UseBackColor = true; OnChanged(); } }
        public Color BackColor2 { get => backColor2; set { backColor2 = value; OnChanged(); } }
        public Color ForeColor { get => foreColor; set { foreColor = value; Options.UseForeColor = true; OnChanged(); } }
        public Color BorderColor { get => borderColor; set { borderColor = value; Options.UseBorderColor = true; OnChanged(); } }
        public Font Font { get => font; set { font = value; Options.UseFont = true; OnChanged(); } }

        public void Reset()
        {
            backColor = backColor2 = foreColor = borderColor = Color.Empty;
            font = null;
            Options.Reset();
            OnChanged();
        }

        protected void OnChanged() => Changed?.Invoke(this, System.EventArgs.Empty);
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    /// <summary>A key combination that presses an editor button.</summary>
    public class KeyShortcut
    {
        public KeyShortcut() : this(Keys.None) { }
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }
}
