/*
 * Builds a small covering tree from fake graphical objects that carry nothing but a unique id. It
 * then checks that lookups match objects by that id rather than by instance, and that a partial
 * path through unknown objects gives null.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.DataModel.CoveringPathCalculator;
using Melnotro.Tests.GalroZo;
using SCHInterfaces;
using Xunit;

namespace Melnotro.Tests.SchDataModel
{
    /// <summary>
    /// The covering tree finds its objects by unique id, whichever instance asks.
    /// </summary>
    public class CoveringTreeMendTests
    {
        /// <summary>
        /// Each call makes a separate object; two of them agree only on the id returned for
        /// GetState_UniqueId.
        /// </summary>
        private static IGraphicalObject Object(string uniqueId) =>
            HostObject.Of<IGraphicalObject>(new Dictionary<string, Func<object[], object>> { ["GetState_UniqueId"] = _ => uniqueId });

        private static CoveringTree Tree()
        {
            var root = Object("ROOT");
            var tree = new CoveringTree(root);
            tree.AddNode(Object("WIRE1"), root, null);
            return tree;
        }

        [Fact]
        public void Another_instance_of_an_object_in_the_tree_is_contained()
        {
            Assert.True(Tree().ContainObjects(new[] { Object("WIRE1") }));
            // The tree holds "WIRE1" and is asked for "wire1", so the id match must ignore case.
            Assert.True(Tree().ContainObject(Object("wire1")));
        }

        [Fact]
        public void A_partial_path_through_objects_none_of_which_is_in_the_tree_is_no_path()
        {
            Assert.Null(Tree().GetPathThroughObjects(new[] { Object("OTHER") }, allowPartial: true));
        }
    }
}
