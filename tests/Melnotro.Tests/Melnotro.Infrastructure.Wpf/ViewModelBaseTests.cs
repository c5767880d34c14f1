/*
 * Exercises the view-model base through NameViewModel, which mirrors a Source object's Name.
 * Create resolves the view model from a container holding the Source and a constructor override
 * for the suffix, then calls Initialize, which runs UpdateFromSourceCore once. Setting Name goes
 * through SetAndNotify. Changes coming from the source only notify, while user edits also run the
 * write action that pushes the value back through UpdateSource. Refreshes can be batched inside
 * update-from-source scopes.
 */
using System;
using System.Collections.Generic;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Composition.Unity;
using Melnotro.Infrastructure.Wpf;
using Xunit;

namespace Melnotro.Tests.MelnotroInfrastructureWpf
{
    public class ViewModelBaseTests
    {
        public class Source
        {
            public string Name = "board";
        }

        public class NameViewModel : ViewModelBase
        {
            private readonly Source source;
            private string name;

            public NameViewModel(IDIContainer container, Source source, string suffix) : base(container)
            {
                this.source = source;
                Suffix = suffix;
            }

            public string Suffix { get; }
            public int Refreshes;
            public int NameChanges;
            public int Writes;

            public string Name
            {
                get => name;
                // The write action reads the field, which already holds the new value: setting
                // "top" leaves source.Name as "top". Writes counts write-backs, and NameChanges
                // counts every real change.
                set => SetAndNotify(ref name, value, nameof(Name), () => { Writes++; UpdateSource("Rename", () => source.Name = name); },
                    onChangedMethod: () => NameChanges++);
            }

            /// <summary>
            /// The source is changed before the throw, so after the failure the refresh from the
            /// source shows "bottom".
            /// </summary>
            public void Rename(string value, Action<Exception> onError) =>
                UpdateSource("Rename", () => { source.Name = value; throw new InvalidOperationException("read-only"); }, onError);

            public IDisposable Scope() => NewUpdateFromSourceScope();

            protected override Type RequiredSettingsType => typeof(List<string>);

            protected override object CreateDefaultSettings() => new List<string> { "default" };

            /// <summary>
            /// Assigning Name here goes through the setter, so it counts as a change; being a
            /// refresh from the source, it does not count as a write.
            /// </summary>
            protected override void UpdateFromSourceCore(bool initializing)
            {
                Refreshes++;
                Name = source.Name;
            }
        }

        private static NameViewModel Create(Source source)
        {
            var container = new UnityContainerAdapter();
            container.Configure(c => c.RegisterInstance(typeof(Source), null, source, LifetimePolicy.Singleton));
            // The container supplies the IDIContainer and Source parameters, and the override
            // fills the string parameter named suffix.
            var viewModel = new ViewModelFactory(container).Create<NameViewModel>(new CtorParameterOverride("suffix", "-a"));
            viewModel.Initialize();
            return viewModel;
        }

        [Fact]
        public void The_factory_builds_the_view_model_from_the_container_and_the_overrides()
        {
            var source = new Source();

            var viewModel = Create(source);

            Assert.Equal("-a", viewModel.Suffix);
            Assert.Equal("board", viewModel.Name);
        }

        [Fact]
        public void Values_from_the_source_are_not_written_back_but_user_edits_are()
        {
            var source = new Source();
            var viewModel = Create(source);
            // The initial load changed Name once and wrote nothing back.
            Assert.Equal((1, 0), (viewModel.NameChanges, viewModel.Writes));

            viewModel.Name = "top";

            Assert.Equal("top", source.Name);
            Assert.Equal((2, 1), (viewModel.NameChanges, viewModel.Writes));
            viewModel.Name = "top";
            // Setting the same value again is no change, so neither counter moves.
            Assert.Equal((2, 1), (viewModel.NameChanges, viewModel.Writes));
        }

        [Fact]
        public void Nested_scopes_refresh_the_view_once_when_the_outermost_closes()
        {
            var source = new Source();
            var viewModel = Create(source);
            int before = viewModel.Refreshes;

            using (viewModel.Scope())
            {
                using (viewModel.Scope())
                {
                    source.Name = "inner";
                }
                // Closing the inner scope alone does not refresh.
                Assert.Equal(before, viewModel.Refreshes);
            }

            Assert.Equal(before + 1, viewModel.Refreshes);
            Assert.Equal("inner", viewModel.Name);
        }

        [Fact]
        public void A_failed_source_update_goes_to_the_error_action_and_the_view_shows_the_source()
        {
            var source = new Source();
            var viewModel = Create(source);
            Exception error = null;

            viewModel.Rename("bottom", ex => error = ex);

            Assert.IsType<InvalidOperationException>(error);
            Assert.Equal("bottom", viewModel.Name);
            // Without an error action, the exception reaches the caller.
            Assert.Throws<InvalidOperationException>(() => viewModel.Rename("x", null));
        }

        [Fact]
        public void Settings_start_from_the_default_and_refuse_another_type()
        {
            var viewModel = Create(new Source());

            Assert.Equal(new List<string> { "default" }, (List<string>)viewModel.Settings);
            // Settings must be of RequiredSettingsType, which is List<string> here, so a string is
            // refused.
            Assert.Throws<ArgumentException>(() => viewModel.Settings = "text");
        }
    }
}
