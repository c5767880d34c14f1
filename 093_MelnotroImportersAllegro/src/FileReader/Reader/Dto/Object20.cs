/*
 * Reads six object ids, a rotation mode and an angle, then ten ints tagged V174. Only Read is
 * overridden, so the values stay in the DTO.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    internal class Object20 : BaseObject
    {
        private uint obj1;
        private uint obj2;
        private uint obj3;
        private uint obj4;
        private uint obj5;
        private uint obj6;

        private int rotationMode;
        private int angle;

        private int[] data;

        public override void Read(ReadState state, uint tagData)
        {
            base.Read(state, tagData);
            obj1 = state.ReadObjectId(AlgVersion.V163);
            obj2 = state.ReadObjectId(AlgVersion.V163);
            obj3 = state.ReadObjectId(AlgVersion.V163);
            obj4 = state.ReadObjectId(AlgVersion.V163);
            obj5 = state.ReadObjectId(AlgVersion.V163);
            obj6 = state.ReadObjectId(AlgVersion.V163);
            // Rotation mode and angle use their own reader methods rather than plain int reads,
            // and they must follow the six ids in this order.
            rotationMode = state.ReadRotationMode(AlgVersion.V163);
            angle = state.ReadAngle(AlgVersion.V163);

            data = state.ReadInts(10, AlgVersion.V174);
        }
    }
}
