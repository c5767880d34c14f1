// Stand-in for DevExpress.Skins of the DevExpress WinForms suite (see the README's stand-ins): skins by
// name, each with its named colours and its painted elements' colours, shared by every control.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using DevExpress.LookAndFeel;

namespace DevExpress.Skins
{
    /// <summary>A skin's named colours; an unknown name reads as <see cref="Color.Empty"/>.</summary>
    public class SkinColors
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Color this[string name]
        {
            get => GetColor(name);
            set => colors[name] = value;
        }

        public Color GetColor(string name) => colors.TryGetValue(name, out var c) ? c : Color.Empty;

        internal void CopyTo(SkinColors target)
        {
            foreach (var pair in colors) target.colors[pair.Key] = pair.Value;
        }
    }

    public class SkinColor
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
    }

    /// <summary>One painted element of a skin (a grid header, a row, a text box ...).</summary>
    public class SkinElement
    {
        public SkinElement(string name) { ElementName = name; Color = new SkinColor(); }
        public string ElementName { get; }
        public SkinColor Color { get; }
    }

    /// <summary>A skin: its colours and elements. An element it lacks reads as null.</summary>
    public class Skin
    {
        private readonly Dictionary<string, SkinElement> elements = new Dictionary<string, SkinElement>();

        public Skin(string name) { Name = name; Colors = new SkinColors(); }

        public string Name { get; }

        public SkinColors Colors { get; }

        public SkinElement this[string elementName] => elements.TryGetValue(elementName, out var e) ? e : null;

        /// <summary>The element of that name, added when the skin lacks it.</summary>
        public SkinElement GetElement(string elementName)
        {
            if (!elements.TryGetValue(elementName, out var e))
                elements[elementName] = e = new SkinElement(elementName);
            return e;
        }

        /// <summary>A skin of another name that starts with this one's colours and elements.</summary>
        public Skin Clone(string name)
        {
            var skin = new Skin(name);
            Colors.CopyTo(skin.Colors);
            foreach (var e in elements.Values)
            {
                var copy = skin.GetElement(e.ElementName);
                copy.Color.BackColor = e.Color.BackColor;
                copy.Color.ForeColor = e.Color.ForeColor;
            }
            return skin;
        }
    }

    /// <summary>
    /// Stands in for the skin data a skin assembly carries: each public class of a registered
    /// assembly that derives from this makes skins, starting from the default skin's colours.
    /// </summary>
    public abstract class SkinCreator
    {
        public abstract IEnumerable<Skin> CreateSkins(Skin defaultSkin);
    }

    /// <summary>
    /// The skins by name. The default skin (<see cref="UserLookAndFeel.DefaultSkinName"/>) takes the
    /// system colours; a name no skin has reads as the default skin.
    /// </summary>
    public class SkinManager
    {
        private readonly Dictionary<string, Skin> skins = new Dictionary<string, Skin>(StringComparer.Ordinal);
        private readonly HashSet<Assembly> assemblies = new HashSet<Assembly>();

        public SkinManager()
        {
            var skin = new Skin(UserLookAndFeel.DefaultSkinName);
            skin.Colors[CommonColors.WindowText] = SystemColors.WindowText;
            skin.Colors[CommonColors.Control] = SystemColors.Control;
            skin.Colors[CommonColors.Highlight] = SystemColors.Highlight;
            skin.Colors[CommonColors.HighlightText] = SystemColors.HighlightText;
            skin.Colors[CommonColors.DisabledText] = SystemColors.GrayText;
            skin.Colors[CommonColors.DisabledControl] = SystemColors.Control;
            skin.Colors[CommonColors.HideSelection] = SystemColors.InactiveCaption;
            skin.Colors[CommonColors.ReadOnly] = SystemColors.Control;
            skin.GetElement(GridSkins.SkinHeader).Color.BackColor = SystemColors.Control;
            skin.GetElement(GridSkins.SkinGridRow).Color.BackColor = SystemColors.Window;
            skin.GetElement(GridSkins.SkinGridLine).Color.ForeColor = SystemColors.ControlDark;
            skin.GetElement(EditorsSkins.SkinTextBox).Color.BackColor = SystemColors.Window;
            skins[skin.Name] = skin;
        }

        public static SkinManager Default { get; } = new SkinManager();

        public static bool AllowFormSkins { get; private set; } = true;

        public static void DisableFormSkins() => AllowFormSkins = false;

        public static void EnableFormSkins() => AllowFormSkins = true;

        /// <summary>Registers the skins of an assembly's skin creators, once per assembly.</summary>
        public void RegisterAssembly(Assembly assembly)
        {
            if (!assemblies.Add(assembly))
                return;
            foreach (var type in assembly.GetExportedTypes().Where(t => typeof(SkinCreator).IsAssignableFrom(t) && !t.IsAbstract))
                foreach (var skin in ((SkinCreator)Activator.CreateInstance(type)).CreateSkins(GetSkin(UserLookAndFeel.DefaultSkinName)))
                    skins[skin.Name] = skin;
        }

        public Skin GetSkin(string skinName) =>
            skinName != null && skins.TryGetValue(skinName, out var skin) ? skin : skins[UserLookAndFeel.DefaultSkinName];
    }

    public static class CommonColors
    {
        public const string WindowText = "WindowText";
        public const string Control = "Control";
        public const string Highlight = "Highlight";
        public const string HighlightText = "HighlightText";
        public const string DisabledText = "DisabledText";
        public const string DisabledControl = "DisabledControl";
        public const string HideSelection = "HideSelection";
        public const string ReadOnly = "ReadOnly";
    }

    /// <summary>The common part of the active skin of a look and feel.</summary>
    public static class CommonSkins
    {
        public static Skin GetSkin(UserLookAndFeel lookAndFeel) => SkinManager.Default.GetSkin(lookAndFeel.ActiveSkinName);
    }

    public static class EditorsSkins
    {
        public const string SkinTextBox = "TextBox";
        public static Skin GetSkin(UserLookAndFeel lookAndFeel) => CommonSkins.GetSkin(lookAndFeel);
    }

    public static class GridSkins
    {
        public const string SkinHeader = "Header";
        public const string SkinGridRow = "GridRow";
        public const string SkinGridLine = "GridLine";
        public static Skin GetSkin(UserLookAndFeel lookAndFeel) => CommonSkins.GetSkin(lookAndFeel);
    }

    public static class TabSkins
    {
        public const string SkinTabPane = "TabPane";
        public static Skin GetSkin(UserLookAndFeel lookAndFeel) => CommonSkins.GetSkin(lookAndFeel);
    }
}
