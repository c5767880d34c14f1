using System;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// BoardZRange generally reprents an abstract OBJECT/OBJECT REGION, or a LAYER.
    /// Never a MATERIAL - layer groups, in this struct
    /// </summary>
    public struct BoardZRange
    {
        public BoardZRange(double ztop, double zbottom)
        {
            this.ZTop = ztop;
            this.ZBottom = zbottom;
        }

        public double ZTop { get; }
        public double ZBottom { get; }
 
        /// <summary>
        /// ZTop 1.6 and ZBottom 0 give a ZCenter of 0.8.
        /// </summary>
        public double ZCenter  => (ZTop + ZBottom) / 2;

        public BoardZRange Convert(Func<double, double> conversionFunction)
        {
            return new BoardZRange(conversionFunction.Invoke(ZTop), conversionFunction.Invoke(ZBottom));
        }

        /// <summary>
        /// Both ends must differ by less than MathUtilities.Epsilon to count as equal.
        /// </summary>
        public bool IsEqual(BoardZRange boardZRange)
        {
            return Math.Abs(this.ZTop - boardZRange.ZTop) < MathUtilities.Epsilon &&
                   Math.Abs(this.ZBottom - boardZRange.ZBottom) < MathUtilities.Epsilon;
        }

        /// <summary>
        /// The absolute value gives a positive thickness even when ZTop is below ZBottom.
        /// </summary>
        public double Thickness => Math.Abs(ZTop - ZBottom);
    }
}
