/*
 * Checks NotifyPropertyChangedBase's Set helpers through a small model. Each helper stores a value
 * and raises PropertyChanged only when the value differs. SetAndRun also runs an action on change,
 * and SetAndNotifyChangedProperties raises every name it is given.
 */
using System.Collections.Generic;
using Melnotro.Controls.Wpf;
using Xunit;

namespace Melnotro.Tests.ControlsWpf
{
    /// <summary>The Set helpers of the view-model base: store and notify only on a real change.</summary>
    public class NotifyPropertyChangedBaseTests
    {
        private sealed class Model : NotifyPropertyChangedBase
        {
            private string name;
            /// <summary>
            /// Counts how often SetAndRun's action ran.
            /// </summary>
            public int Runs;

            public string Name
            {
                get => name;
                // No property name is passed, and the recorded event still says "Name", so
                // SetAndRun takes the caller's name. Its action runs only on a real change.
                set => SetAndRun(ref name, value, () => Runs++);
            }

            /// <summary>
            /// Returns true only when the stored value changed.
            /// </summary>
            public bool SetName(string value) => Set(ref name, value, nameof(Name));

            /// <summary>
            /// Raises "Name" and also "Title", a name with no property behind it.
            /// </summary>
            public bool SetNameAndTitle(string value) => SetAndNotifyChangedProperties(ref name, value, nameof(Name), "Title");
        }

        private static List<string> Record(Model model)
        {
            var names = new List<string>();
            model.PropertyChanged += (s, e) => names.Add(e.PropertyName);
            return names;
        }

        [Fact]
        public void Set_NotifiesOnChangeOnly()
        {
            var model = new Model();
            var names = Record(model);

            Assert.True(model.SetName("a"));
            // Setting the same value again returns false and raises no event.
            Assert.False(model.SetName("a"));

            Assert.Equal(new[] { "Name" }, names);
        }

        [Fact]
        public void SetAndRun_NamesTheCallerAndRunsOnChangeOnly()
        {
            var model = new Model();
            var names = Record(model);

            model.Name = "a";
            // Repeating the value neither runs the action nor notifies.
            model.Name = "a";

            Assert.Equal(1, model.Runs);
            Assert.Equal(new[] { "Name" }, names);
        }

        [Fact]
        public void SetAndNotifyChangedProperties_NotifiesEveryName()
        {
            var model = new Model();
            var names = Record(model);

            model.SetNameAndTitle("a");
            // The value is unchanged, so the second call adds no names.
            model.SetNameAndTitle("a");

            Assert.Equal(new[] { "Name", "Title" }, names);
        }
    }
}
