/*
 * Tests GetModelChoices on a component whose choice list is built from stub host objects, where
 * each choice answers only with its required model's kind. The list answers Count and Get by
 * index, and the component hands out that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.PinsPanel.Infrastructure;
using Melnotro.Tests.GalroZo;
using Rt_ComponentLibrary;
using Xunit;

namespace Melnotro.Tests.PinsPanel
{
    /// <summary>
    /// A component's model choices as the pins panel reads them from the host's choice list.
    /// </summary>
    public class PinsPanelExtensionTests
    {
        private static IModelChoice Choice(string kind)
        {
            var model = HostObject.Of<IRequiredModel>(new Dictionary<string, Func<object[], object>> { ["GetModelKind"] = _ => kind });
            return HostObject.Of<IModelChoice>(new Dictionary<string, Func<object[], object>> { ["GetRequiredModel"] = _ => model });
        }

        [Fact]
        public void Choices_are_kept_by_model_kind_ignoring_case()
        {
            var choices = new[] { Choice("PCBLIB"), Choice("SIM"), Choice("SchLib") };
            var list = HostObject.Of<IModelChoiceList>(new Dictionary<string, Func<object[], object>>
            {
                ["Count"] = _ => choices.Length,
                ["Get"] = a => choices[(int)a[0]],
            });
            var component = HostObject.Of<IComponentDefinition>(new Dictionary<string, Func<object[], object>> { ["ModelChoices"] = _ => list });

            // Kinds match regardless of case and results keep the list's order: PCBLIB and SchLib
            // are kept and SIM is dropped.
            Assert.Equal(new[] { choices[0], choices[2] }, component.GetModelChoices("pcblib", "SCHLIB").ToArray());
            // An explicit empty kind list yields no choices, while the call with no kinds below
            // yields all three.
            Assert.Empty(component.GetModelChoices(new string[0]));
            Assert.Equal(3, component.GetModelChoices().Count());
        }
    }
}
