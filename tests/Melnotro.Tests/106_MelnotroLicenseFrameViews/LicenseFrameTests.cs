using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Autofac;
using Melnotro.License.FrameViews.Bootstrap;
using Melnotro.License.FrameViews.Infrastructure.ViewModels;
using Melnotro.License.FrameViews.LicenseRequest;
using Melnotro.License.FrameViews.Models.Licenses;
using Melnotro.License.FrameViews.Repositories;
using Melnotro.Tests.HostTests;
using RT_LicenseManagement;
using Xunit;

namespace Melnotro.Tests.LicenseFrameViews
{
    /// <summary>
    /// Part 106, the licence management frame, on the host stand-in, whose licence manager has no
    /// licence and refuses every request: no licence check is passed.
    /// </summary>
    public class LicenseFrameTests
    {
        [Fact]
        public void The_host_asks_for_the_frame_and_it_stops_at_WPF_under_Mono()
        {
            var (code, output) = HostRun.Run("--licence-frame", Path.Combine(HostRun.OutputFolder, "Melnotro.License.FrameViews.dll"));

            Assert.True(code == 3, output);
            Assert.Contains("Host: licence frame could not be shown: FileNotFoundException: Could not load file or assembly 'PresentationFramework", output);
        }

        /// <summary>
        /// What the frame's entry does before it builds its view (Entry.GetFrameView): the container
        /// its bootstrap fills, the repository over the host's licence manager; the licences come
        /// back none, the sign-in and the trial are refused, and the content view models (WPF collection views)
        /// stop under Mono.
        /// </summary>
        [Fact]
        public async Task The_frame_loads_no_licence_from_the_host_and_sign_in_and_trial_are_refused()
        {
            var output = new StringWriter();
            DXP.GlobalVars.Client = new Host.HostClient(output, null, new Dictionary<string, string>());
            try
            {
                var builder = new ContainerBuilder();
                ContainerServiceProvider.Register(builder);
                using (var container = builder.Build())
                {
                    var repository = container.Resolve<IRepository>();
                    repository.Initialize(new Host.HostLicenseUIManager(output));
                    repository.SubscribeChangesAndRefresh();

                    Assert.Empty(await repository.GetAvailableLicenses());
                    Assert.False(repository.HasLicenses());
                    Assert.False(repository.SignInToMelnotroAccount());
                    Assert.False(repository.ConnectToPrivateServer());
                    Assert.False(repository.GetViewerLicense());
                    Assert.False(await repository.RequestTrialLicense());

                    var mainViewModel = container.Resolve<IMainViewModel>();
                    var stop = Record.Exception(() => mainViewModel.Initialize(container.Resolve<IEnumerable<IContentViewModel>>()));
                    Assert.Contains("PresentationFramework", stop?.ToString());
                }
                Assert.Equal(new[]
                {
                    "Host: licence manager: licence information refreshed (no licences)",
                    "Host: licence manager: no licences",
                    "Host: licence manager: no licences",
                    "Host: licence manager: account sign-in refused",
                    "Host: licence manager: private server connection refused",
                    "Host: licence manager: viewer licence refused",
                    "Host: licence manager: trial licence refused",
                }, output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
            }
            finally
            {
                DXP.GlobalVars.Client = null;
            }
        }

        /// <summary>A licence has no free seat only when every seat is taken and it is not in use or roaming.</summary>
        [Theory]
        [InlineData(LicenseUsage.Available, 2, true)]
        [InlineData(LicenseUsage.None, 2, true)]
        [InlineData(LicenseUsage.InUse, 2, false)]
        [InlineData(LicenseUsage.Available, 1, false)]
        public void No_seats_when_all_are_taken_and_the_licence_is_not_used_here(LicenseUsage usage, int seatsTaken, bool noSeats)
        {
            // The licence type's placeholder viewer licence names the client's product.
            DXP.GlobalVars.Client = new Host.HostClient(TextWriter.Null, null, new Dictionary<string, string>());
            try
            {
                var license = new Melnotro.License.FrameViews.Models.Licenses.License { SeatsCount = 2, Usage = usage };
                for (int i = 0; i < seatsTaken; i++)
                    license.AddSeat(new Seat());

                Assert.Equal(noSeats, license.NoSeats);
            }
            finally
            {
                DXP.GlobalVars.Client = null;
            }
        }

        /// <summary>
        /// The store's allowed operations are kept per licence id, found whatever the case; a
        /// licence the store did not answer for, or without an id, is allowed nothing.
        /// </summary>
        [Fact]
        public void Allowed_operations_are_kept_per_licence_and_none_for_others()
        {
            var cache = new LicenseAllowedOperationsCache();
            cache.Update(new[] { "lic-a", "lic-b" }, new List<LicenseAllowedOperations>
            {
                new LicenseAllowedOperations { LicenseId = "LIC-A", EligibilityOperations = new[] { (int)TLicenseOperation.Renew } },
            });

            Assert.True(cache.IsOperationAllowed("lic-a", TLicenseOperation.Renew));
            Assert.False(cache.IsOperationAllowed("lic-a", TLicenseOperation.AddSeat));
            Assert.False(cache.IsOperationAllowed("lic-b", TLicenseOperation.Renew));
            Assert.False(cache.IsOperationAllowed(null, TLicenseOperation.Renew));
        }
    }
}
