using System;
using System.Linq;
using System.Numerics;

using SDFInterfaces;

namespace SimView.WaveBuilders
{
	public abstract class BasePlottedWaveBuilder : IPlottedWaveBuilder
	{
		public abstract void UpdateWaveDataPoints();

		protected IPlottedWave Wave { get; private set; }

		protected IntPtr YExpression { get; private set; }

		protected IntPtr XExpression { get; private set; }

		public BasePlottedWaveBuilder(IPlottedWave wave, IntPtr expr, IntPtr exprX)
		{
			Wave = wave;
			YExpression = expr;
			XExpression = exprX;
		}

		public void MoveEngineExpressionsToWave()
		{
			// Hands both expression handles to the wave; the wave itself is what uses them after
			// this call.
			Wave.SetEngineExpression(YExpression, XExpression);
		}
	}

	public sealed class ComplexPlottedWaveBuilderTraits : IPlottedWaveBuilderTraits
	{
		/// <summary>
		/// Real and imaginary parts are interleaved, so variable n uses slots 2n and 2n+1;
		/// maxVarNumber = 3 gives 8 doubles.
		/// </summary>
		public double[] AllocateDataPoint(int maxVarNumber) => new double[((maxVarNumber + 1) * 2)];

		public void CopyPointFromSource(double[] dataPoint, TSourceWave source, int varNumber, int pointNum)
		{
			dataPoint[varNumber * 2] = source.YReal(pointNum);
			dataPoint[varNumber * 2 + 1] = source.YImag(pointNum);
		}

		public void ApproximatePointFromSource(double[] dataPoint, double fraction, TSourceWave source, int varNumber, int pointNum, int prevPointNum)
		{
			double a = source.YReal(prevPointNum), b = source.YReal(pointNum);
			dataPoint[varNumber * 2] = a + (b - a) * fraction;
			a = source.YImag(prevPointNum);
			b = source.YImag(pointNum);
			dataPoint[varNumber * 2 + 1] = a + (b - a) * fraction;
		}

		public void AddPoint(IPlottedWave wave, nint expr, nint exprX, double x, double[] dataPoint)
		{
			WaveMathFunctions.EvaluateComplexExpression(expr, dataPoint, out Complex y);

			// Without an X expression the point's X is the real argument with zero imaginary part.
			Complex point = new Complex(x, 0);

			if (exprX != System.IntPtr.Zero)
			{
				WaveMathFunctions.EvaluateComplexExpression(exprX, dataPoint, out point);
			}

			wave.AddPoint(point.Real, point.Imaginary, y.Real, y.Imaginary);
		}
	}

	public class ConstantPlottedWaveBuilder<T> : BasePlottedWaveBuilder where T : IPlottedWaveBuilderTraits, new()
	{
		/// <summary>
		/// Start inverted so minX &lt;= maxX holds only after at least one non-empty source was
		/// seen.
		/// </summary>
		private readonly double minX = double.MaxValue, maxX = double.MinValue;

		private readonly T waveTraits = new();

		public ConstantPlottedWaveBuilder(IPlottedWave wave, nint expr, TWaveChart chart)
			: base(wave, expr, System.IntPtr.Zero)
		{
			for (int i = 0, iN = chart.SourceWaveCount; i < iN; ++i)
			{
				ISourceWave currWave = chart.GetProperty_SourceWave(i);
				int pointCount = currWave.GetProperty_PointCount();

				if (pointCount > 0)
				{
					// Taking the first and last point as the range assumes each source's X is
					// monotonic.
					minX = Math.Min(minX, Math.Min(currWave.XReal(0), currWave.XReal(pointCount - 1)));
					maxX = Math.Max(maxX, Math.Max(currWave.XReal(0), currWave.XReal(pointCount - 1)));
				}
			}
		}

		public override void UpdateWaveDataPoints()
		{
			// With no non-empty sources nothing is drawn; otherwise two points span the full X
			// range.
			if (minX <= maxX && Wave.GetProperty_PointCount() == 0)
			{
				// A null data point is passed because a constant expression reads no engine
				// variables.
				waveTraits.AddPoint(Wave, YExpression, System.IntPtr.Zero, minX, null);
				waveTraits.AddPoint(Wave, YExpression, System.IntPtr.Zero, maxX, null);
			}
		}
	}

	public interface IPlottedWaveBuilderTraits
	{
		/// <summary>
		/// Called by the plotted wave builders once
		/// </summary>
		/// <param name="maxVarNumber">Maximum engine variable number</param>
		/// <returns>Array for engine variables of a single point</returns>
		double[] AllocateDataPoint(int maxVarNumber);

		/// <summary>
		/// Called by the plotted wave builders
		/// </summary>
		/// <param name="dataPoint">Engine variables</param>
		/// <param name="source">A source wave</param>
		/// <param name="varNumber">A number of the engine variable corresponding to the source</param>
		/// <param name="pointNum">A number of the copied point in the source wave</param>
		void CopyPointFromSource(double[] dataPoint, TSourceWave source, int varNumber, int pointNum);

		/// <summary>
		/// Called by DefaultPlottedWaveBuilder
		/// </summary>
		/// <param name="dataPoint">Engine variables</param>
		/// <param name="fraction">Relative position between the prevPointNum and pointNum</param>
		/// <param name="source">A source wave</param>
		/// <param name="varNumber">A number of the engine variable corresponding to the source</param>
		/// <param name="pointNum">A number of the approximated point in the source wave</param>
		/// <param name="prevPointNum">A number of a previous point in the source wave</param>
		void ApproximatePointFromSource(double[] dataPoint, double fraction, TSourceWave source, int varNumber, int pointNum, int prevPointNum);

		/// <summary>
		/// Called by the plotted wave builders
		/// </summary>
		/// <param name="wave">A wave to add data to</param>
		/// <param name="expr">Engine expression to evaluate Y coordinate of a point</param>
		/// <param name="exprX">Engine expression to evaluate X coordinate of a point. Is System.IntPtr.Zero, in case when the wave has no equation for its X coordinate and uses the value of the argument instead</param>
		/// <param name="x">If exprX is System.IntPtr.Zero the argument is used as the X coordinate of the point</param>
		/// <param name="dataPoint">Engine variables required for evaluation</param>
		void AddPoint(IPlottedWave wave, nint expr, nint exprX, double x, double[] dataPoint);
	}

	public sealed class DefaultPlottedWaveBuilder<T> : BasePlottedWaveBuilder where T : IPlottedWaveBuilderTraits, new()
	{
		private readonly int[] sourceIndices;

		private readonly int maxSourceIndex;

		private readonly TSourceWave[] sources;

		/// <summary>
		/// Contains number of points from sources utilized by the builder in the wave so far
		/// </summary>
		private readonly int[] sourceProcessedPointsCounts;

		/// <summary>
		/// Shows whether X coordinate increases in the source wave
		/// </summary>
		private readonly bool[] sourceXAscending;

		private readonly T waveTraits = new();

		public DefaultPlottedWaveBuilder(IPlottedWave wave, nint expr, nint exprX, int[] sourceIndices, TWaveChart chart)
			: base(wave, expr, exprX)
		{
			this.sourceIndices = sourceIndices;
			sources = new TSourceWave[sourceIndices.Length];

			for (int i = 0; i < sourceIndices.Length; ++i)
			{
				maxSourceIndex = Math.Max(maxSourceIndex, sourceIndices[i]);
				sources[i] = chart.GetProperty_SourceWave(sourceIndices[i]) as TSourceWave;
			}

			sourceProcessedPointsCounts = new int[sourceIndices.Length];
			sourceXAscending = Enumerable.Repeat(true, sourceIndices.Length).ToArray();
		}

		/// <summary>
		/// Gets the index of a point in the source, taking sourceXAscending into account
		/// </summary>
		/// <param name="n">number of source's point</param>
		/// <param name="i">source index</param>
		private int GetPointNum(int n, int i)
		{
			if (!sourceXAscending[i])
			{
				return sources[i].PointCount - n - 1;
			}
			else
			{
				return n;
			}
		}

		/// <summary>
		/// Merges all sources into one increasing-X stream; each call resumes from
		/// sourceProcessedPointsCounts, so repeated calls while sources grow append only new
		/// points.
		/// </summary>
		public override void UpdateWaveDataPoints()
		{
			// Sized by the highest variable number, since variables are indexed by their engine
			// number, not by position in sourceIndices.
			double[] dataPoint = waveTraits.AllocateDataPoint(maxSourceIndex);

			double x = double.MaxValue, lastX = double.MaxValue;

			// Determine minimum x value from sources
			for (int i = 0; i < sourceIndices.Length; ++i)
			{
				int pointCount = sources[i].PointCount;

				// If any source has no unprocessed points, no aligned point can be formed yet, so
				// the whole update waits until every source has grown.
				if (pointCount == sourceProcessedPointsCounts[i])
				{
					return;
				}

				if (pointCount > 1)
				{
					// Direction is judged from the first two points only; a descending source is
					// read back to front through GetPointNum so X always increases here.
					sourceXAscending[i] = (sources[i].XReal(1) - sources[i].XReal(0)) >= 0;
				}

				// x starts at the last point already used (or the first point), lastX at the first
				// unused one; the loop below runs while lastX has not fallen behind x.
				x = Math.Min(sources[i].XReal(GetPointNum(sourceProcessedPointsCounts[i] > 0 ? sourceProcessedPointsCounts[i] - 1 : 0, i)), x);
				lastX = Math.Min(sources[i].XReal(GetPointNum(sourceProcessedPointsCounts[i], i)), lastX);
			}

			{
				bool end = false;
				double nextX;

				// Each pass emits at most one wave point at lastX; nextX collects the smallest X
				// any source offers next, which becomes the following lastX.
				for (; !end && lastX >= x; x = lastX, lastX = nextX)
				{
					bool shouldSkip = false;
					nextX = double.MaxValue;

					// This local maxSourceIndex shadows the field and holds the source count, not
					// a variable number.
					for (int i = 0, maxSourceIndex = sourceIndices.Length; i < maxSourceIndex; ++i)
					{
						int pointNum = GetPointNum(sourceProcessedPointsCounts[i], i);
						double currX = sources[i].XReal(pointNum);

						// A source with a sample exactly at lastX contributes its own value and
						// advances; hitting its last point ends the merge after this pass.
						if (currX == lastX)
						{
							waveTraits.CopyPointFromSource(dataPoint, sources[i], sourceIndices[i], pointNum);
							++sourceProcessedPointsCounts[i];

							if (sources[i].PointCount == sourceProcessedPointsCounts[i])
							{
								end = true;
							}
							else
							{
								currX = sources[i].XReal(GetPointNum(sourceProcessedPointsCounts[i], i));
							}
						}
						else if (currX > lastX)
						{
							// this X is greater then the max point we would like to add, so we skip it and approximate its Y (if it's not the first point)
							if (sourceProcessedPointsCounts[i] == 0)
							{
								// A source whose first sample lies beyond lastX has no earlier
								// point to interpolate from, so no point is emitted at this X.
								shouldSkip = true;
							}
							else
							{
								// position point between 0 and 1
								int prevPointNum = GetPointNum(sourceProcessedPointsCounts[i] - 1, i);
								double prevX = sources[i].XReal(prevPointNum);
								// Linear position of lastX between the neighbouring samples, e.g.
								// prevX = 1, currX = 3, lastX = 2 gives 0.5.
								double fraction = (lastX - prevX) / (currX - prevX);
								waveTraits.ApproximatePointFromSource(dataPoint, fraction, sources[i], sourceIndices[i], pointNum, prevPointNum);
							}
						}
						else
						{
							// skip X values in one source less than lastX
							shouldSkip = true;
							// This sample lies behind lastX, so it is consumed without a point;
							// currX = lastX keeps nextX from moving past the current position.
							++sourceProcessedPointsCounts[i];

							if (sources[i].PointCount == sourceProcessedPointsCounts[i])
							{
								end = true;
							}
							else
							{
								currX = lastX;
							}
						}

						nextX = Math.Min(nextX, currX);
					}

					if (!shouldSkip)
					{
						waveTraits.AddPoint(Wave, YExpression, XExpression, lastX, dataPoint);
					}
				}
			}
		}
	}

	public sealed class DoublePlottedWaveBuilderTraits : IPlottedWaveBuilderTraits
	{
		/// <summary>
		/// One slot per engine variable, indexed by variable number, so index maxVarNumber must
		/// fit.
		/// </summary>
		public double[] AllocateDataPoint(int maxVarNumber) => new double[maxVarNumber + 1];

		public void CopyPointFromSource(double[] dataPoint, TSourceWave source, int varNumber, int pointNum)
		{
			dataPoint[varNumber] = source.YReal(pointNum);
		}

		public void ApproximatePointFromSource(double[] dataPoint, double fraction, TSourceWave source, int varNumber, int pointNum, int prevPointNum)
		{
			double a = source.YReal(prevPointNum), b = source.YReal(pointNum);
			dataPoint[varNumber] = a + (b - a) * fraction;
		}

		public void AddPoint(IPlottedWave wave, nint expr, nint exprX, double x, double[] dataPoint)
		{
			double y = WaveMathFunctions.EvaluateDoubleExpression(expr, dataPoint);
			// The X expression, when present, replaces the source X entirely.
			x = exprX == System.IntPtr.Zero ? x : WaveMathFunctions.EvaluateDoubleExpression(exprX, dataPoint);
			wave.AddPoint(x, 0.0, y, 0.0);
		}
	}

	public static class PlottedWaveBuilderFactory
	{
		public static IPlottedWaveBuilder Create(IPlottedWave wave, TWaveChart chart, out string error)
		{
			string suffix = wave.GetProperty_Suffix();

			error = string.Empty;
			Rt_SimView.TDataType expDataType = Rt_SimView.TDataType.eNone;
			// expDataType and error are filled by the parser; a zero handle means the equation
			// failed to parse.
			nint expr = chart.ParseExpression(wave.GetProperty_EquationString(), suffix, ref expDataType, ref error);

			if (expr == System.IntPtr.Zero)
			{
				return null;
			}

			string xEq = wave.GetProperty_XEquationString();
			Rt_SimView.TDataType xExpDataType = Rt_SimView.TDataType.eNone;
			nint exprX = System.IntPtr.Zero;

			if (!string.IsNullOrEmpty(xEq))
			{
				exprX = chart.ParseExpression(xEq, suffix, ref xExpDataType, ref error);

				if (exprX == System.IntPtr.Zero)
				{
					// The Y expression was already created, so it is destroyed here when the X
					// equation fails to parse.
					WaveMathFunctions.DestroyEngineExpression(expr);
					return null;
				}
			}
			
			return Create(wave, chart, expr, exprX);
		}

		public static IPlottedWaveBuilder Create(IPlottedWave wave, TWaveChart chart, nint expr, nint exprX)
		{
			int[] sources = null;
			// sources receives the engine variable numbers the Y expression reads; these double as
			// source wave indices.
			WaveMathFunctions.GetVariableNumbers(expr, ref sources);

			if (wave is TExternalTableChartRecord record)
			{
				// Table records ignore any X expression and plot the first variable's source
				// directly, so the X expression is released here.
				WaveMathFunctions.DestroyEngineExpression(exprX);
				// sources[0] is read without a length check, so a table record's expression needs
				// at least one variable.
				return new TableChartRecordBuilder(wave, expr, sources[0], chart);
			}

			// One variable and no X expression lets points be copied one to one without alignment.
			if (exprX == System.IntPtr.Zero && sources.Length == 1)
			{
				if (chart.IsYComplex)
				{
					return new SingleVariablePlottedWaveBuilder<ComplexPlottedWaveBuilderTraits>(wave, expr, sources[0], chart);
				}
				else
				{
					return new SingleVariablePlottedWaveBuilder<DoublePlottedWaveBuilderTraits>(wave, expr, sources[0], chart);
				}
			}

			if (exprX != System.IntPtr.Zero)
			{
				int[] xSources = null;
				WaveMathFunctions.GetVariableNumbers(exprX, ref xSources);
				// Union removes duplicates so a variable shared by the Y and X equations is merged
				// only once.
				sources = sources.Union(xSources).ToArray();
			}

			// No variables means a constant, drawn as a line across all sources' X range.
			if (sources.Length == 0)
			{
				if (chart.IsYComplex)
				{
					return new ConstantPlottedWaveBuilder<ComplexPlottedWaveBuilderTraits>(wave, expr, chart);
				}
				else
				{
					return new ConstantPlottedWaveBuilder<DoublePlottedWaveBuilderTraits>(wave, expr, chart);
				}
			}

			if (chart.IsYComplex)
			{
				return new DefaultPlottedWaveBuilder<ComplexPlottedWaveBuilderTraits>(wave, expr, exprX, sources, chart);
			}
			else
			{
				return new DefaultPlottedWaveBuilder<DoublePlottedWaveBuilderTraits>(wave, expr, exprX, sources, chart);
			}
		}
	}

	public class SingleVariablePlottedWaveBuilder<T> : BasePlottedWaveBuilder where T : IPlottedWaveBuilderTraits, new()
	{
		private readonly int sourceIndex;

		private readonly TSourceWave source;

		private readonly T waveTraits = new();

		public SingleVariablePlottedWaveBuilder(IPlottedWave wave, nint expr, int sourceIndex, TWaveChart chart)
			: base(wave, expr, System.IntPtr.Zero)
		{
			this.sourceIndex = sourceIndex;
			this.source = chart.GetProperty_SourceWave(sourceIndex) as TSourceWave;
		}

		public override void UpdateWaveDataPoints()
		{
			// Resumes after the points the wave already holds, so each call appends only new
			// source points.
			int start = Wave.GetProperty_PointCount();
			int stop = source.PointCount;
			double[] dataPoint = waveTraits.AllocateDataPoint(sourceIndex);

			for (int i = start; i < stop; ++i)
			{
				double x = source.XReal(i);
				waveTraits.CopyPointFromSource(dataPoint, source, sourceIndex, i);
				waveTraits.AddPoint(Wave, YExpression, XExpression, x, dataPoint);
			}
		}
	}

	public class TableChartRecordBuilder : BasePlottedWaveBuilder
	{
		private readonly TSourceWave source;

		public TableChartRecordBuilder(IPlottedWave wave, nint expr, int sourceIndex, TWaveChart chart)
			: base(wave, expr, System.IntPtr.Zero)
		{
			this.source = chart.GetProperty_SourceWave(sourceIndex) as TSourceWave;
		}

		public override void UpdateWaveDataPoints()
		{
			// Resumes from the wave's existing point count so repeated updates do not duplicate
			// points.
			int start = Wave.GetProperty_PointCount();
			int stop = source.PointCount;

			for (int i = start; i < stop; ++i)
			{
				Wave.AddPoint(source.XReal(i), 0, source.YReal(i), 0);
			}
		}
	}
}
