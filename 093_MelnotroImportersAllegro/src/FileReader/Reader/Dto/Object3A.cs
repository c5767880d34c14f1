/*
 * Reads the linked-parent base fields, then one V174 value that is read and discarded.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    internal class Object3A : BaseLinkedParentObject
    {
        public override void Read(ReadState state, uint tagData)
        {
            base.Read(state, tagData);

            state.ReadUnknown(AlgVersion.V174);
        }
    }
}
