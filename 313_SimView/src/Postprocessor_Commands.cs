/*
 * Five command classes each copy their arguments from a parameter record or chart at construction
 * and, when Run is called, hand them to the object that owns the charts, which adds a measurement
 * histogram, plot, table, sensitivity result or smoke table. The histogram, plot and sensitivity
 * commands reach that owner from their wave through its parent chart and then that chart's parent.
 * The table and smoke commands hold a chart directly and make it the active chart before the add
 * call. Run reads only the fields stored by the constructor.
 */
using BasicTypes;
using DXP;
using SDFInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;






namespace SimView
{
    public class TMeasHistCommand : TAbstractObjectWithRefCounting, IPostprocessorCommand
    {
        private IPlottedWave wave;
        private int measNum;
        private string name;
        private string units;
        private int plotNum;
        private int axisNum;
        private int color;
        private int binsCount;

        public TMeasHistCommand(TMeasHistCommandParam argCommand)
        {
            wave = argCommand.Wave;
            measNum = argCommand.MeasNum;
            // Name and Units are turned into strings here; an empty result makes Run build a
            // default name.
            name = argCommand.Name.ToString();
            units = argCommand.Units.ToString();
            plotNum = argCommand.PlotNum;
            axisNum = argCommand.AxisNum;
            color = argCommand.Color;
            // Stored unchanged; Run passes it straight to AddMeasurementHistogram.
            binsCount = argCommand.BinsCount;
        }

        public void Run()
        {
            // A null or empty name falls back to the measurement's own name plus "_hist", e.g. a
            // measurement named "Vout" gives "Vout_hist".
            string histogramName = string.IsNullOrEmpty(name) ? wave
                .GetProperty_Measurement(measNum)
                .GetProperty_Name() + "_hist" : name;
            // Math.Max clamps negative plot and axis numbers to 0, so -1 becomes 0 while 2 stays
            // 2; color and binsCount pass through unchanged.
            wave
                .GetProperty_ParentChart()
                .GetProperty_Parent()
                .AddMeasurementHistogram(wave, measNum, histogramName, units, Math.Max(plotNum, 0), Math.Max(axisNum, 0), color, binsCount);
        }
    }

    public class TMeasPlotCommand : TAbstractObjectWithRefCounting, IPostprocessorCommand
    {
        private IPlottedWave wave;
        private int measNum;
        private string name;
        private string units;
        private int plotNum;
        private int axisNum;
        private int color;
        private string xAxisName;
        private string[] paramNames;
        private string[] paramVals;

        public TMeasPlotCommand(TMeasPlotCommandParam argCommand)
        {
            wave = argCommand.Wave;
            measNum = argCommand.MeasNum;
            name = argCommand.Name.ToString();
            units = argCommand.Units.ToString();
            plotNum = argCommand.PlotNum;
            axisNum = argCommand.AxisNum;
            color = argCommand.Color;
            xAxisName = argCommand.XAxis.ToString();
            // Both arrays get ParamsNum slots so that index pairIndex in each refers to the same
            // parameter.
            Utils.SetLength(ref paramNames, argCommand.ParamsNum);
            Utils.SetLength(ref paramVals, argCommand.ParamsNum);
            // The count is doubled because each parameter contributes a name string and a value
            // string, e.g. ParamsNum 3 reads 6 strings; ToList gives the indexed access the loop
            // needs. With ParamsNum 0 nothing is read and the loop is skipped.
            List<string> paramStrings = Utils.GetUnicodeStringsFromPointer(argCommand.ParamList, argCommand.ParamsNum * 2).ToList();
            int pairIndex = 0;
            int stringIndex = 0;
            // pairIndex counts pairs and stringIndex walks the flat list two at a time. Entry 2k is
            // paramNames[k] and entry 2k+1 is paramVals[k].
            while (pairIndex < argCommand.ParamsNum)
            {
                paramNames[pairIndex] = paramStrings[stringIndex];
                stringIndex++;
                paramVals[pairIndex] = paramStrings[stringIndex];
                stringIndex++;
                pairIndex++;
            }
        }

        public void Run()
        {
            // The count sent along is taken from paramNames itself, so it agrees with the arrays
            // passed in the same call.
            int paramCount = paramNames.Length;
            // Same fallback as the histogram command, with the suffix "_plot" instead.
            string plotName = string.IsNullOrEmpty(name) ? wave
                .GetProperty_Measurement(measNum)
                .GetProperty_Name() + "_plot" : name;
            wave
                .GetProperty_ParentChart()
                .GetProperty_Parent()
                .AddMeasurementPlot(wave, measNum, plotName, units, Math.Max(plotNum, 0), Math.Max(axisNum, 0), color, xAxisName, paramCount, paramNames, paramVals);
        }
    }

    public class TMeasTableCommand : TAbstractObjectWithRefCounting, IPostprocessorCommand
    {
        private IChart source;

        public TMeasTableCommand(IChart argSource)
        {
            source = argSource;
        }

        public void Run()
        {
            // AddMeasurementTable takes no chart argument, so source is made the active chart
            // first.
            source.GetProperty_Parent().SetProperty_ActiveChart(source);
			source.GetProperty_Parent().AddMeasurementTable();
		}
    }

    public class TMeasSensCommand : TAbstractObjectWithRefCounting, IPostprocessorCommand
    {
        private IPlottedWave wave;
        private int measNum;

        public TMeasSensCommand(TMeasSensCommandParam argCommand)
        {
            wave = argCommand.Wave;
            measNum = argCommand.MeasNum;
        }

        public void Run()
        {
            // Only the wave and measurement index are passed; the sensitivity call takes no name,
            // units or placement.
            wave
                .GetProperty_ParentChart()
                .GetProperty_Parent()
                .AddMeasurementSensitivity(wave, measNum);
        }
    }

    public class TSmokeCommand : TAbstractObjectWithRefCounting, IPostprocessorCommand
    {
        private IChart source;
        private double temperature;

        /// <summary>
        /// Only Temperature is taken from the stress parameters; the chart comes in as a separate
        /// argument.
        /// </summary>
        public TSmokeCommand(TStressCommandParam argCommand, IChart argSource)
        {
            temperature = argCommand.Temperature;
            source = argSource;
        }

        public void Run()
        {
            // As in TMeasTableCommand, AddSmokeTable takes no chart, so source is made active
            // before the table is added.
            source.GetProperty_Parent().SetProperty_ActiveChart(source);
            source.GetProperty_Parent().AddSmokeTable(temperature);
		}
    }
}
