/*
 * Builds two in-memory PCB boards from fakes that answer the host's board interfaces, and runs the
 * comparer from TeldeZa.Pcb's Factory over them through a fake client. Compare wires the client so
 * that opening each path returns its board, and turns off by option the board-level collections
 * the fakes cannot answer. AllPrimitives then picks the "All Primitives" collection out of the
 * root difference. The tests check how primitives pair by unique id, how a clearance matrix rule
 * reports its cell and layer entries as nested items, and that moving a hidden text is not a
 * change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Tests.GalroZo;
using PCBInterfaces;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_PCB;
using RT_Workspace;
using TeldeZa.Contracts.Differences;
using TeldeZa.Contracts.Implementation;
using Xunit;
using Answers = System.Collections.Generic.Dictionary<string, System.Func<object[], object>>;

namespace Melnotro.Tests.TeldeZaPcb
{
    /// <summary>
    /// The PCB comparer as the comparison server hands it out (TeldeZa.Pcb's Factory): two boards
    /// the host holds, compared into their document changes.
    /// </summary>
    public class PcbComparerTests : IDisposable
    {
        /// <summary>
        /// The comparer reads feature switches from the static DXP.GlobalVars.Client, so the fake
        /// is cleared after each test.
        /// </summary>
        public void Dispose() => DXP.GlobalVars.Client = null;

        /// <summary>
        /// Shorthand for HostObject.Of, with any further interfaces passed through.
        /// </summary>
        static T Host<T>(Answers answers, params Type[] more) => HostObject.Of<T>(answers, more);

        /// <summary>
        /// A free track. The unique id string pairs it across boards, while the local id differs
        /// per board. That is why T2 pairs even though its local id goes from 2 to 12.
        /// </summary>
        static IPCB_Primitive Track(string id, uint localId, int width) => Host<IPCB_Track>(new Answers
        {
            ["GetState_ObjectID"] = a => TObjectId.eTrackObject,
            ["GetState_ViewableObjectID"] = a => TViewableObjectID.eViewableObject_Track,
            ["GetState_UniqueId"] = a => id,
            ["IsFreePrimitive"] = a => true,
            ["GetState_Width"] = a => width,
            ["GetLocalUniqueID"] = a => localId,
        }, typeof(IPCB_Primitive2), typeof(IPCB_Primitive3));

        /// <summary>A free text at the given x, hidden or shown.</summary>
        static IPCB_Primitive Text(string id, uint localId, int x, bool hidden) => Host<IPCB_Text>(new Answers
        {
            ["GetState_ObjectID"] = a => TObjectId.eTextObject,
            ["GetState_ViewableObjectID"] = a => TViewableObjectID.eViewableObject_Text,
            ["GetState_UniqueId"] = a => id,
            ["IsFreePrimitive"] = a => true,
            ["GetState_UnderlyingString"] = a => "Note",
            ["GetState_SnapPointX"] = a => x,
            ["IsHidden_IPCB_Text"] = a => hidden,
            ["GetLocalUniqueID"] = a => localId,
        }, typeof(IPCB_Primitive2), typeof(IPCB_Primitive3), typeof(IPCB_Text3));

        /// <summary>A clearance matrix rule whose only cell (All to All) has the given gap, and an outer layers entry if given.</summary>
        static IPCB_Primitive MatrixRule(int gap, int? outerGap = null)
        {
            // The outer layers entry exists only when outerGap is given. The cell's
            // GetState_RuleOnLayer returns it for an eOuterLayers key and null for every other
            // layer type.
            var outer = outerGap == null ? null : Host<IPCB_ClearanceConstraint>(new Answers { ["GetState_Gap"] = a => outerGap.Value });
            // The single cell gives gap as both its state gap and its clearance, so two rules
            // built with different gaps differ only in this cell.
            var cell = Host<IPCB_ClearanceGapByLayerConstraint>(new Answers
            {
                ["GetState_Gap"] = a => gap,
                ["GetClearance"] = a => gap,
                ["GetState_RuleOnLayer"] = a => ((TGapByLayerInfoKey)a[0]).LayerType == TGapByLayerLayerEnum.eOuterLayers ? outer : null,
            });
            // Every cell lookup returns the same cell, and the matrix items enumerator is an empty
            // fake.
            var matrix = Host<IPCB_ClearanceMatrixInfrastructure>(new Answers
            {
                ["GetCellRule"] = a => cell,
                ["GetMatrixItemsEnumerator"] = a => Host<IPCB_MatrixItemEnumerator>(new Answers()),
            });
            // The rule's id, name, gap of 100 and local id 7 are fixed, so between two versions
            // only the cell and its layer entry can differ. The same matrix serves both
            // infrastructure getters.
            return Host<IPCB_ClearanceMatrixConstraint>(new Answers
            {
                ["GetState_ObjectID"] = a => TObjectId.eRuleObject,
                ["GetState_UniqueId"] = a => "RULE1",
                ["GetState_Name"] = a => "Clearance",
                ["GetState_RuleKind"] = a => TRuleKind.eRule_Clearance,
                ["GetState_IsMatrix"] = a => true,
                ["GetState_Gap"] = a => 100,
                ["GetClearance"] = a => 100,
                ["GetState_ClearanceRulesInfrastructure"] = a => matrix,
                ["GetState_SameClearanceRulesInfrastructure"] = a => matrix,
                ["GetLocalUniqueID"] = a => 7u,
            }, typeof(IPCB_Primitive2), typeof(IPCB_Primitive3));
        }

        static object Board(Guid guid, IPCB_Primitive[] prims)
        {
            // next is shared by the two lambdas. FirstPCBObject resets it, so the board can be
            // iterated again, and it returns null for an empty array. NextPCBObject returns null
            // once past the end.
            int next = 0;
            var iterator = Host<IPCB_BoardIterator>(new Answers
            {
                ["FirstPCBObject"] = a => { next = 0; return prims.Length > 0 ? prims[next++] : null; },
                ["NextPCBObject"] = a => next < prims.Length ? prims[next++] : null,
            });
            // The file name is the guid plus ".PcbDoc", and the pin pairs manager and union list
            // are empty fakes.
            return Host<IPCB_Board2>(new Answers
            {
                ["GetGUID"] = a => guid,
                ["GetState_FileName"] = a => guid + ".PcbDoc",
                ["BoardIterator_Create"] = a => iterator,
                ["GetState_PinPairsManager"] = a => Host<IPCB_PinPairsManager>(new Answers()),
                ["GetAllUnions"] = a => Host<IPCB_UnionList>(new Answers()),
            }, typeof(IPCB_Primitive2), typeof(IPCB_BoardUnionManager2));
        }

        static DocumentChanges Compare(IPCB_Primitive[] prims1, IPCB_Primitive[] prims2)
        {
            // Boards are keyed by path, and OpenDocumentShowOrHide looks them up by its second
            // argument.
            var boards = new Dictionary<string, object> { ["/p/base.PcbDoc"] = Board(Guid.NewGuid(), prims1), ["/p/new.PcbDoc"] = Board(Guid.NewGuid(), prims2) };
            // LayerSet.EmptySet always hands back this one empty layer set.
            var layerSet = Host<IPCB_LayerSet>(new Answers());
            var pcbServer = Host<IServerModule>(new Answers
            {
                ["LayerSet"] = a => Host<IPCB_LayerSetUtils>(new Answers { ["EmptySet"] = b => layerSet }),
            }, typeof(IPCB_ServerInterface));
            // Every path is reported as a PCB document, and only the "PCB" server module is found;
            // other names give null.
            var client = Host<IClient>(new Answers
            {
                ["GetServerModuleByName"] = a => (string)a[0] == "PCB" ? pcbServer : null,
                ["GetDocumentKindFromDocumentPath"] = a => "PCB",
                ["OpenDocumentShowOrHide"] = a => Host<IServerDocument>(new Answers { ["GetIBoard"] = b => boards[(string)a[1]] }, typeof(IPCBDocumentInterface)),
                ["GetInternalOptions"] = a => Host<IInternalOptions>(new Answers()),
            });
            // Feature switches are read from the client, as in a plug-in the host started.
            DXP.GlobalVars.Client = client;
            var comparer = TeldeZa.Pcb.Factory.CreateComparer(new TeldeZa.Contracts.Environment(client), null);
            // Options are set as strings: no output files are written and layers are not compared
            // with LSM.
            comparer.SetOption("WriteOutputFiles", "False");
            comparer.SetOption("CompareLayersUsingLSM", "False");
            // The board-level collections (stack, layers, unions ...) read parts of the board this fake does not hold.
            comparer.SetOption("IgnoreObjects", "Substack, Layer, DrillLayerPair, MechanicalLayerPair, MechanicalLayer, ImpedanceProfile, XSignal, Union, Sheet, ConnectedObjects, WirebondTemplate");
            // A document's id is its path plus "-id", so "/p/new.PcbDoc-id" in the results shows
            // the changes are filed under the target document.
            IDocument Document(string path) => Host<IDocument>(new Answers { ["DM_FullPath"] = a => path, ["DM_DocumentID"] = a => path + "-id" });
            return (DocumentChanges)comparer.Compare(Document("/p/base.PcbDoc"), Document("/p/new.PcbDoc"));
        }

        /// <summary>
        /// Single throws unless the root difference holds exactly one collection named "All
        /// Primitives", which carries every primitive difference as an item.
        /// </summary>
        static IEnumerable<ObjectDifference> AllPrimitives(DocumentChanges changes) =>
            ((ObjectDifference)changes.GetDifferences()).PropertyDifferences.OfType<CollectionPropertyDifference>()
                .Single(p => p.Name == "All Primitives").Items;

        [Fact]
        public void Compare_reports_the_changed_added_and_removed_primitives_with_their_ids()
        {
            // Base has T1 and T2, and target has T2 widened from 10 to 20 plus T3. So T1 is
            // removed, T2 updated and T3 added.
            var changes = Compare(
                new[] { Track("T1", 1, 10), Track("T2", 2, 10) },
                new[] { Track("T2", 12, 20), Track("T3", 13, 10) });

            Assert.Equal("/p/new.PcbDoc-id", changes.GetDocumentId());
            Assert.Equal(TCMP_ChangesKind.Removed, changes.GetChangesKind("T1"));
            Assert.Equal(TCMP_ChangesKind.Updated, changes.GetChangesKind("T2"));
            Assert.Equal(TCMP_ChangesKind.Added, changes.GetChangesKind("T3"));
            // Each difference carries the local ids from each side. T2 has 2 in base and 12 in
            // target, the added T3 has null rather than empty base ids, and the removed T1 keeps
            // its base id 1.
            var diffs = AllPrimitives(changes).ToDictionary(d => d.Handle);
            Assert.Equal(new uint[] { 2 }, diffs["T2"].Primitives_Base);
            Assert.Equal(new uint[] { 12 }, diffs["T2"].Primitives_Target);
            Assert.Null(diffs["T3"].Primitives_Base);
            Assert.Equal(new uint[] { 1 }, diffs["T1"].Primitives_Base);
        }

        [Fact]
        public void A_clearance_matrix_rule_reports_its_changed_cell_as_an_item()
        {
            // The same rule on both boards, with the cell gap going from 10 to 20.
            var changes = Compare(new[] { MatrixRule(10) }, new[] { MatrixRule(20) });

            var rule = AllPrimitives(changes).Single();
            Assert.Equal("RuleClearanceMatrix", rule.ObjectKind);
            // The rule's own difference holds one collection, its matrix items, and the changed
            // cell is its only item. It is marked Updated and carries a DefaultClearance
            // difference.
            var cell = rule.PropertyDifferences.OfType<CollectionPropertyDifference>().Single().Items.Single();
            Assert.Equal("RuleClearanceMatrixItem", cell.ObjectKind);
            Assert.Equal(TCMP_ChangesKind.Updated, cell.ChangesKind);
            Assert.Contains(cell.PropertyDifferences, p => p.Name == "DefaultClearance");
        }

        [Fact]
        public void A_layer_entry_added_to_a_matrix_cell_is_reported_as_an_added_item()
        {
            // The cell gap stays at 10, but the target's cell gains an outer layers entry of 30.
            // That entry is the only item, marked Added, with a handle ending in "Outer Layers".
            var changes = Compare(new[] { MatrixRule(10) }, new[] { MatrixRule(10, 30) });

            var cell = AllPrimitives(changes).Single().PropertyDifferences.OfType<CollectionPropertyDifference>().Single().Items.Single();
            Assert.Equal(TCMP_ChangesKind.Added, cell.ChangesKind);
            Assert.EndsWith("Outer Layers", cell.Handle);
        }

        [Fact]
        public void A_moved_hidden_text_is_not_reported_while_a_moved_shown_text_is()
        {
            // Both texts move by the same distance, from x 1000 to 500000. Only the shown X2 is
            // reported, and the hidden X1 counts as not changed.
            var changes = Compare(
                new[] { Text("X1", 1, 1000, true), Text("X2", 2, 1000, false) },
                new[] { Text("X1", 11, 500000, true), Text("X2", 12, 500000, false) });

            Assert.Equal(TCMP_ChangesKind.NotChanged, changes.GetChangesKind("X1"));
            Assert.Equal(TCMP_ChangesKind.Updated, changes.GetChangesKind("X2"));
        }
    }
}
