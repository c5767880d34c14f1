using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Xunit;

namespace Melnotro.Tests.SystemDesigner
{
    // The grid search a connection's path is routed on (jump points: orthogonal moves only, cells closed to
    // horizontal and vertical moves as obstacles).
    public class WireRoutingTests
    {
        // A wall in column 2 from row 0 to row 3: the path from (0,0) to (4,0) runs round its end through row 4,
        // its corners joined by orthogonal runs that cross no wall cell; it is given from the search's target to
        // its start (the search swaps its arguments).
        [Fact]
        public void Path_goes_round_a_wall()
        {
            var search = Grid(5, 5, wallColumn: 2, wallRows: 4);

            var path = search.StartSearch(0, 0, 4, 0);

            Assert.Equal((4, 0), (path.First().X, path.First().Y));
            Assert.Equal((0, 0), (path.Last().X, path.Last().Y));
            var cells = path.Zip(path.Skip(1), Run).SelectMany(run => run).ToList();
            Assert.Contains((2, 4), cells);
            Assert.DoesNotContain(cells, c => c.X == 2 && c.Y < 4);
        }

        // A wall over the whole height leaves no way through: an empty path.
        [Fact]
        public void Blocked_target_gives_no_path()
        {
            var search = Grid(5, 5, wallColumn: 2, wallRows: 5);

            Assert.Empty(search.StartSearch(0, 0, 4, 0));
        }

        // A cell closed to vertical moves only, (1,0) beside the target (0,0), leaves the open grid routable; a clone
        // of the grid has cells of its own, so a wall set on it leaves the original open.
        [Fact]
        public void A_cell_closed_one_way_leaves_a_path_and_a_clone_its_own_cells()
        {
            var search = Grid(3, 3, wallColumn: 0, wallRows: 0);
            search.Field.SetNode(1, 0, true, false);

            var path = search.StartSearch(0, 0, 2, 1);

            Assert.NotEmpty(path);
            Assert.Equal((0, 0), (path.Last().X, path.Last().Y));
            search.Field.Clone().SetNode(2, 2, false, false);
            Assert.True(search.Field.IsWalkableVertical(2, 2));
        }

        private static JumpPointSearch Grid(int width, int height, int wallColumn, int wallRows)
        {
            var search = new JumpPointSearch();
            search.Field.Create(width, height);
            for (int y = 0; y < wallRows; y++)
                search.Field.SetNode(wallColumn, y, false, false);
            return search;
        }

        // The cells of a run between two corners, which must share a row or a column.
        private static IEnumerable<(int X, int Y)> Run(JumpPointSearch.Point from, JumpPointSearch.Point to)
        {
            Assert.True(from.X == to.X || from.Y == to.Y, $"({from.X},{from.Y})-({to.X},{to.Y}) is not orthogonal");
            int steps = Math.Max(Math.Abs(to.X - from.X), Math.Abs(to.Y - from.Y));
            for (int i = 0; i <= steps; i++)
                yield return (from.X + Math.Sign(to.X - from.X) * i, from.Y + Math.Sign(to.Y - from.Y) * i);
        }
    }
}
