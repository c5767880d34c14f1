/*
 * Reads the list of subclasses, whose entry count is the record's tag data, and builds a
 * BoardData.SubClasses from a copy of those entries.
 */
using System.Collections.Generic;
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

internal class SubClasses : BaseObject
{
    public List<Value> Items { get; private set; }

    public override void Read(ReadState state, uint tagData)
    {
        // V174+ files have one field before the entries; it is read and dropped.
        state.ReadUnknown(AlgVersion.V174, AlgVersion.V241);

        Items = new List<Value>();

        // base.Read runs only after this loop, so the header fields it reads follow the entries in
        // the stream.
        for (int i = 0; i < (long)tagData; i++)
        {
            var value = new Value
            {
                Name = state.V165OrAbove
                    ? state.ReadName(AlgVersion.V163, AlgVersion.V241)
                    : state.ReadString(32, AlgVersion.V163, AlgVersion.V241),
                Value1 = state.ReadInt32(AlgVersion.V163, AlgVersion.V241),
                Value2 = state.ReadInt32(AlgVersion.V165, AlgVersion.V241),
            };

            Items.Add(value);
        }

        base.Read(state, tagData);
    }

    public override object CreateObject(BuildState state)
    {
        // Entries are copied one to one, in read order, into SubClassData.
        var data = new SubClassData[Items.Count];
        for (int i = 0; i < Items.Count; i++)
        {
            var src = Items[i];
            data[i] = new SubClassData()
            {
                Name = src.Name,
                Value1 = src.Value1,
                Value2 = src.Value2,
            };
        }

        return state.RegisterObject(this.ObjectId, new BoardData.SubClasses(data));
    }

    public struct Value
    {
        public string Name;
        public int Value1;
        public int Value2;
    }
}
