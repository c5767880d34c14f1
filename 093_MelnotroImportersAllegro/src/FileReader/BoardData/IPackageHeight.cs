/*
 * Optional minimum and maximum package heights, where null means the value is absent.
 */
using Melnotro.Importers.Allegro.FileReader.Reader.Dto;
namespace Melnotro.Importers.Allegro.FileReader.BoardData
{
    interface IPackageHeight
    {
        int? PackageHeightMin { get; }
        int? PackageHeightMax { get; }
    }
}
