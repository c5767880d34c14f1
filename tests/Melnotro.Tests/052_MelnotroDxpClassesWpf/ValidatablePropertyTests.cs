/*
 * Checks the validation base class. A validator registered for a property runs on every Set, and
 * its non-null message becomes that property's single error. ErrorsChanged fires each time the
 * property's error state turns on or off.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Dxp.Classes.Wpf;
using Xunit;

namespace Melnotro.Tests.DxpClassesWpf
{
    /// <summary>
    /// Part 052: a property's validator runs on each assignment; its message is the property's one
    /// error until it answers null again.
    /// </summary>
    public class ValidatablePropertyTests
    {
        private sealed class Model : ValidatableNotifyPropertyChangedBase
        {
            private string name;

            /// <summary>
            /// The validator reads the backing field, so Set must store the new value before it
            /// runs; otherwise the old value would be judged.
            /// </summary>
            public Model() => RegisterPropertyValidator(nameof(Name), () => string.IsNullOrEmpty(name) ? "Name is required" : null);

            public string Name { get => name; set => Set(ref name, value); }
        }

        [Fact]
        public void Validator_message_is_the_error_until_the_value_is_valid()
        {
            var model = new Model();
            var changed = new List<string>();
            model.ErrorsChanged += (_, e) => changed.Add(e.PropertyName);

            model.Name = "";
            Assert.True(model.HasErrors);
            // GetErrors returns an untyped sequence, so it is cast to strings before comparing
            // with the one expected message.
            Assert.Equal(new[] { "Name is required" }, model.GetErrors(nameof(Model.Name)).Cast<string>());

            model.Name = "R1";
            Assert.False(model.HasErrors);
            Assert.Null(model.GetErrors(nameof(Model.Name)));
            // Two events fire, one for gaining the error and one for losing it. Once the value is
            // valid, GetErrors answers null, not an empty sequence.
            Assert.Equal(new[] { "Name", "Name" }, changed);
        }
    }
}
