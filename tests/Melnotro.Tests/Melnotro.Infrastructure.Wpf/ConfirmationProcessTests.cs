/*
 * Runs a ConfirmationProcess with a bare container adapter and checks that it ends with the
 * context's Result set to Confirmed.
 */
using Melnotro.Infrastructure.Composition.Unity;
using Melnotro.Infrastructure.Interactivity.Confirmation;
using Melnotro.Infrastructure.Wpf.Interactivity.Confirmation;
using Xunit;

namespace Melnotro.Tests.MelnotroInfrastructureWpf
{
    public class ConfirmationProcessTests
    {
        [Fact]
        public void Without_a_user_the_confirmation_is_accepted()
        {
            // The two strings are the confirmation's title and its message text.
            var context = new ConfirmationProcessContext("Switch off flex", "Flex layers will be removed.");

            new ConfirmationProcess(context, new UnityContainerAdapter()).Run();

            Assert.Equal(ConfirmationResult.Confirmed, context.Result);
        }
    }
}
