/*
 * Wraps two FileIOFunctions loaders so that a failed load comes back as a null list instead of a
 * false flag.
 */
using DXP;
using System;
using System.Collections.Generic;

namespace SimView
{
    public static class ExportFunctions
    {
        /// <summary>
        /// Returns null when the loader reports failure; otherwise returns the list it filled.
        /// </summary>
        public static List<Tuple<string, string>> LoadChartsInfo(string argFileName)
        {
            if (!FileIOFunctions.LoadChartsInfo(argFileName, out List<Tuple<string, string>> chartNamesAndTypes))
                return null;

            return chartNamesAndTypes;
        }

        public static List<Tuple<string, string, double>> LoadWavesLastRealYValues(string argFileName)
        {
            if (!FileIOFunctions.LoadWavesLastRealYValues(argFileName, out List<Tuple<string, string, double>> chartNamesAndLastRealYValues))
                return null;

            return chartNamesAndLastRealYValues;
        }
    }
}
