/*
 * Turns a source wave into a single-sided magnitude spectrum and writes it into a destination
 * wave. The constructor takes the source's first and last X as the window and rounds the requested
 * length to a power of two. ForwardTransform then runs the steps in order: it clears the imaginary
 * buffer, resamples the source onto evenly spaced points, runs an in-place radix-2 FFT and writes
 * length/2 frequency and magnitude points. The buffers are state shared across these steps, and
 * the XMin/XMax setters narrow the window within the source's X range.
 */
using DXP;
using SDFInterfaces;
using System;
using System.Linq;

namespace SimView
{
    public class TFFT
    {
        private ISourceWave source;
        private ISourceWave dest;
        private int length;
        private TDataValue xMin, xMax;

        /// <summary>
        /// Working buffers of the rounded length. yReal and yImag hold the real and imaginary parts
        /// that FFT transforms in place, and xReal holds the resampled X values.
        /// </summary>
        private TDataValue[] yReal;
        private TDataValue[] yImag;
        private TDataValue[] xReal;

        /// <summary>
        /// Takes the window from the source before rounding the length; an empty source gives a
        /// window of 0 to 0. The buffers are then sized with the rounded length.
        /// </summary>
        public TFFT(ISourceWave argSourceWave, ISourceWave argDestWave, int argLength)
        {
            source = argSourceWave;
            dest = argDestWave;
            length = argLength;
            if (source.GetProperty_PointCount() > 0)
            {
                xMin = source.XReal(0);
                xMax = source.XReal(source.GetProperty_PointCount() - 1);
            }
            else
            {
                xMin = (TDataValue)0.0;
                xMax = (TDataValue)0.0;
            }
            EnsureLengthIsAPowerOfTwo();
            yReal = new TDataValue[length];
            yImag = new TDataValue[length];
            xReal = new TDataValue[length];
        }

        /// <summary>
        /// For a length of 2 or more, this gives the smallest power of two not below it. Below
        /// MaxFFTLength it halves down from 16384 until under length, then doubles once, so 1000
        /// ends at 512 then 1024, and 1024 at 512 then 1024. From MaxFFTLength up it doubles from
        /// 16384 until reaching length.
        /// </summary>
        protected void EnsureLengthIsAPowerOfTwo()
        {
            if (length < 1)
                length = 1;
            int test;
            if (length < Consts.MaxFFTLength)
            {
                test = Consts.MaxFFTLength;
                while (test >= length) test >>= 1;
                test <<= 1;
            }
            else
            {
                test = Consts.MaxFFTLength;
                while (test < length) test <<= 1;
            }
            length = test;
        }

        /// <summary>
        /// Samples length evenly spaced X values from xMin to xMax into xReal and yReal. Sample X
        /// rises with i, so the segment index k only moves forward and the whole walk is linear.
        /// </summary>
        protected void Smooth()
        {
            double range = ((double)xMax - (double)xMin) / (length - 1);
            int k = 0;
            for (int i = 0; i < length; i++)
            {
                double x = (double)xMin + range * i;
                while (k < source.GetProperty_PointCount() - 1 && (double)source.XReal(k + 1) < x) k++;
                if (k < source.GetProperty_PointCount() - 1)
                {
                    xReal[i] = (TDataValue)x;
                    // Interpolates between source points k and k + 1 at x.
                    yReal[i] = (TDataValue)MiscUtils.YLinInterpol((double)source.XReal(k), (double)source.YPlot(k), (double)source.XReal(k + 1), (double)source.YPlot(k + 1), x);
                }
                else if (source.GetProperty_PointCount() > 0)
                {
                    xReal[i] = source.XReal(source.GetProperty_PointCount() - 1);
                    yReal[i] = source.YPlot(source.GetProperty_PointCount() - 1);
                }
                else
                {
                    xReal[i] = (TDataValue)x;
                    yReal[i] = (TDataValue)0.0;
                }
            }
        }

        /// <summary>
        /// Performs an iterative radix-2 transform in place on yReal and yImag. The first loop
        /// moves elements into bit-reversed index order, and the second combines butterflies of
        /// doubling span. The indexing needs length to be a power of two.
        /// </summary>
        protected void FFT()
        {
            int i, m;

            int j = 0;
            int k = length - 1;
            for (i = 1; i <= k; i++)
            {
                // j follows the bit-reversed partner of i through a reversed-carry increment, and
                // swapping only when j > i swaps each pair once. For length 8, i = 1 gives j = 4
                // and i = 3 gives j = 6.
                m = length >> 1;
                while (j + m > k) m >>= 1;
                j = (j & (m - 1)) + m;
                if (j > i)
                {
                    TDataValue t = yReal[i];
                    yReal[i] = yReal[j];
                    yReal[j] = t;
                    t = yImag[i];
                    yImag[i] = yImag[j];
                    yImag[j] = t;
                }
            }
            // m is the stage's half-span (1, 2, 4 and so on); k is reused as the full span 2m, and
            // the loop header steps m to it.
            for (m = 1; m < length; m = k)
            {
                k = 2 * m;
                double cos, sin, wRe, wIm;
                // The twiddle step is e^(-iπ/m); negating sin gives the negative-exponent forward
                // convention.
                double arg = Math.PI / m;
                cos = Math.Cos(arg);
                sin = Math.Sin(arg);
                sin = -sin;
                wRe = 1.0;
                wIm = 0.0;
                // For each offset within a span, combines every pair (p, p + m) using the current
                // twiddle w, then rotates w by one step.
                for (i = 1; i <= m; i++)
                {
                    int p = i - 1;
                    for (; p < length; p += k)
                    {
                        int q = p + m;
                        double a = wRe * (double)yReal[q] - wIm * (double)yImag[q];
                        double b = wRe * (double)yImag[q] + wIm * (double)yReal[q];
                        yReal[q] = (TDataValue)((double)yReal[p] - a);
                        yImag[q] = (TDataValue)((double)yImag[p] - b);
                        yReal[p] = (TDataValue)((double)yReal[p] + a);
                        yImag[p] = (TDataValue)((double)yImag[p] + b);
                    }
                    // Multiplies w by (cos + i·sin) to reach the next twiddle factor.
                    double tr = wRe * cos - wIm * sin;
                    wIm = wIm * cos + wRe * sin;
                    wRe = tr;
                }
            }
        }

        /// <summary>
        /// Writes the first length/2 bins to dest. rangeX times length is the window width, so bin
        /// i sits at frequency i / width; a window of 0.001 gives a spacing of 1000. Magnitudes are
        /// scaled by 1/length, and every bin except 0 is doubled to fold in the mirrored half.
        /// </summary>
        protected void OutputDataToDestinationWave()
        {
            double rangeX = ((double)xMax - (double)xMin) / length;
            dest.ClearPoints();
            for (int i = 0; i < length / 2; i++)
            {
                double x = i / (length * rangeX);
                double y = Math.Sqrt(Math.Pow((double)yReal[i] / length, 2) + Math.Pow((double)yImag[i] / length, 2));
                if (i != 0) y *= 2;
                dest.AddPoint(x, 0, y, 0);
            }
        }


        /// <summary>
        /// Keeps the start no earlier than the source's first X; a source starting at 2.0 with a
        /// value of 1.5 gives 2.0. An empty source gives 0.
        /// </summary>
        private void SetProperty_XMin(TDataValue value)
        {
            xMin = (TDataValue)0.0;

            if (source.GetProperty_PointCount() > 0)
            {
                xMin = (TDataValue)Math.Max((double)value, (double)source.XReal(0));
            }
        }


        /// <summary>
        /// Keeps the end no later than the source's last X; an empty source gives 0.
        /// </summary>
        private void SetProperty_XMax(TDataValue value)
        {
            xMax = (TDataValue)0.0;

            if (source.GetProperty_PointCount() > 0)
            {
                xMax = (TDataValue)Math.Min((double)value, (double)source.XReal(source.GetProperty_PointCount() - 1));
            }
        }

        /// <summary>
        /// yImag must be zeroed first because FFT works in place and would otherwise reuse the
        /// previous call's output. Smooth overwrites yReal, and the output step reads both
        /// transformed buffers.
        /// </summary>
        public void ForwardTransform()
        {
            ZeroArray(yImag, length);
            Smooth();
            FFT();
            OutputDataToDestinationWave();
        }

        private void ZeroArray(TDataValue[] arr, int len)
        {
            for (int i = 0; i < len; ++i)
            {
                arr[i] = (TDataValue)0.0;
            }
        }

        /// <summary>
        /// This is the rounded length, which can differ from the constructor argument.
        /// </summary>
        public int Length
        {
            get { return length; }
        }

        public TDataValue XMin
        {
            set { SetProperty_XMin(value); }
            get { return xMin; }
        }

        public TDataValue XMax
        {
            set { SetProperty_XMax(value); }
            get { return xMax; }
        }
    }
}
