/*
 * Builds a histogram of an array of doubles: equal-width bins spanning the data's minimum to
 * maximum. It counts how many values fall in each bin and converts the counts to fractions of the
 * total. Each bin is an Item struct that holds its range, its count and its portion.
 */
#region Using directives


#endregion

namespace PDNAnalyzer.Data.Common
{
    public static class DistributionStatistic
    {
        /// <summary>
        /// A mutable struct. IncrementCount and SetPortion only change the copy they are called on.
        /// This only works here because they are called directly on array elements, and copying an
        /// item into a local variable first would lose the update.
        /// </summary>
        public struct Item
        {
            public double MinValue { get; private set; }
            public double MaxValue { get; private set; }
            public int Count { get; private set; }
            public double Portion { get; private set; }

            public Item(double min, double width)
                : this()
            {
                MinValue = min;
                MaxValue = min + width;
                Count = 0;
                Portion = 0;
            }

            public void IncrementCount()
            {
                Count++;
            }

            public void SetPortion(double portion)
            {
                Portion = portion;
            }

            /// <summary>
            /// The output shows the portion followed by the half-open range, for example 0.25 for
            /// range {2 &lt;-&gt; 4).
            /// </summary>
            public override string ToString()
            {
                return Portion + " for range {" + MinValue + " <-> " + MaxValue + ")";
            }
        }

        /// <summary>
        /// Builds stepsCount equal-width bins over [min, max]; with data 0..10 and 5 steps the
        /// width is 2. Needs non-empty data and stepsCount &gt; 0. If all values are equal the
        /// width is 0 and every value lands in the first bin.
        /// </summary>
        public static Item[] Calculate(double[] data, int stepsCount)
        {
            int valueIndex;
            // The limits double.MinValue and double.MaxValue exclude nothing, so these calls give
            // the plain minimum and maximum. Both calls write the same unused index.
            double minValue = Math.FindMinDouble(data, false, double.MinValue, out valueIndex);
            double maxValue = Math.FindMaxDouble(data, false, double.MaxValue, out valueIndex);
            double width = (maxValue - minValue) / stepsCount;

            var result = new Item[stepsCount];
            for (int stepId = 0; stepId < stepsCount; stepId++)
            {
                result[stepId] = new Item(minValue + width*stepId, width);
            }

            int dataLenght = data.Length;
            for (int dataId = 0; dataId < dataLenght; dataId++)
            {
                // A value's bin is its offset from the minimum divided by the width, truncated.
                // With minimum 0 and width 2, the value 3 gives 1.5, which truncates to bin 1, the
                // range [2, 4).
                int stepId = width > 0 ? (int) ((data[dataId] - minValue)/width) : 0;

                // to avoid stepId overflow because of rounding
                if (stepId >= stepsCount)
                {
                    // The maximum itself divides to exactly stepsCount (10 / 2 = 5 with 5 steps).
                    // Clamping puts it in the last bin, which makes that bin closed at the top.
                    stepId = stepsCount - 1;
                }

                result[stepId].IncrementCount();
            }

            // Each value adds 1 / Length to its bin's portion, so all portions add up to 1. With 8
            // values and 2 in a bin, that bin's portion is 0.25.
            double portionSensitivity = 1.0/dataLenght;
            for (int stepId = 0; stepId < stepsCount; stepId++)
            {
                result[stepId].SetPortion(portionSensitivity*result[stepId].Count);
            }

            return result;
        }
    }
}
