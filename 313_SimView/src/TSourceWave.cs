using System;
using SDFInterfaces;
using Rt_SimView;
using BasicTypes;

namespace SimView;

public class TSourceWave : TWave, ISourceWave, ISimViewSourceWave, ISimViewWave {
  private TWaveType waveType;

  // Shadows the cumulative RMS error for all traces from the equation simulator
  private double cumulativeError;


  private TGenerationData generationData;
  private bool independent;
  private TVariableType variableType;

  public TSourceWave(IChart argChart, string argName, bool argXComplexFlag, bool argYComplexFlag) : base(argChart, argName, argXComplexFlag, argYComplexFlag) {
    waveType = TWaveType.eSim;
    generationData = new TGenerationData();
    cumulativeError = 0;
    independent = false;

    // To ensure proper operation of Automation.
    variableType = TVariableType.eVariableType_General;
  }

  // Overridden :
  public override void SetProperty_Hint(string value) {
    // The base hint is set first; the traces are then matched by name and given the same hint.
    base.SetProperty_Hint(value);

    IChart chart = ParentChart;

    if (chart == null) {
      return;
    }

    // Look through all WavePlots.
    for (int i = 0; i < chart.GetProperty_PlotCount(); i++) {
      IPlottedWaveList waveList = chart.GetProperty_Plot(i).GetFullWaveList();

      // Look through all PlottedWaves in this WavePlot.
      for (int j = 0; j < waveList.GetCount(); j++) {
        string myEquationString = waveList.GetProperty_PlottedWave(j).GetProperty_EquationString();

        // Deal with Complex-specific syntax.
        TDataType myDataType = TDataType.eNone;

        // On a complex chart the equation text carries complex syntax, which must be stripped
        // before it can be compared with the wave name.
        if (chart.GetProperty_IsYComplex()) {
          // Pre-parsing required.
          WaveMathFunctions.PreComplexParse(ref myEquationString, ref myDataType);
        }

        /* If it's a Wave's PlottedWave representation then we need to
        update it's hint */
        if (StringUtils.StringsEqual(myEquationString, Name))
          waveList.GetProperty_PlottedWave(j).SetProperty_Hint(value);
      }
    }
  }

  public TWaveType GetProperty_WaveType() {
    return waveType;
  }

  public void SetProperty_WaveType(TWaveType value) {
    waveType = value;
  }

  public double GetProperty_CumulativeError() {
    return cumulativeError;
  }

  public void SetProperty_CumulativeError(double value) {
    cumulativeError = value;
  }

  public TGenerationData GetProperty_GenerationData() {
    return generationData;
  }

  public void SetProperty_GenerationData(TGenerationData value) {
    generationData = value;
  }

  public bool GetProperty_Generated() {
    return WaveType == TWaveType.eGenerated;
  }

  public bool GetProperty_Datapoints() {
    return WaveType == TWaveType.eDatapoints;
  }

  public bool GetProperty_Imported() {
    return WaveType == TWaveType.eImported;
  }

  public bool GetProperty_Independent() {
    return independent;
  }

  public void SetProperty_Independent(bool value) {
    independent = value;
  }

  public TVariableType GetProperty_VariableType() {
    return variableType;
  }

  public void SetProperty_VariableType(TVariableType value) {
    variableType = value;
  }

  // For use with Independent waves, equivalent of SimView's
  // MakeCopy function.
  public IPlottedWave MakeCopy() {
    // The copy is a plotted trace that points back to this wave, not a new source wave.
    TPlottedWave Result = new TPlottedWave(ParentChart, Name, Name, "", UInt32.MaxValue, false, ParentChart.GetProperty_IsYComplex(), this);

    Result.YUnits = yUnits;

    // Hack to make copies of Digital inputs retain that property.
    Result.SetIsDigital((variableType == TVariableType.eVariableType_Digital));

    return Result;
  }

  public ISourceWave Replicate() {
    // The replica always has a real X axis and takes its Y complexity from the chart, not from
    // this wave.
    TSourceWave Result = new TSourceWave(ParentChart, Name, false, ParentChart.GetProperty_IsYComplex());

    Result.SetProperty_WaveType(this.WaveType);
    // GenerationData is assigned, not rebuilt, so the replica refers to the same settings object
    // as this wave.
    Result.GenerationData = GenerationData;
    Result.YUnits = this.YUnits;
    Result.Hint = this.Hint;
    Result.DataType = DataType;
    Result.XDataType = XDataType;
    Result.Suffix = Suffix;

    // Need to copy this too to avoid the dreaded warning messages
    Result.VariableType = this.VariableType;

    // Points are copied one by one, so later edits to this wave's points do not reach the replica.
    for (int i = 0; i < PointCount; ++i) {
      Result.AddPoint((double)XReal(i), (double)XImag(i), (double)YReal(i), (double)YImag(i));
    }

    return Result;
  }

  public void GenerateWave() {
    // Have to clear the wave first!
    ClearPoints();

    // To construct the required time series we need the Frequency (or its
    // reciprocal, the Period).
    double myPeriod;

    if (GenerationData.GenType == TGenerationType.eSine) {
      myPeriod = 1.0 / GenerationData.Frequency;
    } else {
      myPeriod = GenerationData.Period;
    }

    // Step through the requested number of cycles, constructing the waveform
    // at (SampleCount * NoOfCycles) points.
    for (int K = 0; K < GenerationData.Cycles; K++) {
      for (int I = 0; I < GenerationData.Samples; I++) {
        // Sample times run from 0 up to just under Cycles * period in steps of period / Samples;
        // e.g. period 1 ms, Samples 4, Cycles 2 gives 0, 0.25, ... 1.75 ms.
        double TimeNow = K * myPeriod + I * myPeriod / GenerationData.Samples;
        double Amplitude;

        // We need to substitute a zero to avoid FP errors in the exponential
        // routine. This should be mathematically correct.
        double TimeLeft;
        double PhaseInRadians;

        if (GenerationData.GenType == TGenerationType.eSine) // SINE.
        {
          TimeLeft = TimeNow - GenerationData.Delay;

          // Before the delay ends the sine is held at its value for time zero, so the output
          // starts at Offset + Amplitude * sin(Phase) instead of following the sine backwards.
          if (TimeLeft < 0.0) {
            TimeLeft = 0.0;
          }

          // The exponential that provides the decay to zero.
          PhaseInRadians = GenerationData.Phase * System.Math.PI / 180.0;

          var powerTerm = System.Math.Sin((GenerationData.Frequency * TimeLeft * 2.0 * System.Math.PI) + PhaseInRadians) * System.Math.Exp(-TimeLeft * GenerationData.Damping);

          Amplitude = GenerationData.Offset + (GenerationData.Amplitude * powerTerm);
        } else  // PULSE.
        {
          TimeLeft = TimeNow - GenerationData.PulseDelay;

          if (TimeLeft < 0.0) {
            TimeLeft = 0.0;
          }

          // The phase and delays are mixed up. Phase is in degrees (360 =
          // complete period). PulsePhase needs to be normalised and added to
          // the delay, which is normalised before being subtracted from
          // TimeLeft and then recalculated in the user's units.
          PhaseInRadians = GenerationData.PulsePhase * System.Math.PI / 180.0;

          // Normalise phase.
          var phaseCycles = 2.0 * System.Math.PI * (int) System.Math.Floor(PhaseInRadians / (2.0 * System.Math.PI));
          // Floor keeps the remainder in [0, 2Pi) for negative phases too; e.g. -90 degrees
          // becomes 270 degrees.
          PhaseInRadians -= phaseCycles;

          // Convert anything lying between 0 and 2Pi into a delay in seconds,
          // and then add it.
          var phaseDelay = (PhaseInRadians / (2.0 * System.Math.PI)) * myPeriod;
          TimeLeft += phaseDelay;

          // We now renormalise TimeLeft.
          var myCycles = myPeriod * (int) System.Math.Floor(TimeLeft / myPeriod);
          // Folds TimeLeft into a single period [0, period), so the pulse shape repeats every
          // period; e.g. period 10, TimeLeft 23 gives 3.
          TimeLeft = TimeLeft - myCycles;

          // Zero and anything past Rise + Width + Fall give Initial, so this branch comes first;
          // the later branches then need no check for an empty rise at zero.
          if (TimeLeft <= 0 || TimeLeft >= GenerationData.Rise + GenerationData.Width + GenerationData.Fall) {
            Amplitude = GenerationData.Initial;
          } else if (TimeLeft >= GenerationData.Rise && TimeLeft <= GenerationData.Rise + GenerationData.Width) {
            Amplitude = GenerationData.Pulse;
          } else if (TimeLeft > 0 && TimeLeft < GenerationData.Rise) {
            // Linear ramp from Initial to Pulse; only reached when Rise > 0, so the division is
            // defined.
            Amplitude = GenerationData.Initial + (((GenerationData.Pulse - GenerationData.Initial) * TimeLeft) / GenerationData.Rise);
          } else  // On the falling edge I hope!
          {
            // Linear ramp from Pulse back to Initial over the Fall time.
            Amplitude = GenerationData.Pulse + (((GenerationData.Initial - GenerationData.Pulse) * (TimeLeft - (GenerationData.Rise + GenerationData.Width))) / GenerationData.Fall);
          }
        }

        AddPoint(TimeNow, 0, Amplitude, 0);
      } // for I
    }
  }

  public void NameChange(int argChangeIndex) {
    string waveRoot;

    if (argChangeIndex > 1) {
      // From the second change on, the old numeric suffix after the last '_' is dropped before the
      // new one is added, so "V1_2" becomes "V1_3" and not "V1_2_3".
      waveRoot = StringUtils.Copy(Name, 1, (StringUtils.LastDelimiter('_', Name) - 1));
    } else {
      waveRoot = Name;
    }

    waveRoot = waveRoot + "_" + argChangeIndex;

    Name = waveRoot;
  }

  public void MakeFFTWave(ISourceWave argWave, ref int ffTLength) {
    TFFT fft = new TFFT(this, argWave, ffTLength);

    try {
      fft.ForwardTransform();
    } finally {
      // Runs even if the transform throws, so the caller always sees the length the transform
      // object ended up using.
      if (fft.Length != ffTLength) {
        ffTLength = fft.Length;
      }
    }
  }

  public new void SetDataIndeces(bool argXComplexFlag, bool argYComplexFlag) {
    // If the datatypes have changed then we need this for WaveFunctions to
    // be able to use the new information.

    var orgXComplex = XComplex;
    var orgYComplex = YComplex;

    base.SetDataIndeces(argXComplexFlag, argYComplexFlag);

    // Could be a WaveGen-only wave, which isn't in a chart...
    ParentChart?.WaveDataTypeUpdated(this, orgXComplex, orgYComplex);
  }

  public TWaveType WaveType { get => GetProperty_WaveType(); set => SetProperty_WaveType(value); }
  public double CumulativeError { get => GetProperty_CumulativeError(); set => SetProperty_CumulativeError(value); }
  public TGenerationData GenerationData { get => GetProperty_GenerationData(); set => SetProperty_GenerationData(value); }

  public bool Generated => GetProperty_Generated();
  public bool Datapoints => GetProperty_Datapoints();
  public bool Imported => GetProperty_Imported();

  public bool Independent { get => independent; set => independent = value; }

  public TVariableType VariableType { get => GetProperty_VariableType(); set => SetProperty_VariableType(value); }
}
