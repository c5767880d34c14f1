/*
 * Checks that the interactive-process factory, resolved from a Unity adapter as a singleton,
 * builds the process registered for a context's type and returns null for a context type that has
 * none. AlwaysConfirm is registered for the confirmation context. CreateFor therefore returns it
 * bound to the given question, and Run writes its result into that same object, where the test
 * reads it.
 */
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Composition.Unity;
using Melnotro.Infrastructure.Interactivity;
using Melnotro.Infrastructure.Interactivity.Confirmation;
using Melnotro.Infrastructure.Wpf.Composition;
using Melnotro.Infrastructure.Wpf.Interactivity;
using Xunit;

namespace Melnotro.Tests.MelnotroInfrastructureWpf
{
    public class InteractiveProcessFactoryTests
    {
        /// <summary>
        /// Minimal process that finishes at once without asking, so no UI is needed.
        /// </summary>
        private class AlwaysConfirm : InteractiveProcessBase<ConfirmationProcessContext>
        {
            public AlwaysConfirm(ConfirmationProcessContext context, IDIContainer container) : base(context, container) { }

            public override void Run() => Context.Result = ConfirmationResult.Confirmed;
        }

        [Fact]
        public void The_factory_runs_the_process_registered_for_the_context_and_has_none_for_other_contexts()
        {
            using var container = new UnityContainerAdapter();
            container.Configure(c => c.RegisterType<IInteractiveProcessFactory, InteractiveProcessFactory>(LifetimePolicy.Singleton)
                                      .RegisterType<IInteractiveProcess<ConfirmationProcessContext>, AlwaysConfirm>());
            var factory = container.Resolve<IInteractiveProcessFactory>();
            var question = new ConfirmationProcessContext("Delete layer", "Delete the layer?");

            var process = factory.CreateFor(question);
            process.Run();

            Assert.Same(question, process.Context);
            Assert.Equal(ConfirmationResult.Yes, question.Result);
            // Nothing is registered for the message context, so the factory returns null instead
            // of throwing.
            Assert.Null(factory.CreateFor(new MessageProcessContext("Info", "Done", MessageType.Information)));
        }
    }
}
