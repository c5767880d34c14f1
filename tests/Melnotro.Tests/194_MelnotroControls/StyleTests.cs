/*
 * Tests the static Style class in four ways: a palette text parsed into theme colours, the skin
 * applied to a control tree and to controls added later, the default style of a tab control, and a
 * form that handles the synchronization context around Show. State held in Style and in the
 * thread's synchronization context carries over between tests. That is why the first test follows
 * a whole sequence and the last restores what it changed.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Melnotro.Controls;
using Melnotro.Controls.BaseForm;
using Melnotro.Controls.Custom;
using Xunit;

namespace Melnotro.Tests.MelnotroControls
{
    public class StyleTests
    {
        /// <summary>
        /// Joins the lines into one palette text; called inside itself, it just appends further
        /// lines.
        /// </summary>
        private static string Palette(params string[] lines) => string.Join(Environment.NewLine, lines);

        // Style is static: the palette theme, after which the skin overload does nothing, and the
        // skin it applies are followed in one test.
        [Fact]
        public void PaletteThemeIsAppliedToControlTreesAndKeptFromSkinOverload()
        {
            var keys = new[] { "TextColor", "ControlBorderColor", "ControlBackgroundColor", "LinkColor", "AccentColor",
                "ContainerBackgroundColor", "TextDisabledColor", "PlaceholderColor", "ContentPanelBorderColor",
                "WindowInactiveBackgroundColor", "ListBackgroundColor", "ControlBackgroundDisabledColor", "FocusBorderColor",
                "PanelBackgroundColor", "HeaderBackgroundColor", "TablePanelBackgroundColor", "SystemWizardHeader",
                "ErrorColor", "WarningTextColor", "FieldBackgroundColor", "ControlBlueBackgroundColor" };
            // Every key starts at #101010 and three keys get their own colour, so each assertion
            // below can tell which key feeds which Style property.
            var lines = Array.ConvertAll(keys, k => k + "=#101010");
            lines[Array.IndexOf(keys, "ListBackgroundColor")] = "ListBackgroundColor=#202020";
            lines[Array.IndexOf(keys, "ControlBorderColor")] = "ControlBorderColor=#303030";
            lines[Array.IndexOf(keys, "PanelBackgroundColor")] = "PanelBackgroundColor=#404040";
            // Lines that are not Name=#colour are dropped.
            Style.Init(Style.DarkSkinName, Palette(Palette(lines), "Broken=red", "A=B=#000"));

            // ListBackgroundColor feeds DisabledControlColor and ControlBorderColor feeds
            // DarkBorderColor.
            Assert.Equal(Color.FromArgb(0x20, 0x20, 0x20), Style.DisabledControlColor);
            Assert.Equal(Color.FromArgb(0x30, 0x30, 0x30), Style.DarkBorderColor);
            Style.Init(Style.LightSkinName);
            Assert.Equal(Style.DarkSkinName, Style.SkinName);

            var form = new Form();
            var table = new TableLayoutPanel();
            var readOnlyMemo = new RoundedMemo { ReadOnly = true };
            form.Controls.Add(table);
            table.Controls.Add(readOnlyMemo);
            // The panel added after ApplySkin still gets PanelBackgroundColor, so the skin also
            // reaches controls added to the tree after the call. The read-only memo gets the
            // default border colour.
            Style.ApplySkin(form);
            var laterPanel = new Panel();
            form.Controls.Add(laterPanel);

            Assert.Equal(Color.FromArgb(0x40, 0x40, 0x40), table.BackColor);
            Assert.Equal(Color.FromArgb(0x40, 0x40, 0x40), laterPanel.BackColor);
            Assert.Equal(Style.DefaultBorderColor, readOnlyMemo.BorderColor);
            form.Dispose();
        }

        // The default style paints tab controls in the project's tab style, whose pages reach 4 pixels
        // further on every side.
        [Fact]
        public void DefaultStyleGivesTabPagesTheProjectTabStyleBounds()
        {
            using (var tabs = new DevExpress.XtraTab.XtraTabControl { Size = new Size(200, 100) })
            {
                // Read before styling, so the expected bounds are the 200 by 100 control's own
                // page area grown by 4 on each side.
                var before = tabs.DisplayRectangle;
                Style.ApplyDefaultStyle(tabs);
                Assert.Equal(new Rectangle(before.X - 4, before.Y - 4, before.Width + 8, before.Height + 8), tabs.DisplayRectangle);
            }
        }

        [Fact]
        public void FormShownWithRestoreLeavesTheFormerSynchronizationContext()
        {
            var saved = SynchronizationContext.Current;
            try
            {
                SynchronizationContext.SetSynchronizationContext(null);
                SynchronizationContextRestoreBaseXtraForm.DisableWindowsFormsSynchronizationContextAutoInstall = true;
                using (var form = new SynchronizationContextRestoreBaseXtraForm())
                {
                    // Cleared again after the form is built, so only Show can install a context:
                    // with auto-install disabled the context stays null, otherwise a
                    // WindowsFormsSynchronizationContext appears.
                    SynchronizationContext.SetSynchronizationContext(null);
                    form.Show();
                    Assert.Null(SynchronizationContext.Current);
                }
                SynchronizationContextRestoreBaseXtraForm.DisableWindowsFormsSynchronizationContextAutoInstall = false;
                using (var form = new SynchronizationContextRestoreBaseXtraForm())
                {
                    SynchronizationContext.SetSynchronizationContext(null);
                    form.Show();
                    Assert.IsType<WindowsFormsSynchronizationContext>(SynchronizationContext.Current);
                }
            }
            finally
            {
                // The flag is static and the context belongs to the thread, so both are put back
                // even when an assertion fails.
                SynchronizationContextRestoreBaseXtraForm.DisableWindowsFormsSynchronizationContextAutoInstall = false;
                SynchronizationContext.SetSynchronizationContext(saved);
            }
        }
    }
}
