/*
 * Reads the parent object id right after the next-object id. A subclass that overrides HasParent16
 * to false skips this field in files below V172, and ParentObj then stays 0.
 */
using static Melnotro.Importers.Allegro.FileReader.Reader.Dto.AlgVersion;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    internal abstract class BaseLinkedParentObject : BaseLinkedObject
    {
        public uint ParentObj { get; private set; }

        protected virtual bool HasParent16 => true;

        public override void Read(ReadState state, uint tagData)
        {
            base.Read(state, tagData);

            if (HasParent16 || state.V172OrAbove)
            {
                ParentObj = state.ReadObjectId(minVersion: V163, @default: 0);
            }
        }
    }
}
