/*
 * These tests join the managed primitives to a host made of answer tables, then drive arcs,
 * tracks, groups, the spatial tree and a cached letter through their wrappers. They check the
 * rectangles, hit tests, counts and grid checks the wrappers work out. The constructor sets the
 * native implementation factory on the shared entry point and then initializes it, so each test
 * starts against newly made host objects. The board implementation is given the same boardAnswers
 * dictionary object, so answers a test adds to it later are in the table that implementation was
 * made from.
 */
using System.Collections.Generic;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Pcb.Direct;
using Melnotro.Tests.GalroZo;
using NativeImplementationFactory_intf;
using PCBDataModel.Interfaces.ClientMapper;
using PCBDataModel.Interfaces.Primitive;
using RT_PCB;
using Xunit;
using Answers = System.Collections.Generic.Dictionary<string, System.Func<object[], object>>;
using ManagedImplementationFactory = Melnotro.Pcb.DataModel.ImplementationAdapters.ManagedImplementationFactory;

namespace Melnotro.Tests.Pcb
{
    /// <summary>
    /// The managed implementations as the host makes them (through the managed implementation
    /// factory) and uses them through their wrappers: their geometry, the modify protocol, groups
    /// and the spatial tree container.
    /// </summary>
    public class ImplementationTests
    {
        /// <summary>What the host's board answers (a test sets its grid).</summary>
        private readonly Answers boardAnswers = new Answers();

        /// <summary>
        /// Joins the host as its native entry point does: the host's data model makes each
        /// primitive's data-model object.
        /// </summary>
        public ImplementationTests()
        {
            // Each CreatePrimitive call makes its own ends dictionary, so two tracks never share
            // coordinates. The object it returns is also made to pass as a client mapper and as a
            // track data-model object.
            var objectFactory = HostObject.Of<global::PCBDataModel.Interfaces.ObjectFactory.IPCBDM_ObjectFactory>(new Answers
            {
                ["CreatePrimitive"] = a =>
                {
                    // A track's ends are kept in its data-model object.
                    var ends = new Dictionary<string, object>();
                    var answers = new Answers();
                    // A C# foreach makes a fresh end variable on each pass, so each getter and
                    // setter pair captures its own key: X1, Y1, X2 or Y2.
                    foreach (var end in new[] { "X1", "Y1", "X2", "Y2" })
                    {
                        // The dictionary indexer throws KeyNotFoundException if an end is read
                        // before it has been written.
                        answers["GetProperty_" + end] = _ => ends[end];
                        // The setter stores the first argument and returns null as the answer to a
                        // void call.
                        answers["SetProperty_" + end] = v => { ends[end] = v[0]; return null; };
                    }
                    return HostObject.Of<IPCBDM_Primitive>(answers, typeof(IPCBDM_ClientMapper), typeof(global::PCBDataModel.Interfaces.Track.IPCBDM_Track));
                },
            });
            // xUnit builds one instance per test, so the factory on the shared entry point is
            // replaced before every test. The global variables hand out the object factory above.
            EntryPoint.Instance.SetNativeImplementationFactory(HostObject.Of<INativeImplementationFactory>(new Answers
            {
                ["CreateDatamodelCompatibility"] = a => HostObject.Of<DatamodelCompatibility_intf.IDatamodelCompatibility>(new Answers()),
                ["CreateTools"] = a => HostObject.Of<DatamodelCompatibility_intf.ITools>(new Answers()),
                ["CreateBoardImplementation"] = a => HostObject.Of<Boardobj_intf.IBoardImplementation>(boardAnswers),
                ["CreateGlobalVariables"] = a => HostObject.Of<DatamodelCompatibility_intf.IGlobalVariables>(new Answers
                {
                    ["GetIPCBDMObjectFactory"] = a2 => objectFactory,
                }),
            }));
            // This is called only once the factory and the object factory behind it are in place.
            EntryPoint.Instance.Initialize();
        }

        /// <summary>
        /// Makes an arc the way the host does: the factory makes the implementation,
        /// InitAfterCreation sets it up, and the wrapper is taken from it. SetState_XSizeYSize
        /// comes last, so the size is worked out from the final centre, radius, angles and width.
        /// </summary>
        private static Arc NewArc(int x, int y, int radius, double angle1, double angle2, int width = 0)
        {
            var implementation = ManagedImplementationFactory.Instance.CreateArcImplementation(null);
            implementation.InitAfterCreation();
            var arc = (Arc)implementation.GetOrCreateManagedWrapper();
            arc.x = x;
            arc.y = y;
            arc.Radius = radius;
            arc.Angle1 = angle1;
            arc.Angle2 = angle2;
            arc.LineWidth = width;
            arc.SetState_XSizeYSize();
            return arc;
        }

        /// <summary>
        /// Returns the rectangle as (low x, low y, high x, high y), the order the asserts compare.
        /// </summary>
        private static (int, int, int, int) Rect(ContainedObject o)
        {
            int lx = 0, ly = 0, hx = 0, hy = 0;
            o.GetState_BoundingRectangle(ref lx, ref ly, ref hx, ref hy);
            return (lx, ly, hx, hy);
        }

        [Fact]
        public void AnArcCoversItsSweepAndFollowsMovesAndRotations()
        {
            var arc = NewArc(0, 0, 1000, 0, 90, 100);

            Assert.Equal(TObjectId.eArcObject, arc.ObjectID);
            // Centre (0,0), radius 1000, sweep 0..90: the quarter circle spans 0..1000 on both
            // axes. Half the width, 50, is added on every side, which gives (-50,-50,1050,1050).
            Assert.Equal((-50, -50, 1050, 1050), Rect(arc));

            arc.MoveByXY(100, 200);
            // A move by (100,200) shifts every edge by the same amount.
            Assert.Equal((50, 150, 1150, 1250), Rect(arc));

            // A quarter turn about the origin: the centre goes to (-200, 100), the sweep to 90..180.
            arc.SetState_RotateAroundXY(0, 0, 90);
            Assert.Equal((-200, 100), (arc.x, arc.y));
            Assert.Equal((90.0, 180.0), (arc.Angle1, arc.Angle2));
            // The centre is (-200,100) and the sweep is 90..180, so the arc spans x -1200..-200
            // and y 100..1100. Widened by 50 on each side, that gives (-1250,50,-150,1150).
            Assert.Equal((-1250, 50, -150, 1150), Rect(arc));
            // (-200,1100) lies exactly one radius above the centre, at angle 90, which is inside
            // the sweep. (800,100) is one radius away at angle 0, which is outside the 90..180
            // sweep.
            Assert.True(arc.GetState_StrictHitTest(-200, 1100));
            Assert.False(arc.GetState_StrictHitTest(800, 100));
        }

        [Fact]
        public void CancelModifyBringsBackThePushedStateAndEndModifyKeepsTheChange()
        {
            var arc = NewArc(0, 0, 500, 0, 180);

            arc.BeginModify(true);
            arc.MoveByXY(300, 0);
            arc.Radius = 50;
            arc.CancelModify(true);
            // Both the move and the radius change made after BeginModify are undone.
            Assert.Equal((0, 500), (arc.x, arc.Radius));

            arc.BeginModify(true);
            arc.MoveByXY(300, 0);
            arc.EndModify();
            Assert.Equal(300, arc.x);
            // Centre x 300, radius 500, sweep 0..180, width 0: x runs 300±500 and y runs 0..500.
            Assert.Equal((-200, 0, 800, 500), Rect(arc));
        }

        [Fact]
        public void AGroupCoversItsMembersAndCountsThemByKind()
        {
            var group = (Group)ManagedImplementationFactory.Instance.CreateGroupImplementation(null).GetOrCreateManagedWrapper();
            var first = NewArc(0, 0, 100, 0, 360);
            var second = NewArc(1000, 500, 100, 0, 360);
            var primitive = (Primitive)ManagedImplementationFactory.Instance.CreatePrimitiveImplementation(null).GetOrCreateManagedWrapper();

            group.RegisterWithGroupWarehouse(first);
            group.RegisterWithGroupWarehouse(second);
            group.RegisterWithGroupWarehouse(primitive);
            // first is registered twice. The arc count of 2 shows that the repeat adds nothing.
            group.RegisterWithGroupWarehouse(first);
            group.CancelGroupWarehouseRegistration(primitive);
            // This runs after the membership changes, so the rectangle is worked out from the
            // final members.
            group.FastSetState_XSizeYSize();

            Assert.Equal(2, group.GetPrimitiveCount(new TObjectSet(TObjectId.eArcObject)));
            Assert.Equal(0, group.GetPrimitiveCount(new TObjectSet(TObjectId.eTrackObject)));
            // The two full circles of radius 100 at (0,0) and (1000,500) give x -100..1100 and y
            // -100..600.
            Assert.Equal((-100, -100, 1100, 600), Rect(group));
        }

        [Fact]
        public void TheSpatialTreeHandsOutOnlyObjectsTouchingTheFilterArea()
        {
            var container = new TSTreeContainer();
            var left = NewArc(0, 0, 100, 0, 360);
            var middle = NewArc(5000, 0, 100, 0, 360);
            var right = NewArc(10000, 0, 100, 0, 360);
            container.Insert(left);
            container.Insert(middle);
            container.Insert(right);
            container.Insert(NewArc(20000, 20000, 10, 0, 360));

            var iterator = container.CreateIterator();
            // The left box (-100..100) lies inside the area. The middle box (4900..5100) overlaps
            // it up to x 5050. The right arc at x 10000 and the far arc at (20000,20000) lie
            // outside it.
            iterator.SetState_FilterArea(-1000, -1000, 5050, 1000);
            var found = new List<ContainedObject>();
            for (var o = iterator.First(); o != null; o = iterator.Next())
                found.Add(o);

            Assert.Equal(2, found.Count);
            Assert.Contains(left, found);
            Assert.Contains(middle, found);
            // Count covers every inserted object, whatever the filter.
            Assert.Equal(4, container.Count());

            container.Delete(middle);
            Assert.Equal(3, container.Count());
            Assert.False(container.Exists(middle));
            Assert.True(container.Exists(right));
        }

        [Fact]
        public void ATrackIsOnGridWhenEachEndSitsOnTheGridOfItsOwnAxis()
        {
            var board = new Board();
            // The board implementation hands back this board as its wrapper. Its snap grid is 100
            // on x and 30 on y.
            boardAnswers["GetOrCreateManagedWrapper"] = a => board;
            boardAnswers["GetProperty_SnapGridSizeX"] = a => 100.0;
            boardAnswers["GetProperty_SnapGridSizeY"] = a => 30.0;
            bool OnGrid(int x1, int y1, int x2, int y2)
            {
                // Each call makes a new track, which gets its own ends from CreatePrimitive.
                var implementation = ManagedImplementationFactory.Instance.CreateTrackImplementation(null);
                implementation.InitAfterCreation();
                var track = (Track)implementation.GetOrCreateManagedWrapper();
                track.OwnerBoard = board;
                (track.x1, track.y1, track.x2, track.y2) = (x1, y1, x2, y2);
                return track.TrackOnGrid();
            }

            // The x ends 0 and 200 are multiples of 100, and the y ends 90 and 30 are multiples of
            // 30. In the next two cases one y end is 100, which is not a multiple of 30.
            Assert.True(OnGrid(0, 90, 200, 30));
            Assert.False(OnGrid(0, 100, 200, 30));
            Assert.False(OnGrid(0, 30, 200, 100));
        }

        [Fact]
        public void ALetterFromTheCacheAdvancesByItsCellIncrement()
        {
            var letter = new global::Melnotro.PCB.Common.TrueTypeTextCache.TTTFLetterCacheItem(HostObject.Of<IPCB_LetterCacheItem>(new Answers
            {
                ["GetState_GMCellIncX"] = _ => 1250,
            }));

            // The value comes straight from the host item's GetState_GMCellIncX answer.
            Assert.Equal(1250, letter.GMCellIncX);
        }
    }
}
