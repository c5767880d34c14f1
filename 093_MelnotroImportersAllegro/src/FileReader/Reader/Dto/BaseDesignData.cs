/*
 * Base class with empty virtual Read and Build steps for design data records, where Read takes a
 * capacity, a count and tag data.
 */
using static Melnotro.Importers.Allegro.FileReader.Reader.Dto.AlgVersion;


namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto
{
    internal class BaseDesignData
    {
        public virtual void Read(ReadState state, int capacity, int count, uint tagData)
        {
        }

        public virtual void Build(BuildState state)
        {
        }
    }
}
