/*
 * Filled rectangle with an angle and a tag but no text. It adds a minimum and a maximum package
 * height through IPackageHeight, and either height may be null.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData
{
    public class FilledRect : BaseRect, IPackageHeight
    {
        public int? PackageHeightMin { get; }
        public int? PackageHeightMax { get; }
        public FilledRect(Point lowerPoint, Point upperPoint, int angle, uint tagData, int? packageHeightMin, int? packageHeightMax) : base(lowerPoint, upperPoint, angle, null, tagData)
        {
            PackageHeightMax = packageHeightMax;
            PackageHeightMin = packageHeightMin;
        }
    }
}
