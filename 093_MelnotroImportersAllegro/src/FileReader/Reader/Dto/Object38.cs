/*
 * Reads a named record whose name layout depends on the version, then seven int values and a
 * trailing V174 value that is discarded.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    internal class Object38 : BaseLinkedParentObject
    {
        private string name;
        private int unknown1;
        private int unknown2;
        private int unknown3;
        private int unknown4;
        private int unknown5;
        private int unknown6;
        private int unknown7;
        private int unknown8;

        public override void Read(ReadState state, uint tagData)
        {
            base.Read(state, tagData);
            // From V166 the name is read with ReadName and followed by one extra int. Earlier
            // files hold a fixed 20-character string here, and unknown1 stays 0.
            if (state.V166OrAbove)
            {
                name = state.ReadName(AlgVersion.V163);
                unknown1 = state.ReadUnknown(AlgVersion.V163);
            }
            else
            {
                name = state.ReadString(20, AlgVersion.V163);
            }
            unknown2 = state.ReadUnknown(AlgVersion.V163);
            unknown3 = state.ReadUnknown(AlgVersion.V163);
            unknown4 = state.ReadUnknown(AlgVersion.V163);
            unknown5 = state.ReadUnknown(AlgVersion.V163);
            unknown6 = state.ReadUnknown(AlgVersion.V163);
            unknown7 = state.ReadUnknown(AlgVersion.V163);
            unknown8 = state.ReadUnknown(AlgVersion.V163);

            // This value is read and dropped so that the stream ends after the record.
            state.ReadUnknown(AlgVersion.V174);
        }
    }
}
