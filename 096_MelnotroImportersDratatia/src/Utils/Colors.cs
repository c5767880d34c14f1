/*
 * Packed integer color values; White is 16777215, 0xFFFFFF, every byte 255.
 */
using DXP;

namespace Melnotro.Importers.Dratatia.Utils;

public class Colors
{

    public const int Red = 255;

    public const int Black = 0;

    public const int White = 16777215;

}
