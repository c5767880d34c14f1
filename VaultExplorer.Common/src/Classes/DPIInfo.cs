namespace VaultExplorer.Common.Classes
{
    /// <summary>
    /// A display's scale: device pixels per device-independent unit along X and Y (1 at 96 DPI).
    /// IsFactor tells a scale read from the display from an empty one.
    /// </summary>
    public struct DPIInfo
    {
        public double X { get; private set; }

        public double Y { get; private set; }

        public bool IsFactor { get; private set; }

        public static DPIInfo Create(double x, double y, bool isFactor) => new DPIInfo { X = x, Y = y, IsFactor = isFactor };

        public double ScaleToDpiX(double value) => value * X;

        public double ScaleToDpiY(double value) => value * Y;
    }
}
