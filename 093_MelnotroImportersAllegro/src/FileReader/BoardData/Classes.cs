/*
 * Wraps an array of subclass data behind a one-based indexer: index 1 returns element 0. Index 0
 * wraps to uint.MaxValue and returns no element.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData
{
    public class Classes
    {
        private readonly SubClassesData[] subclasses;

        public int Count => subclasses.Length;

        public SubClassesData this[uint index] => subclasses[index - 1];

        public Classes(SubClassesData[] subclasses)
        {
            this.subclasses = subclasses;
        }
    }
}
