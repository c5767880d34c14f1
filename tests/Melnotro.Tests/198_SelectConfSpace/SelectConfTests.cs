/*
 * Drives the configuration chooser dialogs without a user and checks which names they return.
 * Choose starts a Windows Forms timer and then calls the constructor; the timer ticks inside the
 * dialog's modal loop, finds the dialog, hands its tick boxes to the test's action, presses the
 * only Button and closes the form. The constructor then returns, and each test reads the
 * configurations the chooser kept.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelectConfSpace;
using Xunit;

namespace Melnotro.Tests.SelectConf
{
    // The chooser shows its dialog modally from the constructor, so a timer running inside that
    // modal loop finds the dialog, acts on its controls and presses "Выбрать". Needs a display
    // (xvfb-run -a).
    public class SelectConfTests
    {
        private static readonly string[] Names = { "Debug", "Release", "Test" };

        /// <summary>
        /// The timer is created and started before create() because create() does not return until
        /// the dialog closes. The timer's ticks are the only code that runs while the dialog is
        /// open.
        /// </summary>
        private static T Choose<T>(Func<T> create, Action<ButtonBase[]> act)
        {
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // The dialog is found by its title text. Ticks that come before it is shown
                    // return early and try again 50 ms later.
                    var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Text == "Выберите конфигурацию...");
                    if (form == null)
                    {
                        return;
                    }
                    // Stopping before acting keeps a later tick from driving the same dialog a
                    // second time while the action or the click is still running.
                    timer.Stop();
                    try
                    {
                        // The boxes in row order; the "select all" box, when there is one, sits above them.
                        act(form.Controls.OfType<ButtonBase>().Where(c => !(c is Button)).OrderBy(c => c.Top).ToArray());
                        form.Controls.OfType<Button>().Single().PerformClick();
                    }
                    finally
                    {
                        // Closing in finally lets the constructor return even when the action or
                        // the lookup of the single Button throws, so a failing test does not hang
                        // in the modal loop.
                        form.Close();
                    }
                };
                timer.Start();
                return create();
            }
        }

        /// <summary>
        /// CheckBox has no public PerformClick, so the protected OnClick is invoked through
        /// reflection to run the box's click handling.
        /// </summary>
        private static void Click(Control control) =>
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });

        [Fact]
        public void CheckChooserReturnsTheNamesLeftTicked()
        {
            var chooser = Choose(() => new SelectConfCheck(Names), boxes => ((CheckBox)boxes[2]).Checked = false);

            Assert.Equal(new[] { "Debug", "Test" }, chooser.configurations);
        }

        [Fact]
        public void SelectAllBoxTicksAndUnticksEveryName()
        {
            // Clicking the select-all box while every name starts ticked is asserted to leave
            // none.
            var none = Choose(() => new SelectConfCheck(Names), boxes => Click(boxes[0]));
            // After one name is unticked, two clicks of the select-all box are asserted to end
            // with all three names ticked, in their given order.
            var all = Choose(() => new SelectConfCheck(Names), boxes =>
            {
                ((CheckBox)boxes[1]).Checked = false;
                Click(boxes[0]);
                Click(boxes[0]);
            });

            Assert.Empty(none.configurations);
            Assert.Equal(Names, all.configurations);
        }

        [Fact]
        public void RadioChooserReturnsTheOneNameChosenAndNothingForAnEmptyList()
        {
            // Rows are ordered by Top, so index 1 is "Release", the second name.
            var chooser = Choose(() => new SelectConfRadio(Names), boxes => ((RadioButton)boxes[1]).PerformClick());
            // For an empty list the action does nothing, and the dialog is still confirmed and
            // closed.
            var empty = Choose(() => new SelectConfRadio(new string[0]), boxes => { });

            Assert.Equal(new[] { "Release" }, chooser.configurations);
            Assert.Empty(empty.configurations);
        }
    }
}
