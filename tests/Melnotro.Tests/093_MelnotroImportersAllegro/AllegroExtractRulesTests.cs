/*
 * Tests the text rules of the Allegro extract reader. A bang-separated data line is split into
 * fields named by a section's header. Record tags are parsed into three numbers. Values are
 * converted to database units under the global user units. Pad stack layers are found by name with
 * mirroring, and empty stackup rows are named.
 */
using Melnotro.Importers.Allegro.AllegroFile;
using RT_Importer_Allegro;
using Xunit;
using static Melnotro.Importers.Allegro.AllegroFile.AllegroFile;

namespace Melnotro.Tests.ImportersAllegro
{
    /// <summary>
    /// Part 093's rules of the extract text: a data line's fields by the section's field names, a
    /// record tag's parts, values with or without a unit suffix in board units, a dielectric row's name,
    /// a pad stack's layers by name.
    /// </summary>
    public class AllegroExtractRulesTests
    {
        [Fact]
        public void A_data_line_pairs_its_fields_with_the_field_names_and_other_lines_are_no_data()
        {
            // The split keeps the leading A and an empty name after the trailing '!', so the names
            // line up position by position with a data line's fields.
            var keys = "A!CLASS!SUBCLASS!GRAPHIC_DATA_7!".Split('!');

            // A line starting with S parses, and its fields map to CLASS, SUBCLASS and
            // GRAPHIC_DATA_7 in order.
            Assert.True(DataLineDictionary.TryParse("S!ETCH! TOP !  label text!", keys, out var data));
            Assert.Equal("ETCH", data["CLASS"]);
            // Values are trimmed when read; the original keeps its spaces, and names ignore case.
            Assert.Equal("TOP", data["subclass"]);
            Assert.True(data.TryGetOriginalValue("GRAPHIC_DATA_7", out var original));
            Assert.Equal("  label text", original);

            // Lines starting with J or A give no data, whatever their fields.
            Assert.False(DataLineDictionary.TryParse("J!!!!", keys, out _));
            Assert.False(DataLineDictionary.TryParse("A!CLASS!", keys, out _));
        }

        [Fact]
        public void A_record_tag_gives_its_major_middle_and_minor_parts()
        {
            var line = new TAllegroLine();
            // The three space-separated numbers become major, middle and minor.
            line.SetRecordTag("1300 1 2");
            Assert.Equal((1300, 1, 2), (line.RecordTagMajor, line.RecordTagMiddle, line.RecordTagMinor));

            // With only two numbers the minor part defaults to 1.
            line.SetRecordTag("1300 1");
            Assert.Equal((1300, 1, 1), (line.RecordTagMajor, line.RecordTagMiddle, line.RecordTagMinor));
        }

        [Fact]
        public void A_unit_suffix_wins_over_the_board_units_and_a_bare_value_takes_them()
        {
            // Gv_UserUnits is global state shared by every conversion, so the finally block puts
            // it back whatever the asserts do.
            var saved = Gv_UserUnits;
            try
            {
                Gv_UserUnits = TAllegroUnits.eUserUnitsMM;
                // An explicit unit ignores the millimetre setting: 10 MIL gives 100000, so one mil
                // is 10000 units, and 1inch gives 10000000.
                Assert.Equal(100000, ConvertFloatStrToDbUnits("10 MIL"));
                Assert.Equal(10000000, ConvertFloatStrToDbUnits("1inch"));
                // A bare value takes millimetres: 1 mm is about 39.3701 mils, and 39.3701 times
                // 10000 rounds to 393701.
                Assert.Equal(393701, ConvertFloatStrToDbUnits("1"));

                Gv_UserUnits = TAllegroUnits.eUserUnitsMils;
                // Under mils a bare 2.5 gives 25000, and an empty string gives 0.
                Assert.Equal(25000, ConvertFloatStrToDbUnits("2.5"));
                Assert.Equal(0, ConvertFloatStrToDbUnits(""));
            }
            finally
            {
                Gv_UserUnits = saved;
            }
        }

        [Fact]
        public void A_pad_stack_layer_is_found_by_its_mask_name_and_a_mirrored_bottom_as_the_top()
        {
            // One pad stack is created per name and layer; via20 and VIA20 are later found as the
            // same stack, so names compare without case.
            var view = new TAllegroPadStackView();
            var topMask = view.GetOrCreatePadStackByName("VIA20", "~TSM");
            var top = view.GetOrCreatePadStackByName("via20", "TOP");
            var bottom = view.GetOrCreatePadStackByName("VIA20", "BOTTOM");

            // ~TSM is found under the name SOLDERMASK_TOP.
            Assert.Same(topMask, view.GetPadStackByName("VIA20", "SOLDERMASK_TOP", false));
            Assert.Same(bottom, view.GetPadStackByName("VIA20", "BOTTOM", false));
            // Mirrored, BOTTOM resolves to the top stack and the bottom solder mask to ~TSM.
            Assert.Same(top, view.GetPadStackByName("VIA20", "BOTTOM", true));
            Assert.Same(topMask, view.GetPadStackByName("VIA20", "SOLDERMASK_BOTTOM", true));
            // An unknown pad stack name gives null rather than creating one.
            Assert.Null(view.GetPadStackByName("VIA30", "TOP", false));
        }

        [Fact]
        public void A_stackup_row_without_a_name_is_air()
        {
            var layer = new TAllegroLayer();
            // An empty name is stored as Air; any other name is kept as given.
            layer.SetLayerName("");
            Assert.Equal("Air", layer.LayerName);

            layer.SetLayerName("GND");
            Assert.Equal("GND", layer.LayerName);
        }
    }
}
