/*
 * Reads a text object record and decodes one packed word into alignment, a mirror flag and a
 * text-size index, along with the origin, rotation mode and angle. CreateObject looks up the
 * TextBlock that holds the string and registers a BoardData.Text under this object's id.
 */
using System;
using Melnotro.Importers.Allegro.FileReader.BoardData;
using Melnotro.Importers.Allegro.FileReader.Common;
using Point = Melnotro.Importers.Allegro.FileReader.BoardData.Point;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    internal class Text : BaseLinkedParentObject
    {
        private int unknown1;
        private TextAlign align;
        private bool mirrored;
        private int textSizeIndex;
        private int unknown3;
        private uint textObj;
        private int unknown4;
        private int unknown5;
        private int unknown6;
        private int unknown7;
        private Point origin;
        private int rotationMode;
        private int angle;


        public override void Read(ReadState state, uint tagData)
        {
            base.Read(state, tagData);

            unknown1 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);

            // The low 16 bits hold the size index. In the high 16 bits, the low byte holds the
            // alignment and the next byte holds the mirror flag. For example, 0x01020003 gives
            // alignment 2 (Right), mirror 1 and size index 3.
            uint align_sizeIdx = state.ReadUInt32(AlgVersion.V163, AlgVersion.V241);
            uint align_mirror = align_sizeIdx >> 16;
            // ConvertAlign throws NotImplementedException for any alignment byte other than 1, 2
            // or 3, which stops reading this record.
            align = ConvertAlign(align_mirror);
            uint mirror = align_mirror >> 8;
            // A value above 1 is logged, but it is still treated as mirrored because any non-zero
            // value counts.
            if (mirror > 1)
            {
                BinaryFileReaderLogger.LogWarn($"Incorrect value 0x{mirror:X} > 0x1");
            }
            mirrored = mirror != 0;
            textSizeIndex = (int)(align_sizeIdx & 0xFFFF);

            unknown3 = state.ReadUnknown(AlgVersion.V172, AlgVersion.V241);
            unknown4 = state.ReadUnknown(AlgVersion.V174, AlgVersion.V241);

            // From V172 the record carries its own text object id. Older files reuse ParentObj as
            // the TextBlock id.
            textObj = state.V172OrAbove
                ? state.ReadObjectId(AlgVersion.V163, AlgVersion.V241)
                : ParentObj;

            unknown5 = state.ReadUnknown(AlgVersion.V172, AlgVersion.V241);
            unknown6 = state.ReadUnknown(AlgVersion.V172, AlgVersion.V241);
            origin = state.ReadPoint(AlgVersion.V163, AlgVersion.V241);
            rotationMode = state.ReadRotationMode(AlgVersion.V163, AlgVersion.V241);
            angle = state.ReadAngle(AlgVersion.V163, AlgVersion.V241);
            unknown5 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V166);
            unknown7 = state.ReadUnknown(AlgVersion.V241, AlgVersion.V241);
        }

        public override object CreateObject(BuildState state)
        {
            // textObj must resolve to a TextBlock, whose string is combined with the origin,
            // angle, alignment, mirror flag, size index and tag read above.
            TextBlock textBlock = state.GetObject<TextBlock>(textObj);

            return state.RegisterObject(ObjectId,
                new BoardData.Text(textBlock.Value, origin.X, origin.Y, angle, align, mirrored, textSizeIndex, TagData));
        }

        private TextAlign ConvertAlign(uint value) =>
            (value & 0xFF) switch
            {
                1 => TextAlign.Left,
                2 => TextAlign.Right,
                3 => TextAlign.Center,
                _ => throw new NotImplementedException($"Unknown align {value:X}")
            };
    }
}
