/*
 * Base class with empty virtual Read and Build steps for a design object, where Read takes a
 * capacity and tag data but no count.
 */
using static Melnotro.Importers.Allegro.FileReader.Reader.Dto.AlgVersion;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    internal class BaseDesignObject
    {
        public virtual void Read(ReadState state, int capacity, uint tagData)
        {
        }

        public virtual void Build(BuildState state)
        {
        }
    }
}
