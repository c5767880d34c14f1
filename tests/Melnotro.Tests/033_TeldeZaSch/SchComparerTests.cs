/*
 * Runs the comparer from TeldeZa.Sch over two fake sheets served by a fake schematic server. Each
 * sheet answers a fresh iterator over rectangle fakes, and objects pair across versions by handle.
 * The tests check added, removed and updated reports, and how moves are judged. A rectangle moved
 * by the same offset as the object before it is not reported again, and neither is one left in
 * place after a moved one.
 */
using System;
using System.Collections.Generic;
using Melnotro.Tests.GalroZo;
using rt_basic;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using Rt_Schematic;
using RT_Workspace;
using Xunit;

namespace Melnotro.Tests.TeldeZaSch
{
    /// <summary>
    /// The schematic comparer as the comparison server hands it out: two versions of a sheet that
    /// the host's schematic server holds, compared into their document changes.
    /// </summary>
    public class SchComparerTests : IDisposable
    {
        /// <summary>
        /// The comparer writes lengths using the static DXP.GlobalVars.Client, so the fake is
        /// cleared after each test.
        /// </summary>
        public void Dispose() => DXP.GlobalVars.Client = null;

        /// <summary>
        /// Location (x, x) and corner (x + 50, x + 20) keep the size fixed, so changing x only
        /// moves the rectangle. Its own iterator is empty, so it has no children.
        /// </summary>
        private static ISch_BasicContainer Rectangle(string handle, int x, uint color) =>
            HostObject.Of<ISch_BasicContainer>(new Dictionary<string, Func<object[], object>>
            {
                ["SchIterator_Create"] = a => Iterator(),
                ["GetState_ObjectId"] = a => TObjectId.eRectangle,
                ["GetState_Handle"] = a => handle,
                ["GetState_Location"] = a => new TLocation { X = x, Y = x },
                ["GetState_Corner"] = a => new TLocation { X = x + 50, Y = x + 20 },
                ["GetState_Color"] = a => color,
            }, typeof(ISch_Rectangle));

        /// <summary>
        /// next is shared by both lambdas. FirstSchObject restarts at index 0, so the same iterator
        /// can be walked again, and both return null once the objects run out.
        /// </summary>
        private static ISch_Iterator Iterator(params ISch_BasicContainer[] objects)
        {
            var next = 0;
            return HostObject.Of<ISch_Iterator>(new Dictionary<string, Func<object[], object>>
            {
                ["FirstSchObject"] = a => { next = 0; return objects.Length > 0 ? objects[next++] : null; },
                ["NextSchObject"] = a => next < objects.Length ? objects[next++] : null,
            });
        }

        /// <summary>
        /// A sheet with the fixed handle "sheet"; each SchIterator_Create returns a new iterator
        /// over the given objects.
        /// </summary>
        private static ISch_Sheet Sheet(params ISch_BasicContainer[] objects) =>
            HostObject.Of<ISch_Sheet>(new Dictionary<string, Func<object[], object>>
            {
                ["GetState_ObjectId"] = a => TObjectId.eSheet,
                ["GetState_Handle"] = a => "sheet",
                ["SchIterator_Create"] = a => Iterator(objects),
            });

        /// <summary>
        /// The kind is always SCH, and the id is the path plus "-id".
        /// </summary>
        private static IDocument Document(string path) =>
            HostObject.Of<IDocument>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_FullPath"] = a => path,
                ["DM_DocumentKind"] = a => "SCH",
                ["DM_DocumentID"] = a => path + "-id",
            });

        private static ICMP_DocumentComparer Comparer(Dictionary<string, ISch_Document> documents)
        {
            // The schematic server looks a path up in documents; an unknown path throws
            // KeyNotFoundException.
            var schServer = HostObject.Of<IServerModule>(new Dictionary<string, Func<object[], object>>
            {
                ["GetSchDocumentByPathWrapped"] = a => documents[(string)a[0]],
            }, typeof(ISch_ServerInterface));
            // Only "SCH" finds a module, and OpenNewDocument returns an empty fake document.
            var client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>>
            {
                ["GetServerModuleByName"] = a => (string)a[0] == "SCH" ? schServer : null,
                ["OpenNewDocument"] = a => HostObject.Of<IServerDocument>(new Dictionary<string, Func<object[], object>>()),
            });
            // Lengths are written with the client's fractional digits, as in a plug-in the host started.
            DXP.GlobalVars.Client = client;
            return TeldeZa.Sch.Factory.CreateComparer(new TeldeZa.Contracts.Environment(client));
        }

        [Fact]
        public void Compare_finds_the_changed_added_and_removed_objects_of_a_sheet()
        {
            // R1's color goes from 1 to 2, R2 exists only in the new sheet, and R3 only in the
            // base.
            var comparer = Comparer(new Dictionary<string, ISch_Document>
            {
                ["/p/base.SchDoc"] = Sheet(Rectangle("R1", 0, 1), Rectangle("R3", 300, 1)),
                ["/p/new.SchDoc"] = Sheet(Rectangle("R1", 0, 2), Rectangle("R2", 100, 1)),
            });

            var changes = (TeldeZa.Contracts.Implementation.DocumentChanges)comparer.Compare(Document("/p/base.SchDoc"), Document("/p/new.SchDoc"));

            // The results keep the base path and take the target document's id.
            Assert.Equal("/p/base.SchDoc", changes.GetBaseDocumentPath());
            Assert.Equal("/p/new.SchDoc-id", changes.GetDocumentId());
            Assert.Equal(TCMP_ChangesKind.Updated, changes.GetChangesKind("R1"));
            Assert.Equal(TCMP_ChangesKind.Added, changes.GetChangesKind("R2"));
            Assert.Equal(TCMP_ChangesKind.Removed, changes.GetChangesKind("R3"));
        }

        [Fact]
        public void Objects_moved_by_the_same_offset_as_the_one_before_are_not_reported_again()
        {
            // R1 and R2 both move by +10 and R3 by +50. R2's move repeats the offset of R1 before
            // it, so it is not reported, while R3's different offset is.
            var comparer = Comparer(new Dictionary<string, ISch_Document>
            {
                ["/p/base.SchDoc"] = Sheet(Rectangle("R1", 0, 1), Rectangle("R2", 100, 1), Rectangle("R3", 300, 1)),
                ["/p/new.SchDoc"] = Sheet(Rectangle("R1", 10, 1), Rectangle("R2", 110, 1), Rectangle("R3", 350, 1)),
            });

            var changes = (TeldeZa.Contracts.Implementation.DocumentChanges)comparer.Compare(Document("/p/base.SchDoc"), Document("/p/new.SchDoc"));

            Assert.Equal(TCMP_ChangesKind.Updated, changes.GetChangesKind("R1"));
            Assert.Equal(TCMP_ChangesKind.NotChanged, changes.GetChangesKind("R2"));
            Assert.Equal(TCMP_ChangesKind.Updated, changes.GetChangesKind("R3"));
        }

        [Fact]
        public void An_object_left_in_place_after_a_moved_one_is_not_reported()
        {
            // R1 moves by +10 and R2 stays put. R2 is not reported, although relative to R1 it is
            // now 10 closer.
            var comparer = Comparer(new Dictionary<string, ISch_Document>
            {
                ["/p/base.SchDoc"] = Sheet(Rectangle("R1", 0, 1), Rectangle("R2", 100, 1)),
                ["/p/new.SchDoc"] = Sheet(Rectangle("R1", 10, 1), Rectangle("R2", 100, 1)),
            });

            var changes = (TeldeZa.Contracts.Implementation.DocumentChanges)comparer.Compare(Document("/p/base.SchDoc"), Document("/p/new.SchDoc"));

            Assert.Equal(TCMP_ChangesKind.Updated, changes.GetChangesKind("R1"));
            Assert.Equal(TCMP_ChangesKind.NotChanged, changes.GetChangesKind("R2"));
        }
    }
}
