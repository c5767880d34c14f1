/*
 * Checks which object kinds a harness library lists, by calling its non-public
 * LibraryComponentTypeSet on an instance built without its constructor.
 */
using System.Reflection;
using System.Runtime.Serialization;
using Melnotro.Har.HarnessLibrary;
using Rt_Schematic;
using Xunit;

namespace Melnotro.Tests.HarHarnessLibrary
{
    public class HarnessLibraryTests
    {
        [Fact]
        public void HarnessLibraryListsHarnessComponentsBesideTheLibrarysOwnKind()
        {
            // The kinds of component a library lists depend on its kind alone (the host builds the rest).
            var document = FormatterServices.GetUninitializedObject(typeof(HarnessLibraryServerDocument));
            var kinds = (TObjectSet)typeof(HarnessLibraryServerDocument)
                .GetMethod("LibraryComponentTypeSet", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(document, null);

            // Harness components and schematic components are both listed, but a harness pin is
            // not.
            Assert.True(kinds.ContainsValue(TObjectId.eHarnessComponent));
            Assert.True(kinds.ContainsValue(TObjectId.eSchComponent));
            Assert.False(kinds.ContainsValue(TObjectId.eHarnessPin));
        }
    }
}
