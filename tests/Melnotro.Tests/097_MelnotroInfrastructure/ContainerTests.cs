/*
 * Tests the Unity-based container adapter and the validator provider built on it. Registrations go
 * in through Configure, objects come out of Resolve, ResolveAll and TryResolve, and a lifetime
 * policy decides whether resolves share an object across child containers or only within one
 * container. Constructor arguments come from overrides first, then from the container, then from
 * parameter defaults. Disposing the container disposes what it created but not instances handed to
 * it.
 */
using System;
using System.Linq;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Composition.Unity;
using Melnotro.Infrastructure.Validation;
using Xunit;

namespace Melnotro.Tests.MelnotroInfrastructure
{
    public class ContainerTests
    {
        public interface IClock { }

        /// <summary>
        /// Disposed records the call, so the tests can see which objects the container disposed.
        /// </summary>
        public class Clock : IClock, IDisposable
        {
            public bool Disposed { get; private set; }
            public void Dispose() => Disposed = true;
        }

        public interface IReport { string Title { get; } IClock Clock { get; } }

        public class Report : IReport
        {
            /// <summary>
            /// The default title keeps Report resolvable without a title registration; an override
            /// named "title" replaces it.
            /// </summary>
            public Report(IClock clock, string title = "untitled")
            {
                Clock = clock;
                Title = title;
            }

            public string Title { get; }
            public IClock Clock { get; }
        }

        [Fact]
        public void Lifetimes_decide_which_resolves_share_an_object_and_a_child_sees_and_can_override_its_parent()
        {
            using var root = new UnityContainerAdapter();
            // Singleton shares one clock between root and child; PerContainer gives each container
            // its own report.
            root.Configure(c => c.RegisterType<IClock, Clock>(LifetimePolicy.Singleton)
                                 .RegisterType(typeof(IReport), typeof(Report), null, LifetimePolicy.PerContainer));
            var child = root.CreateChildContainer();

            Assert.Same(root.Resolve<IClock>(), child.Resolve<IClock>());
            Assert.Same(root.Resolve<IReport>(), root.Resolve<IReport>());
            // The child has no IReport registration of its own, yet gets a new report through the
            // root's PerContainer registration.
            Assert.NotSame(root.Resolve<IReport>(), child.Resolve<IReport>());

            // Registering in the child shadows the root's IReport for the child only; transient
            // makes a new report on each resolve.
            child.Configure(c => c.RegisterType<IReport, Report>(LifetimePolicy.Transient, new CtorParameterOverride("title", "child")));
            Assert.Equal("child", child.Resolve<IReport>().Title);
            Assert.Equal("untitled", root.Resolve<IReport>().Title);
        }

        [Fact]
        public void Constructor_parameters_come_from_overrides_then_the_container_then_their_defaults_and_disposal_reaches_owned_objects_only()
        {
            var given = new Clock();
            var root = new UnityContainerAdapter();
            // The two named IReport registrations are the only ones for IReport; the Report
            // resolves below go to the concrete, unregistered type.
            root.Configure(c => c.RegisterType<IClock, Clock>(LifetimePolicy.Singleton)
                                 .RegisterType<IReport, Report>("daily", new CtorParameterOverride("title", "Daily"))
                                 .RegisterType<IReport, Report>("weekly"));

            var report = root.Resolve<Report>(new CtorParameterOverride("title", "Now"));
            // ResolveAll yields both named registrations: "daily" gets its override and "weekly"
            // falls back to the default, so sorted they read Daily, untitled.
            var all = root.ResolveAll<IReport>().Select(r => r.Title).OrderBy(t => t);
            // Overriding clock by name bypasses the singleton, so other.Clock is given, an object
            // the container never made.
            var other = root.Resolve<Report>(new CtorParameterOverride("clock", given));

            Assert.Equal("Now", report.Title);
            Assert.Same(root.Resolve<IClock>(), report.Clock);
            Assert.Equal(new[] { "Daily", "untitled" }, all);
            Assert.Same(given, other.Clock);
            // Nothing is registered for IComparable, so TryResolve gives null, whereas Resolve of
            // an unknown name on the next line throws.
            Assert.Null(root.TryResolve<IComparable>());
            Assert.Throws<InvalidOperationException>(() => root.Resolve<IReport>("monthly"));

            var owned = (Clock)root.Resolve<IClock>();
            // Disposal reaches the singleton clock the container made, but not given, which only
            // came in through an override.
            root.Dispose();
            Assert.True(owned.Disposed);
            Assert.False(given.Disposed);
        }

        [Fact]
        public void An_external_object_stays_for_its_registration_even_when_nothing_else_holds_it_and_is_not_disposed()
        {
            var root = new UnityContainerAdapter();
            // The clock is created inline, so only the registration refers to it; the forced
            // collection below would reclaim it if the registration did not keep it alive.
            root.Configure(c => c.RegisterInstance(typeof(IClock), "external", new Clock(), LifetimePolicy.External));
            GC.Collect();
            GC.WaitForPendingFinalizers();

            var clock = Assert.IsType<Clock>(root.Resolve<IClock>("external"));
            root.Dispose();
            Assert.False(clock.Disposed);
        }

        public class Part { public string Name; }

        /// <summary>
        /// Validates a Part under a string context; the error text begins with the context, so
        /// "Board" appears in the message.
        /// </summary>
        private class NameRequired : ValidatorBase<Part, string>
        {
            public NameRequired(Part objectToValidate, string validationContext) : base(objectToValidate, validationContext) { }

            public override IValidationResult Validate()
            {
                var result = new ValidationResult<string>(ValidationContext);
                if (string.IsNullOrEmpty(ObjectToValidate.Name))
                    result.Add(new ValidationAnnotation(ObjectToValidate, nameof(Part.Name), ValidationContext + ": name required", ValidationSeverity.Error));
                return result;
            }
        }

        private class PartValidators : ValidatorProvider
        {
            public PartValidators(IDIContainer container) : base(container)
            {
                // This registration belongs to the provider; the last assertion of the test below
                // expects the root container passed in to stay without it.
                Configure(c => c.RegisterType<IValidator<Part, string>, NameRequired>());
            }
        }

        [Fact]
        public void A_provider_makes_the_registered_validator_for_the_object_and_context_and_has_none_for_other_types()
        {
            using var root = new UnityContainerAdapter();
            root.Configure(c => c.RegisterType<IValidatorProvider, PartValidators>(LifetimePolicy.Singleton));
            var provider = root.Resolve<IValidatorProvider>();
            var part = new Part();

            var result = provider.GetValidatorFor(part, "Board").Validate();

            Assert.Equal("Board: name required", result.GetErrorsForTarget(part).Single().Content);
            // No validator is registered for an int context, so the provider returns null rather
            // than throwing.
            Assert.Null(provider.GetValidatorFor(part, 42));
            Assert.False(root.IsRegistered<IValidator<Part, string>>());
        }
    }
}
