/*
 * Round-trips property values through SerializationHelper. PropertyValueToString returns the text
 * and reports through its out parameter the serialization method it chose, and
 * PropertyValueFromString needs that same method plus the declared type to rebuild the value. The
 * tests cover values written by conversion (an entity reference, a dimensional value, a double, a
 * Version), a serializable class that is written in binary, text that cannot convert, and type
 * names written and read back.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using Melnotro.Data.Dimensional;
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.Service;
using Xunit;

namespace Melnotro.Tests.ExtensibleLibraries
{
    /// <summary>
    /// Property values and types as the libraries store them: each kind of value written as text
    /// reads back as the same value, and text that does not convert stays text.
    /// </summary>
    public class SerializationHelperTests
    {
        [Fact]
        public void Values_read_back_by_the_method_they_were_written_with()
        {
            // The name holds a colon and a space, and the read must give it back exactly as
            // written.
            var reference = new EntityReference(Guid.NewGuid(), "FR-4: Core");
            var text = SerializationHelper.PropertyValueToString(reference, out var method);
            var back = (EntityReference)SerializationHelper.PropertyValueFromString(text, typeof(EntityReference), method);
            // A reference is written by conversion, and the same method value is handed to the
            // read.
            Assert.Equal(PropertyValueSerializationMethod.Conversion, method);
            Assert.Equal(reference.Id, back.Id);
            Assert.Equal("FR-4: Core", back.Name);

            var length = new DimValue(1.5, LengthUnit.Millimeter);
            text = SerializationHelper.PropertyValueToString(length, out method);
            Assert.Equal(length, SerializationHelper.PropertyValueFromString(text, typeof(DimValue), method));

            text = SerializationHelper.PropertyValueToString(4.25, out method);
            // The exact text is checked as well as the value that reads back from it.
            Assert.Equal("4.25", text);
            Assert.Equal(4.25, SerializationHelper.PropertyValueFromString(text, typeof(double), method));

            // A Version compares by its components, so an equal value after the read shows that
            // every part came through.
            var uri = new Version(1, 2);
            text = SerializationHelper.PropertyValueToString(uri, out method);
            Assert.Equal(uri, SerializationHelper.PropertyValueFromString(text, typeof(Version), method));
        }

        [Fact]
        public void A_binary_value_reads_back_only_as_its_declared_type()
        {
            // A two-dimensional array is beyond the data contract and XML serializers.
            var text = SerializationHelper.PropertyValueToString(new Grid(new[,] { { 1, 2 }, { 3, 4 } }), out var method);
            // The binary method is chosen here because conversion cannot handle the
            // two-dimensional array that Grid holds.
            Assert.Equal(PropertyValueSerializationMethod.Binary, method);
            // Cells[1, 1] is the second row's second cell of {{1,2},{3,4}}, which is 4.
            Assert.Equal(4, ((Grid)SerializationHelper.PropertyValueFromString(text, typeof(Grid), method)).Cells[1, 1]);
            // The same binary text read as a Version throws SerializationException; it is not
            // turned into a Grid.
            Assert.Throws<SerializationException>(() => SerializationHelper.PropertyValueFromString(text, typeof(Version), method));
        }

        /// <summary>
        /// Grid needs the Serializable attribute for the binary method to write it.
        /// </summary>
        [Serializable]
        public class Grid
        {
            public Grid(int[,] cells) { Cells = cells; }
            public int[,] Cells { get; }
        }

        [Fact]
        public void Text_that_does_not_convert_stays_text()
        {
            // "thick" cannot become an int, so the read returns the input string itself and does
            // not throw.
            Assert.Equal("thick", SerializationHelper.PropertyValueFromString("thick", typeof(int), PropertyValueSerializationMethod.Conversion));
            // A null value writes as the empty string.
            Assert.Equal(string.Empty, SerializationHelper.PropertyValueToString(null, out _));
        }

        [Fact]
        public void Types_are_named_short_for_values_and_fully_otherwise()
        {
            // DimValue is written by its short name, while double is written with its namespace.
            Assert.Equal("DimValue", SerializationHelper.TypeToString(typeof(DimValue)));
            Assert.Equal("System.Double", SerializationHelper.TypeToString(typeof(double)));
            Assert.Equal(typeof(EntityReference), SerializationHelper.TypeFromString(SerializationHelper.TypeToString(typeof(EntityReference))));
            Assert.Equal(typeof(double), SerializationHelper.TypeFromString("System.Double"));
            // Assert.Throws matches the exact type, so TypeFromString must throw Exception itself
            // and not a subclass.
            Assert.Throws<Exception>(() => SerializationHelper.TypeFromString("No.Such.Type"));
        }
    }
}
