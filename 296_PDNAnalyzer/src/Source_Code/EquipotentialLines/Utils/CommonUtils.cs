/*
 * Reads and writes a mesh's per-vertex values by MeshKind, finds value ranges across meshes, and
 * converts percent values held as whole tenths of a percent to and from text. PercentsStrToDec and
 * DecPercentsToStr form a round trip, which CorrectDecPercentStr uses to normalize entered text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PDNAnalyzer.Data;
using PDNAnalyzer.Data.Common;
using PDNAnalyzer.Source_Code.EquipotentialLines;

namespace PDNAnalyzer.Source_Code.EquipotentialLines.Utils
{
    public static class CommonUtils
    {

        /// <summary>
        /// Returns the Voltage or CurrentDensity list for those two kinds, and null for any other
        /// kind.
        /// </summary>
        public static IList<double> ExtractUsingValues(JsonResultChild meshDescription, Data.Settings.VisualisationSettings.MeshKind meshKind)
        {
            switch(meshKind)
            {
                case Data.Settings.VisualisationSettings.MeshKind.Voltage:
                    return meshDescription.Voltage;
                case Data.Settings.VisualisationSettings.MeshKind.CurrentDensity:
                    return meshDescription.CurrentDensity;

            }
            return null;
        }

        /// <summary>
        /// Any other kind leaves the mesh unchanged.
        /// </summary>
        public static void SetUsingValues(JsonResultChild meshDescription, IList<double> values, Data.Settings.VisualisationSettings.MeshKind meshKind)
        {
            switch (meshKind)
            {
                case Data.Settings.VisualisationSettings.MeshKind.Voltage:
                     meshDescription.Voltage = values;
                    break;
                case Data.Settings.VisualisationSettings.MeshKind.CurrentDensity:
                     meshDescription.CurrentDensity = values;
                    break;

            }
        }

        /// <summary>
        /// Keys each range by net name and widens it with every mesh on that net, so ranges 0..2
        /// and 1..3 on one net give 0..3. An empty value list makes Min throw, and so does the null
        /// returned for an unsupported kind.
        /// </summary>
        public static Dictionary<string, KeyValuePair<double, double>> GetMinMaxValuesForNets(IList<JsonResultChild> meshDescriptions, Data.Settings.VisualisationSettings.MeshKind meshKind)
        {
            var rangesByNet = new Dictionary<string, KeyValuePair<double, double>>();
            foreach(var descr in meshDescriptions)
            {
                var values = CommonUtils.ExtractUsingValues(descr, meshKind);
                double newMin = values.Min();
                double newMax = values.Max();
                var net = descr.Net;

                if (!rangesByNet.ContainsKey(net))
                {
                    rangesByNet.Add(net, new KeyValuePair<double, double>(newMin, newMax));
                }else
                {
                    double curMin = System.Math.Min(rangesByNet[net].Key, newMin);
                    double curMax = System.Math.Max(rangesByNet[net].Value, newMax);
                    rangesByNet[net] = new KeyValuePair<double, double>(curMin, curMax);
                }


            }
            return rangesByNet;
        }

        /// <summary>
        /// Takes one range across all meshes together. With no meshes the pair stays at
        /// (double.MaxValue, double.MinValue), so min is above max.
        /// </summary>
        public static KeyValuePair<double, double> GetMinMaxValues(IList<JsonResultChild> meshDescriptions, Data.Settings.VisualisationSettings.MeshKind meshKind)
        {
            double min = double.MaxValue;
            double max = double.MinValue;
            foreach (var descr in meshDescriptions)
            {
                var values = CommonUtils.ExtractUsingValues(descr, meshKind);
                min = System.Math.Min(min, values.Min());
                max = System.Math.Max(max, values.Max());                
            }

            return new KeyValuePair<double, double>(min, max);
        }

        static HashSet<char> decNumCharsSet = new HashSet<char>() { '0','1','2','3','4','5','6','7','8','9','.'};
        /// <summary>
        /// decpercent is in tenths of a percent, so after clamping 457 gives "45.7" and 50 gives
        /// "5.0".
        /// </summary>
        public static string DecPercentsToStr(int decpercent, int minLimit, int maxLimit)
        {
            if (decpercent > maxLimit) decpercent = maxLimit;
            if (decpercent < minLimit) decpercent = minLimit;
            int wholePart = (decpercent) / 10;
            int tenths = decpercent - wholePart * 10;
            return wholePart.ToString() + "." + tenths.ToString();
        }

        /// <summary>
        /// Parses text into tenths of a percent, clamped to the limits. Every character that is not
        /// a digit or point is dropped and only the first point is kept, so "4a5,67,8" becomes
        /// "45.678" and yields 456. Later decimals are cut off, not rounded. Empty text gives
        /// minLimit, and a digit run too long for Int32 makes Parse throw.
        /// </summary>
        public static int PercentsStrToDec(string percent, int minLimit, int maxLimit)
        {
            percent = percent.Replace(",", ".");

            int currentIndex = 0;
            bool dotPresented = false;

            while (currentIndex < percent.Length)
            {
                if (!decNumCharsSet.Contains(percent[currentIndex]))
                {
                    percent = percent.Remove(currentIndex, 1);
                }else
                {
                    if(percent[currentIndex]=='.')
                    {
                        if (dotPresented)
                        {
                            percent = percent.Remove(currentIndex, 1);
                            continue;
                        }else
                        {
                            dotPresented = true;
                        }
                    }
                    currentIndex++;
                }
            }

            if (percent.Length == 0) return minLimit;

            // The added point makes Split always return a second part, so "12" becomes "12." and
            // gives 120.
            if (!dotPresented)
                percent = percent + ".";

            var parts = percent.Split('.');

            

            int wholePart = Int32.Parse((parts[0].Length == 0) ? "0" : parts[0]);
            int firstDecimal = Int32.Parse((parts[1].Length == 0) ? "0" : parts[1].Substring(0, 1));
            int result = wholePart * 10 + firstDecimal;

            if (result > maxLimit) result = maxLimit;
            if (result < minLimit) result = minLimit;

            return result;
        }

        public static bool CorrectDecPercentStr(ref string decPercentStr,int minLimit, int maxLimit)
        {
            // Round-trips the text through tenths, so "45" becomes "45.0" and returns true, while
            // "45.0" is left as it is and returns false.
            string correctedStr = DecPercentsToStr(PercentsStrToDec(decPercentStr, minLimit, maxLimit), minLimit, maxLimit);

            if(correctedStr.Equals(decPercentStr))
            {
                return false;
            }


            decPercentStr = correctedStr;
            return true;
        }
    }

}
