/*
 * Holds three named integer error codes as constants for comparing with result values.
 */
namespace Melnotro.GeometryMaker
{
    public static class DirectXErrorCodes
    {
        public const int DxgiErrorDeviceRemoved = -2005270523;
        public const int D2DErrRecreateTarget = -2003238900;
        public const int DxgiErrorNotCurrentlyAvailable = -2005270494;
    }
}
