/*
 * Reads a record whose header gives the length of a trailing string, and checks that length
 * against the stream before reading the string.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;
using System.IO;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    internal class Object1E : BaseObject
    {
        private uint obj1;
        private string name;
        private uint obj2;
        private uint obj3;
        private string data;

        // Prior to 172
        private DWord unknown16;

        public override void Read(ReadState state, uint tagData)
        {
            base.Read(state, tagData);
            obj1 = state.ReadObjectId(AlgVersion.V163);
            
            if (state.V172OrAbove)
            {
                name = state.ReadName(AlgVersion.V163);
            }
            else
            {
                unknown16 = state.ReadDWord(AlgVersion.V163);
            }

            obj2 = state.ReadObjectId(AlgVersion.V163);
            int len = state.ReadInt32(AlgVersion.V163);
            // obj3 sits between the length and the string, so the check below measures the
            // remaining bytes from after obj3.
            obj3 = state.ReadObjectId(AlgVersion.V172);

            // A negative length, or one longer than the bytes left, throws InvalidDataException
            // instead of reading. For example, len 20 with 12 bytes left fails.
            if (len < 0 || len > state.Stream.Length - state.Stream.Position)
            {
                throw new InvalidDataException("String length exceeds the remaining data.");
            }

            data = state.ReadString(len, AlgVersion.V163);
        }
    }
}
