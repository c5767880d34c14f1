/*
 * Exercises the child list of a multi-part component definition. It moves a child behind another
 * and finds a child's index when several children share the same unique id.
 */
using System.Linq;
using Melnotro.Sch.DataModel.Objects;
using Rt_Schematic;
using Xunit;

namespace Melnotro.Tests.SchDataModel
{
    /// <summary>
    /// The child list of a multi-part component: reordering and looking up children.
    /// </summary>
    public class SchDataMultiComponentDefinitionMendTests
    {
        /// <summary>
        /// Creates a rectangle through the data model and gives it the id; the ordering and lookup
        /// checks below read only that id.
        /// </summary>
        private static RT_SchDataModel.ISchDataObject NewObject(string uniqueId)
        {
            var obj = Melnotro.Sch.DataModel.SchDataModel.Instance.CreateDataModelObject(null, TObjectId.eRectangle);
            obj.SetUniqueId(uniqueId);
            return obj;
        }

        [Fact]
        public void An_earlier_object_moved_behind_a_reference_lands_directly_behind_it()
        {
            var definition = new SchDataMultiComponentDefinition();
            var a = NewObject("A");
            var b = NewObject("B");
            var c = NewObject("C");
            definition.Add(a);
            definition.Add(b);
            definition.Add(c);

            // Traced: with the children A, B, C, moving A behind B gives B, A, C, so A's index
            // goes from 0 to 1.
            definition.MoveObjectBehindReference(a, b);

            Assert.Equal(new[] { "B", "A", "C" }, definition.ObjectList.Select(o => o.GetUniqueId()));
            Assert.Equal(1, definition.IndexOf(a));
        }

        [Fact]
        public void Children_sharing_an_empty_unique_id_can_be_looked_up()
        {
            var definition = new SchDataMultiComponentDefinition();
            var a = NewObject("");
            definition.Add(a);
            definition.Add(NewObject(""));

            // Two children share an empty id, and IndexOf(a) must still answer 0 despite the
            // duplicate.
            Assert.Equal(0, definition.IndexOf(a));
        }
    }
}
