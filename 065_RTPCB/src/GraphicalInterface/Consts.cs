/*
 * Holds the top and bottom plane numbers as plain integer constants.
 */
namespace GraphicalInterface
{
    public class Consts
    {
        public const int pTopPlane = 4;
        public const int pBottomPlane = 5;
    }
}
