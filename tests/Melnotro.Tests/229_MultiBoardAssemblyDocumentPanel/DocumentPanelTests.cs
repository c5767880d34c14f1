/*
 * Tests the view models and repositories of the multi-board assembly document panel against host
 * interfaces built with HostObject.Of, from dictionaries that map member names to lambdas. A
 * server document is assembled as nested objects (document, data model, super-assembly list,
 * parts) so that AssemblyTreeViewModel can walk it. The tests then check tree captions and
 * filtering, and the state changes a tree item sends to its object state controller. They also
 * cover connection captions and their refresh, the rule that keeps one section plane enabled, and
 * the section view repository's reads and writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Tests.GalroZo;
using MultiBoardAssembly.DocumentPanel.Models.MultiboardAssemblyConfiguration;
using MultiBoardAssembly.DocumentPanel.Models.MultiboardAssemblyTree;
using MultiBoardAssembly.DocumentPanel.Services;
using MultiBoardAssembly.DocumentPanel.Services.MultiboardAssemblyConfiguration;
using MultiBoardAssembly.DocumentPanel.ViewModels.MultiboardAssemblyConfiguration;
using MultiBoardAssembly.DocumentPanel.ViewModels.MultiboardAssemblyTree;
using RT_MBA;
using RT_MBA.Controller;
using RT_MBA.DataModel;
using RT_MBA.Types;
using RT_MBA.ViewConfiguration;
using RT_SystemDesign.ECO;
using Xunit;

namespace Melnotro.Tests.MultiBoardAssemblyDocumentPanel
{
    public class DocumentPanelTests
    {
        /// <summary>
        /// A PCB part whose designator comes through its ECO properties. Designator and title may
        /// be empty or null to exercise the caption's fallback.
        /// </summary>
        private static IMBA_PartDataModel Part(string designator, string title, string path)
        {
            var eco = HostObject.Of<IMBA_ECOProperties>(new Dictionary<string, Func<object[], object>> { ["GetDesignator"] = _ => designator });
            return HostObject.Of<IMBA_PartDataModel>(new Dictionary<string, Func<object[], object>>
            {
                ["GetECOProperties"] = _ => eco,
                ["GetTitle"] = _ => title,
                ["GetDocumentPath"] = _ => path,
                ["GetPartType"] = _ => TMBAPartType.ptPCB,
            });
        }

        private static IMBA_ServerDocument Document(params IMBA_PartDataModel[] parts)
        {
            // GetItems receives the index as its first argument, so the list hands out parts by
            // position from 0 to GetCount - 1.
            var list = HostObject.Of<IMBA_ArrayList>(new Dictionary<string, Func<object[], object>>
            {
                ["GetCount"] = _ => parts.Length,
                ["GetItems"] = a => parts[(int)a[0]],
            });
            var model = HostObject.Of<IMBA_DocumentDataModel>(new Dictionary<string, Func<object[], object>> { ["GetSuperAssemblies"] = _ => list });
            return HostObject.Of<IMBA_ServerDocument>(new Dictionary<string, Func<object[], object>> { ["GetState_DataModel"] = _ => model });
        }

        [Fact]
        public void Tree_ShowsTheDocumentsParts_CaptionsHiddenSuffixAndFilter()
        {
            var tree = new AssemblyTreeViewModel();
            // The second part has no designator and no title, so its caption must fall back to the
            // file name of its path.
            tree.SetServerDocument(Document(Part("U1", "Main", "boards/Main.PcbDoc"), Part("", null, "boards/Daughter.PcbDoc")));

            // A caption is the designator, an en dash, the title, then the file name in
            // parentheses. For example, U1, Main and boards/Main.PcbDoc give "U1 – Main
            // (Main.PcbDoc)".
            Assert.Equal(new[] { "U1 – Main (Main.PcbDoc)", "Daughter.PcbDoc" }, tree.RootItems.Select(i => i.Caption));

            // Hiding an item appends " (hidden)" to its caption.
            tree.RootItems[1].IsVisible = false;
            Assert.Equal("Daughter.PcbDoc (hidden)", tree.RootItems[1].Caption);

            // "daughter" matches Daughter.PcbDoc despite the case difference and drops the Main
            // item. The hidden suffix stays on the match.
            tree.Filter = "daughter";
            Assert.Equal(new[] { "Daughter.PcbDoc (hidden)" }, tree.RootItems.Select(i => i.Caption));
        }

        [Fact]
        public void Tree_FilterKeepsTheItemsAboveAMatch()
        {
            // The design-mode tree comes with its own sample items, which the filter searches
            // below the roots.
            var tree = new AssemblyTreeViewModelDesignMode();
            tree.Filter = "PCB base";

            // A match deeper in the tree keeps its parent board, drops the parent's other children
            // and expands the parent so that the match is visible.
            var board = Assert.Single(tree.RootItems);
            Assert.Equal("PCB base (Main.PcbDoc)", Assert.Single(board.ChildrenCollection).Caption);
            Assert.True(board.IsExpanded);

            tree.Filter = "no such item";
            // With no match anywhere, even the roots disappear.
            Assert.Empty(tree.RootItems);
        }

        private class StateController : IMBA_ObjectStateController
        {
            public readonly List<string> Calls = new List<string>();
            /// <summary>
            /// Each call is recorded as kind=value, so the assert can read both what was sent and
            /// in which order.
            /// </summary>
            public void SetState(Guid argObjectId, TMBAObjectStateKind argStateKind, bool argValue) => Calls.Add(argStateKind + "=" + argValue);
        }

        [Fact]
        public void DataObject_SendsLockAndVisibilityChangesOnly_NeverSelection()
        {
            var controller = new StateController();
            var item = new GenericTreeItemDataObject { ObjectStateController = controller };

            // Setting IsLocked to true twice sends one call, because a value equal to the current
            // one is not forwarded.
            item.IsLocked = true;
            item.IsLocked = true;
            // IsVisible = true sends nothing, so visible is the starting value, while false goes
            // out. IsSelected never reaches the controller.
            item.IsVisible = true;
            item.IsVisible = false;
            item.IsSelected = true;

            Assert.Equal(new[] { "MBA_OSC_IS_LOCKED=True", "MBA_OSC_IS_VISIBLE=False" }, controller.Calls);
        }

        [Fact]
        public void ConnectionCaptions_NameTheTypeAndTheNet()
        {
            // The connection type follows the designator with its sdct prefix removed, so
            // sdctWireGroup shows as WireGroup.
            var logical = new LogicalConnectionViewModel(null, new LogicalConnectionDataObject { Designator = "J1", ConnectionType = TSdConnectionType.sdctWireGroup });
            Assert.Equal("J1 (WireGroup)", logical.Caption);

            // A physical connection without a net shows "No Net" in place of a net name.
            var physical = new PhysicalConnectionViewModel(null, new PhysicalConnectionDataObject { Designator = "W1" });
            Assert.Equal("W1 (No Net)", physical.Caption);
        }

        [Fact]
        public void ConnectionCaption_FollowsTheConnectionsNewDesignatorAndType()
        {
            var logical = new LogicalConnectionViewModel(null, new LogicalConnectionDataObject { Designator = "J1", ConnectionType = TSdConnectionType.sdctCable });
            string shown = null;
            // The caption is captured when PropertyChanged is raised for Caption, which proves the
            // change is announced and not only stored.
            logical.PropertyChanged += (s, e) => { if (e.PropertyName == nameof(logical.Caption)) shown = logical.Caption; };

            var eco = HostObject.Of<IMBA_ECOProperties>(new Dictionary<string, Func<object[], object>> { ["GetDesignator"] = _ => "J2" });
            // The new host model carries designator J2 and type sdctHarness. The view model reads
            // them through GetECOProperties and GetConnectionType.
            logical.UpdateObjectState(HostObject.Of<IMBA_ConnectionDataModel>(new Dictionary<string, Func<object[], object>>
            {
                ["GetECOProperties"] = _ => eco,
                ["GetConnectionType"] = _ => TSdConnectionType.sdctHarness,
            }));

            Assert.Equal("J2 (Harness)", shown);
        }

        private class PlaneRepository : IMultiboardAssemblyRepository<SectionViewPlaneOptionsDataObject>
        {
            public SectionViewPlaneOptionsDataObject Plane;
            public SectionViewPlaneOptionsDataObject Read() => Plane;
            public void Write(SectionViewPlaneOptionsDataObject dataObject) => Plane = dataObject;
        }

        [Fact]
        public void SectionPlane_TheLastEnabledPlaneCannotBeSwitchedOff()
        {
            int active = 1;
            // Each plane reads IsEnabled and CanDisable from its repository on Reload. The last
            // constructor argument returns how many planes are active.
            SectionOptionsPlaneViewModel Plane(bool enabled)
            {
                var plane = new SectionOptionsPlaneViewModel(new PlaneRepository { Plane = new SectionViewPlaneOptionsDataObject { IsEnabled = enabled, CanDisable = true } },
                    true, () => { }, () => active);
                plane.Reload();
                return plane;
            }

            // With one active plane that is enabled, CanDisable is false even though the data says
            // true, so at least one plane stays on. A disabled plane, or an enabled one among two
            // active planes, can still be switched.
            Assert.False(Plane(true).CanDisable);
            Assert.True(Plane(false).CanDisable);
            active = 2;
            Assert.True(Plane(true).CanDisable);
        }

        [Fact]
        public void SectionViewRepository_ReadsAndWritesTheStateAndCutout_ListsThePlanes()
        {
            var state = TMBASectionViewState.svFixed;
            var flip = true;
            // Two planes whose only member is their name. The repository reaches them through
            // GetState_PlaneCount and GetState_Plane by index.
            var planes = new[] { "X", "Y" }.Select(n => HostObject.Of<IMBA_SectionViewPlaneOptions>(new Dictionary<string, Func<object[], object>> { ["GetState_Name"] = _ => n })).ToArray();
            // The setters return null only because every lambda in the dictionary must return an
            // object.
            var source = HostObject.Of<IMBA_SectionViewConfiguration>(new Dictionary<string, Func<object[], object>>
            {
                ["GetState_SectionViewState"] = _ => state,
                ["SetState_SectionViewState"] = a => { state = (TMBASectionViewState)a[0]; return null; },
                ["GetState_FlipCutoutZone"] = _ => flip,
                ["SetState_FlipCutoutZone"] = a => { flip = (bool)a[0]; return null; },
                ["GetState_PlaneCount"] = _ => planes.Length,
                ["GetState_Plane"] = a => planes[(int)a[0]],
            });
            var repository = new MultiboardAssemblySectionViewRepository(source);

            var read = repository.Read();
            Assert.Equal(TMBASectionViewState.svFixed, read.SectionViewState);
            // FlipCutoutZone on the host shows up as IsInvertCuttout in the data object.
            Assert.True(read.IsInvertCuttout);

            // Writing sends both values back through the setters, which the lambdas store in the
            // captured state and flip variables.
            repository.Write(new SectionViewOptionsDataObject { SectionViewState = TMBASectionViewState.svOff, IsInvertCuttout = false });
            Assert.Equal(TMBASectionViewState.svOff, state);
            Assert.False(flip);

            // There is one repository per plane, in the host's index order.
            Assert.Equal(new[] { "X", "Y" }, repository.PlaneRepositories.Select(r => r.Read().Name));
        }
    }
}
