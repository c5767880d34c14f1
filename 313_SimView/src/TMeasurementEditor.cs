/*
 * Holds an editable copy of a wave's measurements and writes the edited set back onto the wave.
 * Measurement records live in one array, and all their parameter texts live in a second flat
 * array. Each measurement's parameters occupy the next ParamsNum slots, so a measurement's offset
 * is the sum of ParamsNum over the ones before it. UpdateWaveMeasurements compares the wave's
 * measurements with the edited ones by position. It replaces a changed one, toggles or
 * recalculates an unchanged one, and then trims or appends the rest.
 */
using System;

using SDFInterfaces;

namespace SimView
{
    public class TMeasurementEditor : TAbstractObjectWithRefCounting, IMeasurementInfo, IEditMeasurements
    {
        private TMeasurementData[] measurements;
        /// <summary>
        /// Flat parameter store. With ParamsNum 2 and 3, measurement 1's first parameter sits at
        /// index 2.
        /// </summary>
        private string[] measParams;
        
        /// <summary>An editor holding the wave's measurements (none without a wave).</summary>
        public TMeasurementEditor(IPlottedWave argWave)
        {
            measurements = new TMeasurementData[0];
            measParams = new string[0];
            if (argWave == null)
                return;
            for (int i = 0; i < argWave.GetProperty_TotalMeasurements(); i++)
            {
                IMeasurement m = argWave.GetProperty_Measurement(i);
                string[] values = new string[m.GetProperty_TotalParams()];
                for (int j = 0; j < values.Length; j++)
                    values[j] = m.GetProperty_ParamValue(j);
                // Copies each parameter text out of the wave's measurement, so later edits here do
                // not touch the wave until UpdateWaveMeasurements.
                AddMeasurement(new TMeasurementData { Name = m.GetProperty_Name(), TypeName = m.GetProperty_TypeName(), ParamsNum = values.Length, Enabled = m.GetProperty_Enabled() }, values);
            }
        }

        public void SetMeasurementEnabled(int argIndex, bool argEnabled)
        {
            measurements[argIndex].Enabled = argEnabled;
        }

        public TMeasurementData GetMeasurementData(int argIndex)
        {
            // An index past the end yields a default record rather than throwing.
            return measurements.Length > argIndex ? measurements[argIndex] : default(TMeasurementData);
        }
        
        public string GetMeasurementParam(int argMeasIndex, int argParamIndex)
        {
            if(measurements.Length > argMeasIndex && measurements[argMeasIndex].ParamsNum > argParamIndex)
            {
                int iFirstParamOfMeasurement = 0;
                // Sums the parameter counts of the earlier measurements to find this one's first
                // slot. For counts 2 and 3, index 1 starts at 2.
                for(int iMeas = 0; iMeas < argMeasIndex; iMeas++)
                    iFirstParamOfMeasurement += measurements[iMeas].ParamsNum;

                return measParams[iFirstParamOfMeasurement + argParamIndex];
            }

            return String.Empty;
        }

        public void ClearMeasurements()
        {
            Utils.SetLength(ref measurements, 0);
            Utils.SetLength(ref measParams, 0);
        }

        public void AddMeasurement(TMeasurementData argData, string[] argParams)
        {
            int i = measurements.Length;
            Utils.SetLength(ref measurements, i + 1);
            measurements[i] = argData;

            var argp = argParams;
            
            i = measParams.Length;
            // Appends ParamsNum slots after existing parameters, keeping the contiguous layout the
            // offset sums rely on. argParams must hold at least ParamsNum entries.
            Utils.SetLength(ref measParams, i + argData.ParamsNum);

            for(int j = 0; j < argData.ParamsNum; j++)
                measParams[i + j] = argp[j];
        }
        
        public void UpdateWaveMeasurements(IPlottedWave argWave, bool argForceRecalc)
        {
            // Offset of the current edited measurement's first parameter in measParams; it is
            // advanced together with iNew.
            int iParam = 0;

            int oldCounter = argWave.GetProperty_TotalMeasurements();
            int newCounter = measurements.Length;
            // Only the first valore positions are paired for comparison; the surplus on either
            // side is handled after the loop.
            int valore = Math.Min(oldCounter, newCounter);

            var iNew = 0;
            
            IMeasurement oldMeas;
            
            TMeasurement newMeas;

            // A measurement counts as changed if its name, type name or parameter count differs,
            // or if any parameter text differs. It reads the shared oldMeas, iNew and iParam, so
            // it is only valid inside the loop.
            bool MeasurementChanged()
            {
                bool bIdentical = StringUtils.StringsEqual(oldMeas.GetProperty_Name(), measurements[iNew].Name)
                                && StringUtils.StringsEqual(oldMeas.GetProperty_TypeName(), measurements[iNew].TypeName)
                                && oldMeas.GetProperty_TotalParams() == measurements[iNew].ParamsNum;
                if(bIdentical)
                {
                    for(int iPar = 0; iPar < measurements[iNew].ParamsNum; iPar++)
                    {
                        bIdentical = StringUtils.StringsEqual(measParams[iParam + iPar], oldMeas.GetProperty_ParamValue(iPar));
                        if(!bIdentical)
                            break;
                    }
                }
                return !bIdentical;
            }

            // Builds a TMeasurement from the current edited record and its parameter slots. It
            // leaves it in newMeas so the caller can pass it to CalcMeasurementForWave.
            IMeasurement NewMeasurement()
            {
                newMeas = new TMeasurement(measurements[iNew].ParamsNum);

                newMeas.Name = measurements[iNew].Name;
                newMeas.TypeName = measurements[iNew].TypeName;
                for(int iPar = 0; iPar < measurements[iNew].ParamsNum; iPar++)
                    newMeas.SetProperty_ParamValue(iPar, measParams[iParam + iPar]);

                newMeas.Enabled = measurements[iNew].Enabled;
                // Only enabled measurements are parsed here. Parse's result is not checked, so a
                // failing one is still inserted unparsed and its guarded methods return neutral
                // values.
                if(newMeas.GetProperty_Enabled())
                    newMeas.Parse();

                return newMeas;
            }

            for(int iOld = 0; iOld < valore; iOld++)
            {
                oldMeas = argWave.GetProperty_Measurement(iOld);

                if(MeasurementChanged())
                {
                    // A changed measurement is replaced in place at the same index rather than
                    // edited.
                    argWave.RemoveMeasurement(iOld);
                    argWave.InsertMeasurement(iOld, NewMeasurement());
                    argWave.CalcMeasurementForWave(newMeas, 0);
                }
                else
                {
                    if(measurements[iNew].Enabled != oldMeas.GetProperty_Enabled())
                    {
                        oldMeas.SetProperty_Enabled(measurements[iNew].Enabled);
                        // Disabling only flips the flag. Enabling re-parses a measurement that was
                        // never parsed, or resets a parsed one, and then recalculates.
                        if(oldMeas.GetProperty_Enabled())
                        {
                            if(oldMeas.IsParsed())
                                oldMeas.Reset();
                            else
                                oldMeas.Parse();
                            argWave.CalcMeasurementForWave(oldMeas, 0);
                        }
                    }
                    else if(argForceRecalc)
                    {
                        // Nothing changed, but the caller asked for fresh results.
                        oldMeas.Reset();
                        argWave.CalcMeasurementForWave(oldMeas, 0);
                    }
                }
                
                // Advances to the next measurement's parameter block, whichever branch ran.
                iParam += measurements[iNew].ParamsNum;
                iNew++;
            }

            if(oldCounter > valore)
            {
                // Removes the surplus wave measurements from the end backwards, so lower indices
                // stay valid. With 3 on the wave and 2 edited, only index 2 goes.
                for(int iDel = oldCounter - 1; iDel >= valore; iDel--)
                    argWave.RemoveMeasurement(iDel);
            }
            else
            {
                // Appends edited measurements beyond the paired ones. With 1 on the wave and 3
                // edited, two are added and calculated.
                for(int iAdd = valore; iAdd < newCounter; iAdd++)
                {
                    argWave.AddMeasurement(NewMeasurement());
                    argWave.CalcMeasurementForWave(newMeas, 0);
                    iParam += measurements[iNew].ParamsNum;
                    iNew++;
                }
            }
        }
    }
}
