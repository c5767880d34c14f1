/*
 * Tests the name a schematic library document gives a component imported from a supplier part. The
 * test builds the document without running its constructor and gives it a host library. That
 * library's lookup by library reference answers a component for names in a taken set and null for
 * any other name. The private naming method is then invoked by reflection. A free part number is
 * used as is; a taken one gets the next free number in brackets.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Melnotro.Har.Library;
using Melnotro.Tests.GalroZo;
using RT_Supplier;
using SCHInterfaces;
using Xunit;

namespace Melnotro.Tests.HarLibrary
{
    public class HarLibraryTests
    {
        /// <summary>
        /// Covers public and non-public instance members, so the reflection lookups below reach the
        /// private property and method.
        /// </summary>
        private static readonly BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        [Fact]
        public void ComponentImportedFromASupplierPartIsNamedAfterItsPartNumberNumberedWhenTaken()
        {
            // The document's members the naming reads are its library alone (the host builds the rest).
            var document = (SchLibraryServerDocument)FormatterServices.GetUninitializedObject(typeof(SchLibraryServerDocument));
            // The lookup answers a component for these names and null for any other, which is how
            // a name counts as taken.
            var taken = new HashSet<string> { "LM358", "LM358 (2)" };
            var library = HostObject.Of<ISchLib>(new Dictionary<string, Func<object[], object>>
            {
                ["GetState_ComponentByLibRef"] = a => taken.Contains((string)a[0]) ? HostObject.Of<ISchComponent>(new Dictionary<string, Func<object[], object>>()) : null,
            });
            // SchDocument is declared two levels up the hierarchy, so it is looked up on that base
            // type; without it the naming would have no library to query.
            typeof(SchLibraryServerDocument).BaseType.BaseType.GetProperty("SchDocument", Members).SetValue(document, library);
            ISupplierSourceRelationship Part(string number) => HostObject.Of<ISupplierSourceRelationship>(new Dictionary<string, Func<object[], object>>
            {
                ["GetState_ManufacturerPartNumber"] = _ => number,
            });
            // The overload is chosen by its single ISupplierSourceRelationship parameter.
            var name = typeof(SchLibraryServerDocument).GetMethod("GetNewComponentNameForSourceRelationship", Members, null, new[] { typeof(ISupplierSourceRelationship) }, null);

            // LM358 and LM358 (2) are taken, so the first free suffix is (3); NE555 is free and
            // keeps the bare part number.
            Assert.Equal("LM358 (3)", name.Invoke(document, new object[] { Part("LM358") }));
            Assert.Equal("NE555", name.Invoke(document, new object[] { Part("NE555") }));
        }
    }
}
