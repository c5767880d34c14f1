using System;
using System.IO;
using System.Linq;
using CollaborativeEditing.Enums;
using CollaborativeEditing.Helpers;
using CollaborativeEditing.ViewModels.Changes;
using Melnotro.Tests.GalroZo;
using Melnotro.Tests.HostTests;
using RT_Comparison.Interfaces;
using Xunit;
using Answers = System.Collections.Generic.Dictionary<string, System.Func<object[], object>>;
using SR = CollaborativeEditing.Resources.Resources;

namespace Melnotro.Tests.CollaborativeEditing
{
    /// <summary>
    /// Collaborative editing's Compare: the command on the host stand-in, and the rules by which the
    /// panel files the differences of a comparison into its change tree.
    /// </summary>
    public class CompareTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ce-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        static T Host<T>(Answers answers, params Type[] more) => HostObject.Of<T>(answers, more);

        /// <summary>
        /// The host joins the plug-in and runs Compare; the stand-in holds no workspace and never
        /// reports the design server's state, so the panel is not made and the command ends there.
        /// </summary>
        [Fact]
        public void CompareCommandRunsOnTheHostStandIn()
        {
            string plugin = HostRun.CopyPlugin("CollaborativeEditing.dll", dir);

            var (code, output) = HostRun.Run(plugin, "CollaborativeEditing:Compare=Mode=Latest|DocumentPath=" + Path.Combine(dir, "Board.PcbDoc"));

            Assert.True(code == 0, output);
            Assert.Contains("as module CollaborativeEditing", output);
        }

        static ICMP_ObjectDifference Diff(string kind, TCMP_ChangesKind changesKind, string text, params (string Name, string Old, string New)[] properties) =>
            Diff(kind, changesKind, text, null, null, 0, properties);

        static ICMP_ObjectDifference Diff(string kind, TCMP_ChangesKind changesKind, string text, string metadata = null, string group = null, int layer = 0,
            (string Name, string Old, string New)[] properties = null) =>
            Host<ICMP_ObjectDifference>(new Answers
            {
                ["GetMetadata"] = a => metadata,
                ["GetObjectGroup"] = a => group,
                ["GetOldLayerId"] = a => layer,
                ["GetNewLayerId"] = a => layer,
                ["GetObjectKind"] = a => kind,
                ["GetChangesKind"] = a => changesKind,
                ["GetDisplayText"] = a => text,
                ["GetName"] = a => text,
                ["GetHandle"] = a => text,
                ["GetId"] = a => (uint)text.GetHashCode(),
                ["GetPropertyDifferenceCount"] = a => properties?.Length ?? 0,
                ["GetPropertyDifference"] = a => Host<ICMP_SimplePropertyDifference>(new Answers
                {
                    ["GetName"] = b => properties[(int)a[0]].Name,
                    ["GetOldValue"] = b => properties[(int)a[0]].Old,
                    ["GetNewValue"] = b => properties[(int)a[0]].New,
                }, typeof(ICMP_PropertyDifference)),
            });

        /// <summary>
        /// How the panel files a comparison's differences (the repository it asks for them needs
        /// WPF, which Mono lacks, so the rules are run as its compare runs them): polygon cutouts
        /// are left out, rules and objects on copper, silkscreen or the board go to their groups,
        /// the others to their kind's; a group lists its changes by kind of change, then by name
        /// with its number (R2 before R10).
        /// </summary>
        [Fact]
        public void DifferencesAreGroupedAndSortedAsThePanelListsThem()
        {
            var cutout = Diff("Region", TCMP_ChangesKind.Added, "Region 1", metadata: "{\"RegionKind\":1}");
            Assert.True(cutout.NeedSkipChange());
            Assert.False(Diff("Region", TCMP_ChangesKind.Added, "Region 2", metadata: "{\"RegionKind\":0}").NeedSkipChange());

            Assert.Equal(SR.DataModel_Rules, Diff("RuleClearance", TCMP_ChangesKind.Updated, "Clearance", group: "Rules").GetGroupName());
            Assert.Equal(SR.DataModel_Copper, Diff("Track", TCMP_ChangesKind.Updated, "Track 1", layer: (int)global::PCB.V7_Layer.V6ToV7(RT_PCB.TV6_Layer.eTopLayer).ID).GetGroupName());
            Assert.Equal(SR.DataModel_Silkscreen, Diff("Text", TCMP_ChangesKind.Updated, "Text 1", layer: (int)global::PCB.V7_Layer.V6ToV7(RT_PCB.TV6_Layer.eTopOverlay).ID).GetGroupName());
            Assert.Equal(SR.DataModel_Board, Diff("BoardShape", TCMP_ChangesKind.Updated, "Board Shape").GetGroupName());

            var components = new[]
            {
                Diff("Component", TCMP_ChangesKind.Updated, "Component R10", ("Comment", "10k", "22k")),
                Diff("Component", TCMP_ChangesKind.Added, "Component R2"),
                Diff("Component", TCMP_ChangesKind.Updated, "Component R2"),
            };
            Assert.Equal(SR.DataModel_Components, components[0].GetGroupName());
            var group = new ChangesGroupViewModel(components[0].GetGroupName());
            foreach (var component in components)
                group.Changes.Add(new ChangeViewModel(component, ViewModelKind.Object));
            group.SortChanges();

            Assert.Equal(new[] { components[1], components[2], components[0] }, group.Changes.Cast<ChangeViewModel>().Select(c => c.GetObjectDifference()));
            Assert.Equal(new[] { ChangesKind.Added, ChangesKind.Modified, ChangesKind.Modified }, group.Changes.Select(c => c.ChangesKind).ToArray());
            var comment = (ChangeParametersViewModel)((ChangeViewModel)group.Changes[2]).Changes.Single();
            Assert.Equal(("10k ➝ ", "22k"), (comment.ValueBefore, comment.ValueAfter));
        }
    }
}
