/*
 * Defines waves used as records with fixed slots: each accepted sample stores the value of the
 * record's single source variable as the Y of a new point. The number of points is capped by the
 * length of that source wave. The sensitivity and smoke record types read their fields from fixed
 * point indices and return defaults while a slot is not filled.
 */
using System;

namespace SimView
{
    /// <summary>
    /// A real-only wave with no X equation, drawn in Consts.NoneColor.
    /// </summary>
    public class TExternalTableChartRecord(SDFInterfaces.IChart argChart, string argName, string argEquation)
        : TPlottedWave(argChart, argName, argEquation, "", Consts.NoneColor, false, false)
    {
        /// <summary>
        /// Samples are accepted only when parsing yields exactly one source variable. Y stores
        /// argValues at that variable's index, not a result evaluated from the expression, and X is
        /// always 0.
        /// </summary>
        public override void AddDataPointDouble(double argX, double[] argValues)
        {
            if (badWaveFlag)
                return;

            if (!ParseExpressions()) return;
            if (sourceVarNumbers.Length != 1) return;
            var chart = ParentChart;
            int nodeNumber = sourceVarNumbers[0];
            var xWave = chart.GetProperty_SourceWave(nodeNumber);
            if (PointCount >= xWave.GetProperty_PointCount())
                return;

            AddPoint(0.0, 0.0, argValues[nodeNumber], 0.0);
        }
    }

    /// <summary>
    /// Slots 0 to 5 are read from YReal. With only 4 points, GetNormalizedRelativeDeviation returns
    /// slot 3, and a missing slot 5 counts as percent.
    /// </summary>
    public class TSensitivityRecord : TExternalTableChartRecord, SDFInterfaces.ISensitivityRecord
    {
        public TSensitivityRecord(SDFInterfaces.IChart argChart, string argName, string argEquation) :
            base(argChart, argName, argEquation)
        { }

        public string GetParameterName()
        {
            return Name;
        }

        public double GetAbsoluteSensitivity()
        {
            if (PointCount < 1)
                return Double.NaN;
            return YReal(0);
        }

        public double GetAbsoluteSensitivityPercentage()
        {
            if (PointCount < 2)
                return 0.0;
            return YReal(1);
        }

        public double GetRelativeSensitivity()
        {
            if (PointCount < 3)
                return Double.NaN;
            return YReal(2);
        }

        public double GetRelativeDeviation()
        {
            if (PointCount < 4)
                return 0.0;
            return YReal(3);
        }

        public double GetNormalizedRelativeDeviation()
        {
            if (PointCount < 5)
                return GetRelativeDeviation();
            return YReal(4);
        }

        public bool IsRelativeDeviationPercent()
        {
            if (PointCount < 6)
                return true;
            return (YReal(5) != 0);
        }
    }

    /// <summary>
    /// Name holds the component; the parameter name is kept separately. Slots 0 and 1 are read from
    /// both X and Y.
    /// </summary>
    public class TSmokeRecord : TExternalTableChartRecord, SDFInterfaces.ISmokeRecord
    {
        private string parameterName;

        public TSmokeRecord(SDFInterfaces.IChart argChart, string argCompName, string argParamName, string argEquation) : 
            base(argChart, argCompName, argEquation)
        {
            parameterName = argParamName;
        }

        public string GetComponentName()
        {
            return Name;
        }

        public string GetParameterName()
        {
            return parameterName;
        }

        public void SetParameterName(string value)
        {
            parameterName = value;
        }

        public bool IsMeasurementValid()
        {
            if (PointCount < 1)
                return false;
            // Any non-zero X, NaN included, converts to true.
            return Convert.ToBoolean((double)XReal(0));
        }

        public double GetMeasuredValue()
        {
            if (PointCount < 1)
                return Double.NaN;
            return YReal(0);
        }

        public double GetDerating()
        {
            if (PointCount < 2)
                return 1.0;
            return XReal(1);
        }

        public double GetLimit()
        {
            if (PointCount < 2)
                return Double.NaN;
            return YReal(1);
        }

        public double GetPercentage()
        {
            if (PointCount < 3)
                return Double.NaN;
            return YReal(2);
        }
    }
}
