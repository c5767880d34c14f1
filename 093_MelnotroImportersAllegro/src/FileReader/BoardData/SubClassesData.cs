/*
 * Pairs a SubClasses set with a standard-entry count.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData
{
    public class SubClassesData
    {
        public SubClassesData(SubClasses subClasses, int standardCount)
        {
            SubClasses = subClasses;
            StandardCount = standardCount;
        }

        public SubClasses SubClasses { get; }
        public int StandardCount { get; }
    }
}
