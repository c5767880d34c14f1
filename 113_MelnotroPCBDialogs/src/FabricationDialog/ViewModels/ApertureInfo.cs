using Melnotro.Controls.Wpf;
using RT_GerberOutputs;
using RT_PCB;

namespace Melnotro.PCB.Dialogs.FabricationDialog.ViewModels
{
    /// <summary>
    /// One aperture of the legacy Gerber settings' list: its D-code, shape, usage, sizes and hole,
    /// offsets, angle and hole kind (internal units), as the aperture dialog edits it and the
    /// repository hands it to the host.
    /// </summary>
    public class ApertureInfo : NotifyPropertyChangedBase
    {
        private int dcode;
        private TApertureShape shape;
        private TApertureUsage usage;
        private int xsize;
        private int ysize;
        private int holeSize;
        private int xoffset;
        private int yoffset;
        private double angle;
        private TExtendedHoleType holeType;

        public ApertureInfo()
        {
        }

        /// <summary>A copy of the given aperture's values.</summary>
        public ApertureInfo(ApertureInfo source)
        {
            dcode = source.Dcode;
            shape = source.Shape;
            usage = source.Usage;
            xsize = source.Xsize;
            ysize = source.Ysize;
            holeSize = source.HoleSize;
            xoffset = source.Xoffset;
            yoffset = source.Yoffset;
            angle = source.Angle;
            holeType = source.HoleType;
        }

        public int Dcode { get => dcode; set => Set(ref dcode, value); }
        public TApertureShape Shape { get => shape; set => Set(ref shape, value); }
        public TApertureUsage Usage { get => usage; set => Set(ref usage, value); }
        public int Xsize { get => xsize; set => Set(ref xsize, value); }
        public int Ysize { get => ysize; set => Set(ref ysize, value); }
        public int HoleSize { get => holeSize; set => Set(ref holeSize, value); }
        public int Xoffset { get => xoffset; set => Set(ref xoffset, value); }
        public int Yoffset { get => yoffset; set => Set(ref yoffset, value); }
        public double Angle { get => angle; set => Set(ref angle, value); }
        public TExtendedHoleType HoleType { get => holeType; set => Set(ref holeType, value); }

        public int GetDCode() => Dcode;
        public void SetDCode(int value) => Dcode = value;
        public TApertureShape GetShape() => Shape;
        public void SetShape(TApertureShape value) => Shape = value;
        public TApertureUsage GetUsage() => Usage;
        public void SetUsage(TApertureUsage value) => Usage = value;
        public int GetXSize() => Xsize;
        public void SetXSize(int value) => Xsize = value;
        public int GetYSize() => Ysize;
        public void SetYSize(int value) => Ysize = value;
        public int GetHoleSize() => HoleSize;
        public void SetHoleSize(int value) => HoleSize = value;
        public int GetXOffSet() => Xoffset;
        public void SetXOffSet(int value) => Xoffset = value;
        public int GetYOffSet() => Yoffset;
        public void SetYOffSet(int value) => Yoffset = value;
        public double GetAngle() => Angle;
        public void SetAngle(double value) => Angle = value;
        public TExtendedHoleType GetHoleType() => HoleType;
        public void SetHoleType(TExtendedHoleType value) => HoleType = value;
    }
}
