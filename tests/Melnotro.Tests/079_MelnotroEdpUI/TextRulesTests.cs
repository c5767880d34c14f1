/*
 * Checks three text conventions of the UI layer. Pin lists are written as comma lists with
 * quoting, pins and pads are translated through a parenthesised map text, and zero-based indices
 * are turned into letter labels. Each fact asserts exact strings and round trips.
 */
using System;
using Melnotro.Edp.UI.Classes.IndexToStringConverters;
using Melnotro.Edp.UI.Utils;
using Xunit;

namespace Melnotro.Tests.EdpUI
{
    /// <summary>
    /// The text forms of pins, pin-to-pad maps and part labels.
    /// </summary>
    public class TextRulesTests
    {
        [Fact]
        public void A_pin_selection_round_trips_through_its_quoted_comma_list()
        {
            // "1" stays bare. Pins holding a comma, a quote or a space are quoted, and a quote
            // inside is doubled, as in "x""y".
            var pins = new[] { "1", "A,B", "x\"y", "C D" };

            var text = PinNames.ToString(pins);

            Assert.Equal("1,\"A,B\",\"x\"\"y\",\"C D\"", text);
            Assert.Equal(pins, PinNames.Parse(text));
            // A null text parses to an empty list, not null.
            Assert.Empty(PinNames.Parse(null));
        }

        [Fact]
        public void Leading_empty_pins_and_a_pin_starting_with_the_comma_keep_their_places()
        {
            var pins = new[] { "", ",x", "y" };

            var text = PinNames.ToString(pins);

            // The empty first pin becomes nothing before the first comma. ",x" is quoted so its
            // comma does not split it.
            Assert.Equal(",\",x\",y", text);
            Assert.Equal(pins, PinNames.Parse(text));
            Assert.Equal(new[] { ",x" }, PinNames.Parse("\",x\""));
        }

        [Fact]
        public void Pins_and_pads_are_translated_through_the_map_in_both_directions()
        {
            // Each parenthesised group maps its pins to the pad after the colon: pins 1 and 2 go
            // to pad A, and pin 3 goes to pad B.
            const string map = "(1, 2:A), (3:B)";

            Assert.Equal("B", PinMapAsString.PinsToPads(map, "3"));
            Assert.Equal("A,B", PinMapAsString.PinsToPads(map, "2,3"));
            Assert.Equal("1,2", PinMapAsString.PadsToPins(map, "A"));
            // Nothing matches: the input comes back unchanged.
            Assert.Equal("9", PinMapAsString.PinsToPads(map, "9"));
            // An empty map throws instead of echoing the input back.
            Assert.Throws<ArgumentException>(() => PinMapAsString.PinsToPads("", "1"));
        }

        [Fact]
        public void Alphabetic_part_labels_count_in_bijective_base_26()
        {
            var converter = new AlphaIndexToStringConverter();

            // Labels run 0 to A and 25 to Z. The two-letter labels cover 26 to 701 (26 × 26 of
            // them), so 26 is AA and 702 is the first three-letter label, AAA.
            Assert.Equal("A", converter.Convert(0));
            Assert.Equal("Z", converter.Convert(25));
            Assert.Equal("AA", converter.Convert(26));
            Assert.Equal("AAA", converter.Convert(702));
        }
    }
}
