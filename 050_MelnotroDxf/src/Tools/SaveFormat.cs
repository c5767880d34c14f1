/*
 * Output file formats to choose from: DWG or DXF.
 */
namespace Melnotro.Dxf.Tools;

public enum SaveFormat
{
    Dwg,
    Dxf
}
