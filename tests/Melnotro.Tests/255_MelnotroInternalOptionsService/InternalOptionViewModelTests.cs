using System.Collections.Generic;
using System.Linq;
using Melnotro.InternalOptions.Service;
using Melnotro.InternalOptions.Service.Common;
using Melnotro.InternalOptions.Service.ViewModel;
using Xunit;

namespace Melnotro.Tests.InternalOptionsService
{
    /// <summary>
    /// Part 255: the options page makes each option's view model by the option's type; a yes/no
    /// option toggles on a double click, each change is written to the options at once, and a reset
    /// writes the default back; an option of a type the page does not know has no view model.
    /// </summary>
    public class InternalOptionViewModelTests
    {
        private sealed class Repository : IInternalOptionsRepository
        {
            public readonly Dictionary<string, object> Values = new Dictionary<string, object> { ["PCB.UseDirectX"] = false, ["PCB.Color"] = "red" };
            public readonly List<string> Writes = new List<string>();

            public IEnumerable<string> GetOptions() => Values.Keys;
            public string GetOptionType(string optionName) => optionName == "PCB.Color" ? "color" : "bool";
            public string GetOptionDescription(string optionName) => "[Open Beta] Draws with DirectX.";
            public bool GetOptionBetaState(string optionName) => false;
            public bool GetOptionDevState(string optionName) => false;
            public bool GetOptionReleasedState(string optionName) => false;
            public T ReadValue<T>(string optionName) => (T)Values[optionName];
            public T ReadDefaultValue<T>(string optionName) => default;
            public void WriteValue<T>(string optionName, T value) => Writes.Add($"{optionName}={value}");
            public bool GetIsBetaFeaturesEnabled() => true;
            public bool GetIsDevFeaturesEnabled() => false;
            public bool GetAllowBetaFeatures() => true;
            public void SetAllowBetaFeatures(bool value) { }
        }

        [Fact]
        public void Yes_no_option_toggles_on_double_click_and_resets_to_its_default()
        {
            var repository = new Repository();
            var factory = new InternalOptionViewModelFactory(repository);

            var option = factory.CreateOptionViewModel("PCB.UseDirectX");

            Assert.IsType<InternalOptionBooleanViewModel>(option);
            Assert.True(option.IsOpenBetaFeature);
            Assert.True(option.IsDefault);
            option.RowDoubleClickCommand.Execute(null);
            Assert.Equal(true, option.EditValue);
            Assert.False(option.IsDefault);
            Assert.True(option.IsModified);
            option.ResetChanges();
            Assert.Equal(new[] { "PCB.UseDirectX=True", "PCB.UseDirectX=False" }, repository.Writes);
            Assert.Throws<KeyNotFoundException>(() => factory.CreateOptionViewModel("PCB.Color"));
        }
    }
}
