/*
 * Reads a fixed-size table of design rules into a local list, then moves the stream past the whole
 * allocated table.
 */
using System.Collections.Generic;
using Melnotro.Importers.Allegro.FileReader.BoardData;
using Melnotro.Importers.Allegro.FileReader.Common.Attributes;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

internal class Rules : BaseDesignData
{
    private List<Rule> rules;

    public override void Read(ReadState state, int capacity, int count, uint tagData)
    {
        this.rules = new List<Rule>();

        var pos = state.Stream.Position;

        for (int i = 0; i < count; i++)
        {
            var current = state.Stream.Position;

            Rule rule = default;

            rule.Name = state.ReadString(AlgVersion.V163, AlgVersion.V241);

            // Each name field is 32 bytes whatever the string length, so the stream is reset to
            // the field's end before the integers are read.
            state.Stream.Position = current + 32;
            rule.Data = state.ReadInts(state.V172OrAbove ? 19 : 17, AlgVersion.V163, AlgVersion.V241);

            rules.Add(rule);
        }

        var itemSize = state.V172OrAbove ? 27 : 25;

        // Each slot is 8 words of name plus 17 or 19 ints, i.e. 25 or 27 uints. Capacity 10 on
        // V172+ skips 10 × 27 × 4 = 1080 bytes from the table start, covering unused slots too.
        state.Stream.Position = pos + capacity * itemSize * sizeof(uint);
    }
}
