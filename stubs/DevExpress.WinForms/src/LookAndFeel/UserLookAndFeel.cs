// Stand-in for DevExpress.LookAndFeel of the DevExpress WinForms suite (see the README's stand-ins):
// the look and feel a control takes, its own or the application's default one.
using System;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    /// <summary>A control with a look and feel of its own.</summary>
    public interface ISupportLookAndFeel
    {
        bool IgnoreChildren { get; }
        UserLookAndFeel LookAndFeel { get; }
    }

    /// <summary>
    /// A style and skin name. A look and feel that uses the default one (<see cref="UseDefaultLookAndFeel"/>,
    /// the start) reads its active style and skin from <see cref="Default"/>.
    /// </summary>
    public class UserLookAndFeel
    {
        public const string DefaultSkinName = "DevExpress Style";
        private static readonly UserLookAndFeel defaultLookAndFeel = new UserLookAndFeel(null) { UseDefaultLookAndFeel = false, Style = LookAndFeelStyle.Skin };
        private string skinName = DefaultSkinName;
        private LookAndFeelStyle style = LookAndFeelStyle.Skin;
        private bool useDefault = true;

        public UserLookAndFeel(object owner) { Owner = owner; }

        public static UserLookAndFeel Default => defaultLookAndFeel;

        public event EventHandler StyleChanged;

        public object Owner { get; }

        public string SkinName { get => skinName; set { skinName = value ?? ""; OnStyleChanged(); } }

        public LookAndFeelStyle Style { get => style; set { style = value; OnStyleChanged(); } }

        public bool UseDefaultLookAndFeel { get => useDefault; set { useDefault = value; OnStyleChanged(); } }

        public bool UseWindowsXPTheme { get; set; }

        public string ActiveSkinName => UseDefaultLookAndFeel && this != Default ? Default.ActiveSkinName : SkinName;

        public void SetSkinStyle(string skinName)
        {
            this.skinName = skinName;
            Style = LookAndFeelStyle.Skin;
        }

        private void OnStyleChanged() => StyleChanged?.Invoke(this, EventArgs.Empty);
    }
}
