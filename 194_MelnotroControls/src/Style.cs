/*
 * Holds one shared palette, fonts and GDI+ pens and brushes for the Melnotro controls, and applies
 * them to WinForms and DevExpress control trees. The static constructor sets system-color
 * defaults. An Init overload then switches to Windows theming, takes colors from a registered
 * DevExpress skin, or reads them from a resource text of name=#color lines. The two skin-based
 * overloads rebuild the pens and brushes through CreatePrimitives. ApplySkin walks a control tree,
 * sets colors by control type and hooks ControlAdded so that children added later are styled too,
 * while ApplyDefaultStyle walks a tree back to flat painting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Melnotro.Controls.ComboBox;
using Melnotro.Controls.Custom;
using Melnotro.Controls.Interfaces;
using Melnotro.Controls.Tree;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using Label = System.Windows.Forms.Label;
using Padding = System.Windows.Forms.Padding;
using Panel = System.Windows.Forms.Panel;

namespace Melnotro.Controls
{
    /// <summary>
    /// All state is static, so every form in the process shares one palette. Controls already
    /// passed through ApplySkin keep the color values copied into them until ApplySkin runs on them
    /// again.
    /// </summary>
    public static class Style
    {
        /// <summary>
        /// Runs once, before any member is first used, and gives each color a system or fixed value
        /// so the properties can be read even if no Init overload is ever called.
        /// ProgressBackgroundColor, ProgressForegroundColor, SystemEditBoxBack and
        /// SystemPanelActiveCaption are not set here and stay Color.Empty, and SkinName stays null.
        /// </summary>
        static Style()
        {
            DefaultTextColor = SystemColors.WindowText;
            DefaultBorderColor = SystemColors.ControlDark;
            HighlightTextColor = Color.FromArgb(80, 80, 80);
            HighlightBackgroundColor = Color.FromArgb(97, 130, 163);
            VaultExplorerButtonColor = Color.FromArgb(245, 245, 245);
            DefaultControlColor = SystemColors.Control;
            ActiveBorderControlColor = SystemColors.Control;
            DisabledTextColor = Color.Silver;
            DisabledUndefinedTextColor = Color.Silver;
            DisabledControlColor = Color.DimGray;
            DarkBorderColor = SystemColors.ControlDark;
            FocusedColor = Color.Transparent;
            FormActiveColor = SystemColors.Control;
            FormInactiveColor = SystemColors.Control;
            ScrollBackgroundColor = SystemColors.Control;
            PanelBackgroundColor = SystemColors.Control;
            PanelGroup = SystemColors.Control;
            PlainArea = SystemColors.Control;
            GridHeaderColor = SystemColors.Control;
            WizardHeaderColor = SystemColors.Control;
            ErrorTextColor = Color.Red;
            ErrorWarningColor = Color.Yellow;
            ErrorFillColor = Color.FromArgb(162, 98, 98);

            // If building the Verdana fonts throws, the catch makes the same 12 and 10 point sizes
            // from the default system font family instead.
            try
            {
                MessageFont = new Font("Verdana", 12F, FontStyle.Regular);
                VaultExplorerButtonFont = new Font("Verdana", 10F, FontStyle.Regular);
            }
            catch
            {
                MessageFont = new Font(SystemFonts.DefaultFont.FontFamily, 12F);
                VaultExplorerButtonFont = new Font(SystemFonts.DefaultFont.FontFamily, 10F);
            }

            // Centered on both axes, so text drawn with MessageFormat into a rectangle sits in its
            // middle.
            MessageFormat = new StringFormat();
            MessageFormat.Alignment = StringAlignment.Center;
            MessageFormat.LineAlignment = StringAlignment.Center;
            // Builds the first set of pens and brushes from the defaults above. It must come after
            // the color assignments because it reads them.
            CreatePrimitives();
            // Adds the library's tab paint style to DevExpress's default tab paint styles. Because
            // it is in the static constructor, it runs once per process.
            DevExpress.XtraTab.Registrator.PaintStyleCollection.DefaultPaintStyles.Add(new Melnotro.Controls.TabControl.MelnotroTabControlRegistrator());
        }

        /// <summary>
        /// Windows-theme mode turns form skins off. It does not set SkinName, so ApplySkin does
        /// nothing unless an earlier skin-based call set a name. Colors keep their current values,
        /// and the pens and brushes are not rebuilt.
        /// </summary>
        public static void Init()
        {
            UserLookAndFeel.Default.UseWindowsXPTheme = true;
            SkinManager.DisableFormSkins();
        }

        /// <summary>
        /// Skin mode picks a DevExpress skin by name and reads the palette from it. Once the
        /// resource overload has run, this call returns immediately and leaves that palette in
        /// place.
        /// </summary>
        public static void Init(string skinName)
        {
            if (isCustomThemeInit)
            {
                return;
            }

            SkinName = skinName;
            UserLookAndFeel.Default.SkinName = skinName;
            UserLookAndFeel.Default.UseWindowsXPTheme = true;

            // The skins in the assembly that holds MelnotroSkins are registered here, before
            // GetSkin looks up the skin by name.
            Assembly asm = typeof(MelnotroSkins).Assembly;
            SkinManager.Default.RegisterAssembly(asm);
            Skin skin = CommonSkins.GetSkin(UserLookAndFeel.Default);

            // String keys such as "BorderColor" and "VaultExplorerButton" are read from the skin's
            // color table, alongside the standard CommonColors entries.
            DefaultTextColor = skin.Colors.GetColor(CommonColors.WindowText);
            DefaultBorderColor = skin.Colors.GetColor("BorderColor");
            VaultExplorerButtonColor = skin.Colors.GetColor("VaultExplorerButton");
            HighlightTextColor = skin.Colors.GetColor(CommonColors.HighlightText);
            HighlightBackgroundColor = skin.Colors.GetColor(CommonColors.Highlight);
            DefaultControlColor = skin.Colors[CommonColors.Control];
            DisabledTextColor = skin.Colors.GetColor(CommonColors.DisabledText);
            DisabledUndefinedTextColor = skin.Colors.GetColor(CommonColors.DisabledText);
            DisabledControlColor = skin.Colors.GetColor(CommonColors.DisabledControl);
            FormActiveColor = skin.Colors.GetColor("FormActiveColor");
            FormInactiveColor = skin.Colors.GetColor("FormInactiveColor");
            PanelBackgroundColor = DefaultControlColor;
            PanelGroup = PanelBackgroundColor;
            PlainArea = DefaultControlColor;
            ActiveBorderControlColor = skin.Colors[CommonColors.Control];
            GridHeaderColor = skin.Colors[GridSkins.SkinHeader];
            WizardHeaderColor = skin.Colors[GridSkins.SkinHeader];
            ErrorTextColor = skin.Colors.GetColor("Critical");
            ErrorWarningColor = skin.Colors.GetColor("Warning");
            ScrollBackgroundColor = skin.Colors.GetColor("ScrollBackgroundColor");

            // These four are fixed values, not skin lookups, so they are the same for every skin
            // chosen through this overload.
            DarkBorderColor = Color.FromArgb(49, 49, 49);
            FocusedColor = Color.FromArgb(176, 209, 255);
            ProgressBackgroundColor = Color.CornflowerBlue;
            ProgressForegroundColor = Color.CornflowerBlue;

            // Rebuilds the pens and brushes from the colors just read. GridFocusPen also depends
            // on the SkinName set above.
            CreatePrimitives();
        }

        /// <summary>
        /// Resource mode does the same skin setup, but takes its colors from the resources text and
        /// writes them back into the skin's color table. It does not check isCustomThemeInit, so it
        /// can run more than once, and each run replaces the palette.
        /// </summary>
        public static void Init(string skinName, string resources)
        {
            SkinName = skinName;
            UserLookAndFeel.Default.SkinName = skinName;
            UserLookAndFeel.Default.UseWindowsXPTheme = true;

            Assembly asm = typeof(MelnotroSkins).Assembly;
            SkinManager.Default.RegisterAssembly(asm);
            Skin skin = CommonSkins.GetSkin(UserLookAndFeel.Default);

            // Every key read below must be in the resources text with a value that starts with
            // '#'. For a missing key the dictionary indexer throws KeyNotFoundException. That
            // stops Init after SkinName is set but before the skin colors are written or
            // isCustomThemeInit is set.
            Dictionary<string, Color> rColors = GetResourceColors(resources);

            DefaultTextColor = rColors["TextColor"];
            DefaultBorderColor = rColors["ControlBorderColor"];
            VaultExplorerButtonColor = rColors["ControlBackgroundColor"];
            HighlightTextColor = rColors["LinkColor"];
            HighlightBackgroundColor = rColors["AccentColor"];
            DefaultControlColor = rColors["ContainerBackgroundColor"];
            DisabledTextColor = rColors["TextDisabledColor"];
            DisabledUndefinedTextColor = rColors["PlaceholderColor"];
            FormActiveColor = rColors["ContentPanelBorderColor"];
            FormInactiveColor = rColors["WindowInactiveBackgroundColor"];
            // Example: when SkinName equals DarkSkinName, the disabled background uses
            // ListBackgroundColor. Any other name, including LightSkinName, uses
            // ControlBackgroundDisabledColor.
            DisabledControlColor = SkinName == DarkSkinName ? rColors["ListBackgroundColor"] : rColors["ControlBackgroundDisabledColor"];
            ActiveBorderControlColor = rColors["FocusBorderColor"];

            // In this mode the dark border and the default border are one color. ApplySkin
            // therefore gives rounded edits the same border whether or not they are read-only.
            DarkBorderColor = DefaultBorderColor;
            FocusedColor = rColors["AccentColor"];
            PanelBackgroundColor = rColors["PanelBackgroundColor"];
            PanelGroup = rColors["HeaderBackgroundColor"];
            PlainArea = rColors["ListBackgroundColor"];
            GridHeaderColor = rColors["TablePanelBackgroundColor"];
            WizardHeaderColor = rColors["SystemWizardHeader"];

            ErrorTextColor = rColors["ErrorColor"];
            ErrorWarningColor = rColors["WarningTextColor"];
            ErrorFillColor = rColors["ErrorColor"];

            SystemEditBoxBack = rColors["FieldBackgroundColor"];
            SystemPanelActiveCaption = rColors["ControlBlueBackgroundColor"];
            ScrollBackgroundColor = rColors["PanelBackgroundColor"];

            // These writes change the skin object returned by CommonSkins.GetSkin, so DevExpress
            // painting that reads these entries uses the resource colors. The read-only and
            // disabled-control entries both take DisabledControlColor.
            skin.Colors[TabSkins.SkinTabPane] = DefaultControlColor;
            skin.Colors[CommonColors.WindowText] = DefaultTextColor;
            skin.Colors["BorderColor"] = DefaultBorderColor;
            skin.Colors["VaultExplorerButton"] = VaultExplorerButtonColor;
            skin.Colors[CommonColors.HighlightText] = HighlightTextColor;
            skin.Colors[CommonColors.Highlight] = HighlightBackgroundColor;
            skin.Colors[CommonColors.Control] = DefaultControlColor;
            skin.Colors[CommonColors.DisabledText] = DisabledTextColor;
            skin.Colors[GridSkins.SkinGridRow] = DefaultControlColor;
            skin.Colors[CommonColors.HideSelection] = FocusedColor;
            skin.Colors[CommonColors.DisabledControl] = DisabledControlColor;
            skin.Colors[CommonColors.ReadOnly] = DisabledControlColor;
            skin.Colors["FormActiveColor"] = FormActiveColor;
            skin.Colors["FormInactiveColor"] = FormInactiveColor;
            skin.Colors["ScrollBackgroundColor"] = ScrollBackgroundColor;

            // The progress colors come from the field background and the blue panel-caption color,
            // so ApplySkin fills progress bars with SystemPanelActiveCaption.
            ProgressBackgroundColor = SystemEditBoxBack;
            ProgressForegroundColor = SystemPanelActiveCaption;

            // Must run after all colors and SkinName are set, because each pen and brush takes its
            // color when it is created.
            CreatePrimitives();

            // Set last, so a run that throws on a missing key leaves Init(string) still able to
            // run.
            isCustomThemeInit = true;
        }

        /// <summary>
        /// Applies the current skin to a control and all its descendants. Each type check below
        /// runs on its own, so a control that matches several types gets each matching block in
        /// order, and the later assignments win. For example, a TableLayoutPanel first takes
        /// DefaultControlColor, then PanelBackgroundColor from the Panel block and again from its
        /// own block near the end.
        /// </summary>
        public static void ApplySkin(System.Windows.Forms.Control control)
        {
            // Nothing happens until a skin-based Init has set SkinName.
            if (string.IsNullOrEmpty(SkinName))
                return;
            UserLookAndFeel.Default.SetSkinStyle(SkinName);

            // Removing the handler before adding it keeps at most one handler from this class on
            // each control when ApplySkin runs again on the same tree. ApplySkinToNewChild then
            // applies the skin to any child added later, which hooks that child as well.
            control.ControlAdded -= ApplySkinToNewChild;
            control.ControlAdded += ApplySkinToNewChild;

            Skin skin = CommonSkins.GetSkin(UserLookAndFeel.Default);
            Skin editorSkin = EditorsSkins.GetSkin(UserLookAndFeel.Default);
            Skin gridSkin = GridSkins.GetSkin(UserLookAndFeel.Default);

            // Library controls with their own drawing turn it off here, so the skin painting set
            // below is what shows.
            if (control is IMelnotroCustomControl)
                (control as IMelnotroCustomControl).DisableCustomDraw();

            // Each look-and-feel control is set to the named skin directly instead of following
            // UserLookAndFeel.Default.
            if (control is ISupportLookAndFeel)
            {
                ISupportLookAndFeel lookControl = control as ISupportLookAndFeel;
                lookControl.LookAndFeel.Style = LookAndFeelStyle.Skin;
                lookControl.LookAndFeel.UseDefaultLookAndFeel = false;
                lookControl.LookAndFeel.UseWindowsXPTheme = false;
                lookControl.LookAndFeel.SkinName = SkinName;
            }

            // Check boxes are excluded, and so are editors whose parent is an ExLookUpEdit or
            // RoundedTextBox; these are left unchanged by this block.
            if (control is BaseEdit && (!(control is CheckEdit)) && !(control.Parent is ExLookUpEdit) &&
                !(control.Parent is RoundedTextBox))
            {
                (control as BaseEdit).BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
                BaseEdit edit = control as BaseEdit;
                // The editor background comes from the editor skin's text box element, not from
                // the palette, so it follows the skin even in resource mode.
                Color backColor = editorSkin[DevExpress.Skins.EditorsSkins.SkinTextBox].Color.BackColor;
                edit.Properties.Appearance.BackColor = backColor;
                edit.Properties.Appearance.BorderColor = DarkBorderColor;
                edit.Properties.AppearanceFocused.BorderColor = ActiveBorderControlColor;
                edit.Properties.AppearanceDisabled.BackColor = DisabledControlColor;
                edit.Properties.AppearanceDisabled.ForeColor = DisabledTextColor;
                edit.Properties.AppearanceReadOnly.BackColor = DisabledControlColor;
                edit.Properties.AppearanceReadOnly.ForeColor = DisabledTextColor;
            }

            if (control is System.Windows.Forms.UserControl || control is SplitContainer ||
                control is TableLayoutPanel)
            {
                control.BackColor = DefaultControlColor;
                control.ForeColor = DefaultTextColor;
            }

            if (control is Panel || control is PanelControl)
            {
                control.BackColor = PanelBackgroundColor;
                control.ForeColor = DefaultTextColor;
            }

            if (control is Form)
            {
                (control as Form).BackColor = DefaultControlColor;
                (control as Form).ForeColor = DefaultTextColor;
            }

            // Only one of these two branches runs. A BaseRoundedEdit gets a corner radius of 4,
            // with DefaultBorderColor when read-only and DarkBorderColor when editable.
            if (control is VaultExplorerButton)
            {
                (control as VaultExplorerButton).CornerRadius = 4;
                (control as VaultExplorerButton).BorderColor = DefaultBorderColor;
                (control as VaultExplorerButton).Color = VaultExplorerButtonColor;
            }
            else if (control is BaseRoundedEdit)
            {
                (control as BaseRoundedEdit).CornerRadius = 4;
                if ((control as BaseRoundedEdit).ReadOnly)
                {
                    (control as BaseRoundedEdit).BorderColor = DefaultBorderColor;
                }
                else
                {
                    (control as BaseRoundedEdit).BorderColor = DarkBorderColor;
                }
            }

            if (control is SearchEdit)
            {
                (control as SearchEdit).SearchButton.IsLeft = true;
                (control as SearchEdit).TextColor = DefaultTextColor;
            }

            if (control is MemoEdit)
            {
                (control as MemoEdit).Properties.AppearanceReadOnly.ForeColor = DefaultTextColor;
            }

            // Resetting both appearances clears per-control colors, so the "Skin" paint style
            // supplies them.
            if (control is XtraTabControl)
            {
                (control as XtraTabControl).PaintStyleName = "Skin";
                (control as XtraTabControl).Appearance.Reset();
                (control as XtraTabControl).AppearancePage.Reset();
            }

            if (control is LabelControl)
                (control as LabelControl).Appearance.ForeColor = DefaultTextColor;

            if (control is Label)
                (control as Label).ForeColor = DefaultTextColor;

            if (control is DropDownLabel)
                (control as DropDownLabel).TextColor = DefaultTextColor;

            // The border is removed, and the normal, disabled and read-only states all take
            // PanelBackgroundColor.
            if (control is RadioGroup)
            {
                (control as RadioGroup).BorderStyle = BorderStyles.NoBorder;
                RadioGroup radio = control as RadioGroup;
                radio.Properties.Appearance.BackColor = PanelBackgroundColor;
                radio.Properties.AppearanceDisabled.BackColor = PanelBackgroundColor;
                radio.Properties.AppearanceReadOnly.BackColor = PanelBackgroundColor;
            }

            // Equal start and end colors with the Solid view style give a flat fill with no
            // gradient. UltraFlat replaces any Skin style set earlier in this method for this
            // control.
            if (control is ProgressBarControl)
            {
                ProgressBarControl progress = control as ProgressBarControl;
                progress.Properties.StartColor = ProgressForegroundColor;
                progress.Properties.EndColor = ProgressForegroundColor;
                progress.Properties.ProgressViewStyle = ProgressViewStyle.Solid;
                progress.BorderStyle = BorderStyles.Simple;
                progress.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
            }

            // Only a GridView main view is handled. Any other view type makes the cast return
            // null, and the grid is left alone.
            if (control is GridControl)
            {
                GridView view = ((control as GridControl).MainView as GridView);
                if (view != null)
                {
                    view.Appearance.Reset();
                    view.PaintStyleName = "Skin";

                    if (view is IMelnotroCustomControl)
                        (view as IMelnotroCustomControl).DisableCustomDraw();
                }
            }

            // While EnableHeadersVisualStyles is true and visual styles are on, header cell styles
            // are ignored, so it is switched off first. The other colors come from the grid skin's
            // header, row and line elements.
            if (control is DataGridView)
            {
                (control as DataGridView).EnableHeadersVisualStyles = false;
                DataGridView view = control as DataGridView;
                view.ColumnHeadersDefaultCellStyle.ForeColor = DefaultTextColor;
                view.ColumnHeadersDefaultCellStyle.BackColor = gridSkin[GridSkins.SkinHeader].Color.BackColor;
                view.RowHeadersDefaultCellStyle.BackColor = gridSkin[GridSkins.SkinGridRow].Color.BackColor;
                view.RowsDefaultCellStyle.BackColor = gridSkin[GridSkins.SkinGridRow].Color.BackColor;
                view.RowsDefaultCellStyle.SelectionBackColor = skin.Colors[DevExpress.Skins.CommonColors.Highlight];
                view.RowsDefaultCellStyle.SelectionForeColor = HighlightTextColor;
                view.DefaultCellStyle.BackColor = gridSkin[GridSkins.SkinGridRow].Color.BackColor;
                view.DefaultCellStyle.SelectionBackColor = skin.Colors[DevExpress.Skins.CommonColors.Highlight];
                view.DefaultCellStyle.SelectionForeColor = HighlightTextColor;
                view.GridColor = gridSkin[GridSkins.SkinGridLine].Color.ForeColor;
                view.BackgroundColor = gridSkin[GridSkins.SkinGridRow].Color.BackColor;
            }

            // Tree lists get a transparent empty area, a fixed row height of 16 and no focus
            // rectangle.
            if (control is ExTreeList)
            {
                (control as ExTreeList).EmptyColor = Color.Transparent;
                (control as ExTreeList).EmptyTextColor = DefaultTextColor;
                (control as ExTreeList).RowHeight = 16;
                (control as ExTreeList).OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            }

            // Only tab items have their four appearance states reset to the skin's defaults;
            // OfType skips every other backstage item type.
            if (control is BackstageViewControl)
            {
                (control as BackstageViewControl).PaintStyle = BackstageViewPaintStyle.Default;
                foreach (BackstageViewTabItem item in (control as BackstageViewControl).Items.OfType<BackstageViewTabItem>())
                {
                    item.Appearance.Reset();
                    item.AppearanceSelected.Reset();
                    item.AppearanceDisabled.Reset();
                    item.AppearanceHover.Reset();
                }
            }

            if (control is BackstageViewClientControl)
            {
                BackstageViewClientControl backstageCtrl = control as BackstageViewClientControl;
                backstageCtrl.Appearance.Reset();
                backstageCtrl.BackColor = PanelBackgroundColor;
                backstageCtrl.ForeColor = DefaultTextColor;
            }

            if (control is TableLayoutPanel)
            {
                (control as TableLayoutPanel).BackColor = PanelBackgroundColor;
                (control as TableLayoutPanel).ForeColor = DefaultTextColor;
            }

            // Components such as a BarManager are not in Controls, so this reflection reads a
            // non-public instance field named "components". A private field declared only on a
            // base class is not found by this lookup, and the null-propagation skips controls that
            // have no such field.
            FieldInfo compsFi = control.GetType().GetField("components", BindingFlags.NonPublic | BindingFlags.Instance);
            IContainer components = compsFi?.GetValue(control) as IContainer;
            if (components != null)
            {
                foreach (IComponent comp in components.Components)
                {
                    if (comp is BarManager)
                    {
                        // Bars and menus are styled through the manager's controller, with
                        // UseForeColor set alongside each hovered ForeColor.
                        BarAndDockingController controller = (comp as BarManager).GetController();
                        controller.LookAndFeel.Style = LookAndFeelStyle.Skin;
                        controller.LookAndFeel.UseDefaultLookAndFeel = false;
                        controller.LookAndFeel.UseWindowsXPTheme = false;
                        controller.LookAndFeel.SkinName = SkinName;

                        controller.AppearancesBar.BarAppearance.Hovered.ForeColor = HighlightTextColor;
                        controller.AppearancesBar.BarAppearance.Hovered.Options.UseForeColor = true;

                        controller.AppearancesBar.MainMenuAppearance.Hovered.ForeColor = HighlightTextColor;
                        controller.AppearancesBar.MainMenuAppearance.Hovered.Options.UseForeColor = true;

                        controller.AppearancesBar.SubMenu.AppearanceMenu.Hovered.ForeColor = HighlightTextColor;
                        controller.AppearancesBar.SubMenu.AppearanceMenu.Hovered.Options.UseForeColor = true;
                    }
                }
            }

            // Entries that are not Controls fail the type check and are skipped. The recursion
            // goes as deep as the control tree.
            foreach (object childObj in control.Controls)
            {
                if (childObj is System.Windows.Forms.Control)
                    ApplySkin(childObj as System.Windows.Forms.Control);
            }
        }

        /// <summary>
        /// Moves a control and its descendants back to flat, Windows-themed painting. Unlike
        /// ApplySkin, it does not depend on SkinName and does not touch ControlAdded, so children
        /// added later are not restyled.
        /// </summary>
        public static void ApplyDefaultStyle(System.Windows.Forms.Control control)
        {
            if (control is ISupportLookAndFeel)
            {
                ISupportLookAndFeel lookControl = control as ISupportLookAndFeel;
                lookControl.LookAndFeel.Style = LookAndFeelStyle.Flat;
                lookControl.LookAndFeel.UseDefaultLookAndFeel = false;
                lookControl.LookAndFeel.UseWindowsXPTheme = true;
                // An empty skin name, with UseDefaultLookAndFeel false, keeps the control on the
                // Flat style set above.
                lookControl.LookAndFeel.SkinName = "";
            }

            // The "Melnotro" paint style name is looked up among DevExpress's registered tab paint
            // styles, to which the static constructor adds the library's registrator.
            if (control is XtraTabControl)
            {
                (control as XtraTabControl).PaintStyleName = "Melnotro";
                (control as XtraTabControl).BorderStyle = BorderStyles.NoBorder;
            }

            if (control is SimpleButton)
            {
                (control as SimpleButton).ShowFocusRectangle = DefaultBoolean.False;
            }

            if (control is CheckEdit)
            {
                (control as CheckEdit).Properties.AllowFocused = false;
            }

            if (control is System.Windows.Forms.UserControl)
            {
                (control as System.Windows.Forms.UserControl).BackColor = SystemColors.Control;
                (control as System.Windows.Forms.UserControl).ForeColor = SystemColors.ControlText;
            }

            // SwitchPaintStyle changes the grid's paint style, and a GridView main view, if there
            // is one, is given the same "MixedXP" name.
            if (control is GridControl)
            {
                (control as GridControl).SwitchPaintStyle("MixedXP");
                GridView view = ((control as GridControl).MainView as GridView);
                if (view != null)
                    view.PaintStyleName = "MixedXP";
            }

            foreach (object childObj in control.Controls)
            {
                if (childObj is System.Windows.Forms.Control)
                    ApplyDefaultStyle(childObj as System.Windows.Forms.Control);
            }
        }

        /// <summary>
        /// Parses lines of the form name=#color, separated by Environment.NewLine. A line is kept
        /// only if it has exactly one '=' and its value starts with '#'. Spaces are not trimmed, so
        /// "Key = #FF0000" is dropped because its value starts with a space. Example:
        /// "AccentColor=#3366CC" gives the key AccentColor with R 51, G 102, B 204. A repeated key
        /// makes Add throw ArgumentException, and a bad hex value throws from FromHtml.
        /// </summary>
        private static Dictionary<string, Color> GetResourceColors(string resources)
        {
            Dictionary<string, Color> colors = new Dictionary<string, Color>();

            foreach (string item in resources.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = item.Split('=');
                if (parts.Count() == 2 && parts[1].StartsWith("#"))
                {
                    Color itemColor = ColorTranslator.FromHtml(parts[1]);
                    colors.Add(parts[0], itemColor);
                }
            }

            return colors;
        }

        /// <summary>
        /// Replaces each shared pen and brush with one built from the current colors, disposing the
        /// old instance first. On the static constructor's call every property is still null, so
        /// nothing is disposed. A Pen or Brush reference that a caller kept from before a later
        /// Init is disposed by that Init.
        /// </summary>
        private static void CreatePrimitives()
        {
            if (DefaultBorderPen != null)
            {
                DefaultBorderPen.Dispose();
            }
            DefaultBorderPen = new Pen(DefaultBorderColor, 1);

            if (DefaultTextBrush != null)
            {
                DefaultTextBrush.Dispose();
            }
            DefaultTextBrush = new SolidBrush(DefaultTextColor);

            if (HighlightTextBrush != null)
            {
                HighlightTextBrush.Dispose();
            }
            HighlightTextBrush = new SolidBrush(HighlightTextColor);

            // The grid pen and header brush come from the grid skin of UserLookAndFeel.Default,
            // not from the palette properties, so they follow the skin set by the Init that called
            // this.
            Skin skin = GridSkins.GetSkin(UserLookAndFeel.Default);
            if (GridLinePen != null)
            {
                GridLinePen.Dispose();
            }
            GridLinePen = new Pen(skin[GridSkins.SkinGridLine].Color.ForeColor);

            if (GridHeaderBrush != null)
            {
                GridHeaderBrush.Dispose();
            }
            GridHeaderBrush = new SolidBrush(skin[GridSkins.SkinHeader].Color.BackColor);

            if (GridFocusPen != null)
            {
                GridFocusPen.Dispose();
            }

            // The grid focus pen is a dotted 1-pixel line: white for the dark skin, orange for any
            // other SkinName, including null.
            GridFocusPen = new Pen(
                SkinName == DarkSkinName ? Color.White : Color.Orange, 1)
            {
                DashStyle = System.Drawing.Drawing2D.DashStyle.Dot
            };

            if (DisabledTextBrush != null)
            {
                DisabledTextBrush.Dispose();
            }
            DisabledTextBrush = new SolidBrush(DisabledTextColor);

            if (FocusedPen != null)
            {
                FocusedPen.Dispose();
            }
            FocusedPen = new Pen(FocusedColor);

            if (DefaultControlBrush != null)
            {
                DefaultControlBrush.Dispose();
            }
            DefaultControlBrush = new SolidBrush(DefaultControlColor);

            if (PanelBackgroundBrush != null)
            {
                PanelBackgroundBrush.Dispose();
            }
            PanelBackgroundBrush = new SolidBrush(PanelBackgroundColor);

            if (MenuHighlightBrush != null)
            {
                MenuHighlightBrush.Dispose();
            }
            MenuHighlightBrush = new SolidBrush(HighlightBackgroundColor);
        }

        /// <summary>
        /// ControlAdded handler that ApplySkin hooks on each control it styles. It applies the skin
        /// to the added child and its descendants, which also hooks the child.
        /// </summary>
        private static void ApplySkinToNewChild(object sender, ControlEventArgs e)
        {
            Style.ApplySkin(e.Control);
        }

        /// <summary>
        /// Gives a simple border in DefaultBorderColor to each editor that can be reached without
        /// passing through another editor. The recursion enters only non-editor controls that have
        /// children, so editors nested inside an editor are not visited. It does not check
        /// SkinName.
        /// </summary>
        public static void ApplyToControls(System.Windows.Forms.Control controlsOwner)
        {
            foreach (System.Windows.Forms.Control subcontrol in controlsOwner.Controls)
            {
                if (subcontrol is DevExpress.XtraEditors.BaseEdit)
                {
                    (subcontrol as DevExpress.XtraEditors.BaseEdit).Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
                    (subcontrol as DevExpress.XtraEditors.BaseEdit).Properties.Appearance.BorderColor = DefaultBorderColor;
                }
                else if (subcontrol.Controls.Count > 0)
                {
                    ApplyToControls(subcontrol);
                }
            }
        }

        /// <summary>
        /// Paint handler that draws a 1-pixel border with DefaultBorderPen inside the sender's
        /// client area. A sender that is not a Control draws nothing.
        /// </summary>
        public static void DrawGrayBorder(object sender, PaintEventArgs e)
        {
            // Only one call at a time draws with the shared static pen.
            lock (syncObj)
            {
                System.Windows.Forms.Control ctrl = sender as System.Windows.Forms.Control;
                if (ctrl != null)
                {
                    Rectangle rect = ctrl.ClientRectangle;
                    // Width and height are reduced by one because DrawRectangle with a 1-pixel pen
                    // covers one pixel past the rectangle's size. For a 100x20 client area the
                    // rectangle is 99x19, and its right and bottom edges land on x=99 and y=19,
                    // the last visible pixels.
                    Rectangle borderRect = new Rectangle(0, 0, rect.Width - 1, rect.Height - 1);
                    e.Graphics.DrawRectangle(DefaultBorderPen, borderRect);
                }
            }
        }

        /// <summary>
        /// Null until a skin-based Init sets it. ApplySkin and the grid focus pen color both depend
        /// on it.
        /// </summary>
        public static string SkinName { get; private set; }

        public static Pen DefaultBorderPen { get; private set; }

        public static Brush DefaultControlBrush { get; private set; }

        public static Brush PanelBackgroundBrush { get; private set; }

        public static Color DefaultBorderColor { get; private set; }

        public static Color ActiveBorderControlColor { get; private set; }

        public static Color DarkBorderColor { get; private set; }

        public static Color DisabledTextColor { get; private set; }

        public static Color DisabledControlColor { get; private set; }

        public static Color DisabledUndefinedTextColor { get; private set; }

        public static Color DefaultTextColor { get; private set; }

        public static Color HighlightTextColor { get; private set; }

        public static Color HighlightBackgroundColor { get; private set; }

        public static Color VaultExplorerButtonColor { get; private set; }

        public static Brush DefaultTextBrush { get; private set; }

        public static Brush HighlightTextBrush { get; private set; }

        public static Brush MenuHighlightBrush { get; private set; }

        public static Brush DisabledTextBrush { get; private set; }

        public static Font MessageFont { get; private set; }

        public static Font VaultExplorerButtonFont { get; private set; }

        public static StringFormat MessageFormat { get; private set; }

        public static Pen GridLinePen { get; private set; }

        public static Brush GridHeaderBrush { get; private set; }

        public static Pen GridFocusPen { get; private set; }

        public static Color DefaultControlColor { get; private set; }

        public static Color FocusedColor { get; private set; }

        public static Pen FocusedPen { get; private set; }

        /// <summary>
        /// Unlike the members above, these colors have public setters, so any caller can change
        /// them. A change does not reach the pens and brushes until the next skin-based Init calls
        /// CreatePrimitives.
        /// </summary>
        public static Color FormActiveColor { get; set; }

        public static Color FormInactiveColor { get; set; }

        public static Color ScrollBackgroundColor { get; set; }

        public static Color PanelBackgroundColor { get; set; }

        public static Color PanelGroup { get; set; }

        public static Color PlainArea { get; set; }

        public static Color GridHeaderColor { get; set; }

        public static Color WizardHeaderColor { get; set; }

        public static Color ErrorTextColor { get; set; }

        public static Color ErrorWarningColor { get; set; }

        public static Color ErrorFillColor { get; set; }

        public static Color ProgressForegroundColor { get; set; }

        public static Color ProgressBackgroundColor { get; set; }

        public static Color SystemEditBoxBack { get; set; }

        public static Color SystemPanelActiveCaption { get; set; }

        /// <summary>
        /// Lock object used only by DrawGrayBorder.
        /// </summary>
        private static object syncObj = new object();

        /// <summary>
        /// Set by the resource-based Init. Once it is true, Init(string) returns at once.
        /// </summary>
        private static bool isCustomThemeInit = false;

        /// <summary>
        /// Compared with SkinName to choose the disabled-control color and the grid focus pen
        /// color.
        /// </summary>
        public const string DarkSkinName = "Melnotro Dark Gray";

        public const string LightSkinName = "Melnotro Light Gray";
    }
}
