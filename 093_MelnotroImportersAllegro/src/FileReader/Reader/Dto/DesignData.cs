/*
 * Reads a design-data record whose tag data selects the kind of payload. A fixed prefix supplies a
 * width and a height. Tags 2, 8 and 16 are then parsed into Rules, TextSizesData and LayersData.
 * Other known tags are skipped by a per-tag int count multiplied by the width, and an unknown tag
 * throws. Build only passes on to a parsed payload.
 */
using System;
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

internal class DesignData : BaseObject
{
    private uint tagData;

    private uint nextObj;

    private int unknown1;

    private BaseDesignData data;

    public override string DebugDisplay => base.DebugDisplay + "." + (data?.GetType().Name ?? $"0x{tagData:X}");

    public override void Read(ReadState state, uint tagData)
    {
        // The tag is stored so that DebugDisplay can show it in hex when no payload object was
        // created.
        this.tagData = tagData;
        base.Read(state, tagData);
        nextObj = state.ReadObjectId();
        unknown1 = state.ReadUnknown(AlgVersion.V172);
        int widthInt = state.ReadInt32();
        int heigthInt = state.ReadInt32();
        state.ReadInt32();
        state.ReadInt32();
        state.ReadUnknown(AlgVersion.V174);
        switch (tagData)
        {
        case 2u:
            data = new Rules();
            data.Read(state, widthInt, heigthInt, tagData);
            break;
        case 3u:
            // A skipped kind moves the stream forward by the width times a fixed int count. For
            // example, tag 12 with width 3 skips 174 ints.
            state.SkipInts(widthInt * 8);
            break;
        case 5u:
        {
            // The size per width unit depends on the version: 8 ints from V174S29 onward, 7 ints
            // before that.
            int size = widthInt * (state.V174S29OrAbove ? 8 : 7);
            state.SkipInts(size);
            break;
        }
        case 6u:
        {
            // The size per width unit is 52 ints before V172 and 2 ints from V172 onward.
            int size2 = (state.V172OrAbove ? 2 : 52);
            state.SkipInts(widthInt * size2);
            break;
        }
        case 8u:
            data = new TextSizesData();
            data.Read(state, widthInt, heigthInt, tagData);
            break;
        case 11u:
            state.SkipInts(widthInt * 254);
            break;
        case 12u:
            state.SkipInts(widthInt * 58);
            break;
        case 13u:
            state.SkipInts(widthInt * 50);
            break;
        case 15u:
            state.SkipInts(widthInt * 5);
            break;
        case 16u:
            data = new LayersData();
            data.Read(state, widthInt, heigthInt, tagData);
            break;
        case 18u:
            state.SkipInts(widthInt * 263);
            break;
        default:
            throw new InvalidOperationException($"Unknown tagData 0x{tagData:X} in DesignData 0x{ObjectId:X}");
        }
    }

    /// <summary>
    /// Skipped tags leave data null, so Build does nothing for them.
    /// </summary>
    public override void Build(BuildState state)
    {
        data?.Build(state);
    }
}
