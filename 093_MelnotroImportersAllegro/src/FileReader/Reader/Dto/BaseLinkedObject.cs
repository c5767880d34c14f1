/*
 * Adds the id of the next object in a chain, read right after the object's own id.
 */
using static Melnotro.Importers.Allegro.FileReader.Reader.Dto.AlgVersion;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    internal abstract class BaseLinkedObject : BaseObject
    {
        public uint NextObj { get; private set; }

        public override void Read(ReadState state, uint tagData)
        {
            base.Read(state, tagData);

            ReadNext(state);
        }

        /// <summary>
        /// Protected so that subclasses can read the next-object id on its own.
        /// </summary>
        protected void ReadNext(ReadState state)
        {
            NextObj = state.ReadObjectId(minVersion: V163, @default: 0);
        }
    }
}
