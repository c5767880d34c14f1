/*
 * Runs a ChoiceProcess with a bare container adapter and nothing registered in it. The process
 * replaces whatever option is selected with the scope's DefaultAutomaticOptionId.
 */
using Melnotro.Infrastructure.Composition.Unity;
using Melnotro.Infrastructure.Interactivity.Choice;
using Melnotro.Infrastructure.Wpf.Interactivity.Choice;
using Xunit;

namespace Melnotro.Tests.MelnotroInfrastructureWpf
{
    public class ChoiceProcessTests
    {
        [Fact]
        public void Without_a_user_the_choice_takes_the_default_automatic_option()
        {
            var scope = new ChoiceScope("Make stack symmetric", null, "The stack is not symmetric.");
            scope.Options.Add(new ChoiceOption("MirrorTopHalfDown", "Mirror the top half down"));
            scope.Options.Add(new ChoiceOption("MirrorAllUp", "Mirror all up"));
            scope.DefaultAutomaticOptionId = "MirrorTopHalfDown";
            // A different option is preselected, so the assertion shows Run overwrote it.
            scope.SelectedOptionId = "MirrorAllUp";

            new ChoiceProcess(new ChoiceContext(scope), new UnityContainerAdapter()).Run();

            Assert.Equal("MirrorTopHalfDown", scope.SelectedOptionId);
        }
    }
}
