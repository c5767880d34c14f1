/*
 * Moves measurements between the chart's measurement interfaces and the Measurement model list, in
 * both directions. Reading builds each entry from its type's default parameters and then overlays
 * the stored values; writing replaces the editor's whole list.
 */
using System;
using System.Collections.Generic;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Measurements;

namespace Melnotro.Simulation.Common.DocumentViews.Helpers
{
    class MeasurementUtils
    {
        /// <summary>
        /// Overwrites parameters by position, up to the smaller count. With 5 stored values and 3
        /// defaults, only 3 are copied; with 2 stored values, the third keeps its default. Entries
        /// are appended, since measurementList is not cleared first.
        /// </summary>
        public static void FillMeasurementList(int measTotal, SDFInterfaces.IMeasurementInfo measInf, List<Measurement> measurementList)
        {
            for (int i= 0; i < measTotal; i++)
            {
                SDFInterfaces.TMeasurementData measData = measInf.GetMeasurementData(i);
                var measurement = new Measurement(measData.Name, measData.TypeName)
                {
                    Enabled = measData.Enabled
                };
                
                measurement.Parameters = ExternalDllsHelper.GetDeafultMeasurementParameters(measData.TypeName);
                int len = Math.Min(measData.ParamsNum, measurement.Parameters.Count);
                for (int j = 0; j < len; j++)
                {
                    measurement.Parameters[j].Value.Value = measInf.GetMeasurementParam(i, j);
                }
                measurementList.Add(measurement);
            }
        }

        /// <summary>
        /// Hands the edited list back to the chart's measurement editor: its list is cleared, then
        /// each measurement is added with its parameters' actual values in order.
        /// </summary>
        public static void SendMeasurementsToSimView(List<Measurement> measurementList, SDFInterfaces.IEditMeasurements measEditor)
        {
            if (measEditor == null)
                return;

            measEditor.ClearMeasurements();
            foreach (var measurement in measurementList)
            {
                // Actual values are sent in list order, matching the positional read in
                // FillMeasurementList.
                var parameters = measurement.Parameters.ConvertAll(x => x.Value.ActualValue).ToArray();
                var measData = new SDFInterfaces.TMeasurementData
                {
                    Name = measurement.Name,
                    TypeName = measurement.Type,
                    ParamsNum = parameters.Length,
                    Enabled = measurement.Enabled
                };
                measEditor.AddMeasurement(measData, parameters);
            }
        }
    }
}
