/*
 * Drives the job-end dialogs modally, as a user would. Each test hooks the dialog's Shown event,
 * which fires inside ShowDialog's message loop once the window is up. The handler finds controls
 * through the recursive All walk and clicks them, and the click ends the dialog so that ShowDialog
 * returns and the assertions run. Link clicks go through reflection, because LinkLabel raises
 * LinkClicked only from its protected OnLinkClicked. The yes/no test passes its Shown-style
 * handler straight into UIHelper.ShowYesNoDialog, and that handler treats its sender as the dialog
 * form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelsaRix.ConfigurationStore.Enums;
using SelsaRix.UI;
using Xunit;

namespace Melnotro.Tests.SelsaRixMonitor
{
    /// <summary>
    /// The dialogs the monitor and the add-ins show at the end of a job (SelsaRix.UI), driven
    /// through their Shown event as a user would answer them. They need a display (CI: xvfb-run).
    /// </summary>
    public class LinkFormTests
    {
        /// <summary>
        /// Walks depth-first in pre-order, yielding each control before its descendants, so
        /// controls inside nested panels are found too.
        /// </summary>
        private static IEnumerable<Control> All(Control root) =>
            root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>
        /// Invokes the protected OnLinkClicked with the first link, which raises LinkClicked as a
        /// real click would.
        /// </summary>
        private static void Click(LinkLabel link) =>
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });

        [Fact]
        public void AClickedLinkGivesItsTextAndTargetAndClosesTheBox()
        {
            // The first entry has a null target and the second has a target; the test shows the
            // null target becomes plain text and the other becomes a LinkLabel.
            var links = new List<Tuple<string, string>>
            {
                Tuple.Create("BOMs:", (string)null),
                Tuple.Create("Gearbox", "bom-42"),
            };
            string clicked = null;
            bool[] linkKinds = null;
            // closing is set by FormClosing; closedByClick records whether the click alone had
            // started closing before the test would close the form itself.
            bool closing = false, closedByClick = false;
            using (var form = new MessageBoxHyperLinkForm(EMessageBoxIcon.Information) { MainLabelText = "Pick a BOM" })
            {
                form.LinkFactory(links);
                // The handler gets the link's text and its target, joined here as "text=target".
                form.OnLinkClicked += (text, target) => clicked = text + "=" + target;
                form.FormClosing += (s, e) => closing = true;
                form.Shown += (s, e) =>
                {
                    // The rows come in All's traversal order, which is the order the link kinds
                    // are asserted in.
                    var rows = All(form).Where(c => c.Text == "BOMs:" || c.Text == "Gearbox").ToList();
                    linkKinds = rows.Select(c => c is LinkLabel).ToArray();
                    // Single requires exactly one LinkLabel among the two rows; the plain text row
                    // must not be a link.
                    Click(rows.OfType<LinkLabel>().Single());
                    // Without the box closing itself the test ends it.
                    closedByClick = closing;
                    if (!closedByClick) form.Close();
                };
                // Blocks until the form closes, either from the click or from the Close call in
                // the Shown handler.
                form.ShowDialog();
            }

            Assert.Equal(new[] { false, true }, linkKinds);
            Assert.Equal("Gearbox=bom-42", clicked);
            Assert.True(closedByClick);
        }

        [Fact]
        public void AYesNoQuestionIsTrueOnlyWhenYesIsPressed()
        {
            // The handler casts its sender to Form and presses the single button whose text
            // matches. Button.Text keeps the mnemonic ampersand, so the caller passes "&Yes" or
            // "&No", and Single fails if no button or several carry that text.
            EventHandler press(string button) => (s, e) =>
                All((Form)s).OfType<Button>().Single(b => b.Text == button).PerformClick();

            // Pressing "&Yes" gives true and pressing "&No" gives false.
            Assert.True(UIHelper.ShowYesNoDialog(null, "Overwrite?", "[SelsaRix]", "&Yes", "&No", "", press("&Yes")));
            Assert.False(UIHelper.ShowYesNoDialog(null, "Overwrite?", "[SelsaRix]", "&Yes", "&No", "", press("&No")));
        }
    }
}
