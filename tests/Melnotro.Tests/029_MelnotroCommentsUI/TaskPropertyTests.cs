using System.Collections.Generic;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.UI.ViewModels.TaskProperties;
using Xunit;

namespace Melnotro.Tests.CommentsUI
{
    /// <summary>
    /// The fields of a tracker task as the task dialog edits them: what makes a field valid and
    /// what it reports when its value changes.
    /// </summary>
    public class TaskPropertyTests
    {
        private static PropertyDefinitionModel Field(PropertyModel value, bool required = false, params string[] options) => new PropertyDefinitionModel
        {
            Id = "F-1",
            Name = "Field",
            Required = required,
            Value = value,
            Options = options.Length == 0 ? null : new List<string>(options).ConvertAll(o => new AllowedValueModel { Id = o, Name = o }),
        };

        [Fact]
        public void A_number_field_takes_whole_numbers_and_a_required_one_a_value()
        {
            var number = new TaskNumberPropertyViewModel(Field(new NumberPropertyModel(), required: true));
            Assert.False(number.IsValid);
            Assert.EndsWith(" *", number.Label);

            number.NumberValue = "1.5";
            Assert.True(number.HasErrors);
            Assert.False(number.IsValid);

            number.NumberValue = "12";
            Assert.True(number.IsValid);
        }

        [Fact]
        public void Ticking_a_checkbox_option_gives_the_field_its_value_and_reports_the_option()
        {
            var field = new TaskMultiselectCheckboxPropertyViewModel(Field(new MultiselectCheckboxPropertyModel(), true, "A", "B"));
            var changed = new List<string>();
            field.ValueChanged += (sender, e) => changed.Add(e.PropertyId + "=" + e.ValueId);
            Assert.False(field.HasValue);

            field.Options[1].IsSelected = true;

            Assert.True(field.HasValue);
            Assert.Equal(new[] { "F-1=B" }, changed);
        }
    }
}
