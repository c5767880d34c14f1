/*
 * Tests helpers the importers share: a named string list with case-insensitive lookup, conversion
 * of bus net names, and grid alignment. It also round-trips concise layer names and checks a
 * stream read and an extension change.
 */
using System.IO;
using Melnotro.Importers.Common.Collections;
using Melnotro.Importers.Common.Utils;
using PCB;
using Xunit;

namespace Melnotro.Tests.ImportersCommon
{
    /// <summary>
    /// The rules the importers share: named option strings, Dratatia bus names, grid alignment and
    /// the concise layer names that layer maps are stored under.
    /// </summary>
    public class ImportersCommonTests
    {
        [Fact]
        public void Named_strings_keep_every_entry_and_the_first_value_of_a_name()
        {
            var list = new NamedStringList();
            list.Add("Footprint", "SO8");
            // The same name in another case is added as a second entry, not merged into the first.
            list.Add("footprint", "DIP8");

            Assert.Equal(2, list.Count);
            // A lookup by name ignores case and returns the first match's value; a lookup by index
            // reaches any entry; an unknown name gives an empty string.
            Assert.Equal("SO8", list.GetValue("FOOTPRINT"));
            Assert.Equal("DIP8", list.GetValue(1));
            Assert.Equal("", list.GetValue("Missing"));
        }

        [Fact]
        public void Bus_ranges_become_dotted_ranges_and_names_align_to_the_grid()
        {
            // Both ':' and '-' ranges become '..'; text without a well-formed range is returned
            // unchanged.
            Assert.Equal("D[0..7]", SchUtils.ConvertDratatiaNetName("D[0:7]"));
            Assert.Equal("A[1..4]", SchUtils.ConvertDratatiaNetName("A[1-4]"));
            Assert.Equal("CLK]x[", SchUtils.ConvertDratatiaNetName("CLK]x["));
            // Increase rounds away from zero, -250 to -300, and decrease rounds toward zero, 250
            // to 200; a zero grid leaves the value as it is.
            Assert.Equal(-300, SchUtils.AlignToGridIncrease(-250, 100));
            Assert.Equal(200, SchUtils.AlignToGridDecrease(250, 100));
            Assert.Equal(250, SchUtils.AlignToGridIncrease(250, 0));
        }

        [Fact]
        public void Concise_layer_names_read_back_as_the_same_layer()
        {
            // Each name must parse to a layer whose concise string is the same text.
            foreach (var name in new[] { "TopLayer", "MidLayer2", "BottomLayer", "Mechanical5", "Mechanical40", "InternalPlane3", "TopOverlay", "MultiLayer" })
            {
                V7_Layer layer = V7LayerHelper.CreateV7LayerFromConciseString(name);
                Assert.Equal(name, layer.ToConciseString());
            }

            // The highest mechanical layer prints as Mechanical255.
            Assert.Equal("Mechanical255", V7LayerHelper.MaxMechancialLayer().ToConciseString());
        }

        [Fact]
        public void A_short_record_read_throws_and_a_changed_extension_keeps_the_folder()
        {
            // Reading a four-byte int from three bytes throws EndOfStreamException.
            Assert.Throws<EndOfStreamException>(() => new MemoryStream(new byte[3]).ReadStruct(out int _));
            // Only the extension changes; the folder part is kept.
            Assert.Equal(Path.Combine("lib", "a.opj"), ImporterUtil.ChangeFileExt(Path.Combine("lib", "a.dsn"), ".opj"));
        }
    }
}
