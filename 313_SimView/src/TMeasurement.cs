/*
 * Wraps one measurement on a waveform: it holds a name, a type id and the parameter texts, and
 * turns them into a handle to a measurement object in the wave-math engine. Parse must run before
 * the calculation methods do anything, because it resolves each parameter text and creates the
 * engine handle from the resulting numbers. Every calculation method is guarded by the enabled
 * flag and a non-zero handle. Without a handle, or when disabled, each returns a neutral value
 * instead of calling the engine. The handle is released in the finalizer.
 */
using System;

using SDFInterfaces;

namespace SimView
{
    public class TMeasurement : TAbstractObjectWithRefCounting, IMeasurement
    {
        private bool enabled;
        private string name;
        /// <summary>
        /// Type id of the measurement; stays -1 until TypeId or TypeName is assigned.
        /// </summary>
        private int type;
        /// <summary>
        /// Raw parameter texts in handler order; an empty entry means "use the handler's default".
        /// </summary>
        private string[] parameters;
        /// <summary>
        /// Engine handle created by Parse; IntPtr.Zero means the measurement is not parsed.
        /// </summary>
        private IntPtr engineMeasurement;

        public TMeasurement(int argParamsNum)
        {
            Enabled = true;
            type = -1;
            engineMeasurement = IntPtr.Zero;
            // Sizes the parameter list to the requested count so SetProperty_ParamValue can fill
            // slots by index.
            Utils.SetLength(ref parameters, argParamsNum);
        }

        ~TMeasurement()
        {
            // Releases the engine measurement when the object is finalized, then clears the field
            // so the handle is not kept.
            WaveMathFunctions.DestroyEngineMeasurement(engineMeasurement);
            engineMeasurement = IntPtr.Zero;
        }

        public void AddParameter(string argParamValue)
        {
            // Grows the list by one slot and stores the text at the old length, so parameters keep
            // their order of arrival.
            int i = parameters.Length;
            Utils.SetLength(ref parameters, i + 1);
            parameters[i] = argParamValue;
        }

        public bool Parse()
        {
            // Stays true only if every supplied parameter resolves; any failure logs a warning and
            // flips it.
            bool res = true;
            
            TMeasurementInfo measurementInfo = WaveMathFunctions.GetMeasurementTypeInfoByTypeId(type);
            int handlerParamCount = measurementInfo.Parameters.Length;

            double[] actualParams = new double[0];
            // Sized to the larger of the handler's count and the supplied count. With 2 handler
            // params and 3 supplied, the array has 3 entries; the third is never written and stays
            // 0.
            Utils.SetLength(ref actualParams, Math.Max(handlerParamCount, TotalParams));

            // Only positions both sides know about are resolved. With 3 handler params and 2
            // supplied, this is 2, and index 2 is filled later with NaN.
            int availParams = Math.Min(handlerParamCount, TotalParams);
            for(int paramIdx = 0; paramIdx < availParams; ++paramIdx)
            {
                string actualParamText = parameters[paramIdx];
                if(string.IsNullOrEmpty(actualParamText))
                    actualParamText = measurementInfo.Parameters[paramIdx].DefaultValue;

                if(!string.IsNullOrEmpty(actualParamText))
                {
                    // A parameter with a list of allowed values is passed as the index of the
                    // matching entry, not as a number.
                    if(measurementInfo.Parameters[paramIdx].ValuesList.Length > 0)
                    {
                        // FindIndex yields -1 when no entry matches, which the next check reports
                        // as an invalid value.
                        actualParams[paramIdx] = Array.FindIndex(measurementInfo.Parameters[paramIdx].ValuesList, x => StringUtils.StringsEqual(x, actualParamText));
                        if(actualParams[paramIdx] == -1)
                        {
                            res = false;
                            DXP.GlobalVars.DXPWorkSpace.DM_MessagesManager().AddMessage3("[Warning]", "Measurement \"" + name + "\": Parameter \"" + measurementInfo.Parameters[paramIdx].Name + "\": Invalid value \"" + actualParamText + "\"", "SimView", "", "", "", Images.Consts.cImageIndexMarker_Error, false);
                        }
                    }
                    else
                    {
                        string error = string.Empty;
                        // Free-form parameters are evaluated by the engine; a non-empty error text
                        // marks the value as rejected.
                        actualParams[paramIdx] = WaveMathFunctions.ParseConstWithEngine(actualParamText, ref error);
                        if(!string.IsNullOrEmpty(error))
                        {
                            res = false;
                            DXP.GlobalVars.DXPWorkSpace.DM_MessagesManager().AddMessage3("[Warning]", "Measurement \"" + name + "\": Parameter \"" + measurementInfo.Parameters[paramIdx].Name + "\": " + error, "SimView", "", "", "", Images.Consts.cImageIndexMarker_Error, false);
                        }
                    }
                }
                else
                    actualParams[paramIdx] = Double.NaN;
            }

            // On any failure no engine handle is created, so the measurement stays in whatever
            // parsed state it had before.
            if(!res)
                return res;

            // Handler parameters beyond those supplied are sent as NaN.
            for(int paramIdx = availParams; paramIdx < handlerParamCount; ++paramIdx)
                actualParams[paramIdx] = Double.NaN;

            engineMeasurement = WaveMathFunctions.CreateEngineMeasurement(type, actualParams);

            return res;
        }

        public bool Calculate(double x, double y)
        {
            return enabled && engineMeasurement != IntPtr.Zero && WaveMathFunctions.CalculateEngineMeasurement(engineMeasurement, x, y);
        }

        public bool IsParsed()
        {
            return engineMeasurement != IntPtr.Zero;
        }

        public bool IsCalculated()
        {
            return enabled && engineMeasurement != IntPtr.Zero && WaveMathFunctions.IsEngineMeasurementCalculated(engineMeasurement);
        }

        public bool IsFinished()
        {
            // A disabled or unparsed measurement reports finished, so it never counts as still
            // pending.
            return !enabled || engineMeasurement == IntPtr.Zero || WaveMathFunctions.IsEngineMeasurementFinished(engineMeasurement);
        }

        public int PassesNumber()
        {
            // Returns 0 passes when disabled or unparsed.
            return enabled && engineMeasurement != IntPtr.Zero ? WaveMathFunctions.GetEngineMeasurementPassesNumber(engineMeasurement) : 0;
        }

        public void StartNextPass()
        {
            if(enabled && engineMeasurement != IntPtr.Zero)
                WaveMathFunctions.StartNextEngineMeasurementPass(engineMeasurement);
        }

        public double GetResult()
        {
            // Returns NaN when disabled or unparsed.
            return enabled && engineMeasurement != IntPtr.Zero ? WaveMathFunctions.GetEngineMeasurementResult(engineMeasurement) : Double.NaN;
        }

        public void Reset()
        {
            if(enabled && engineMeasurement != IntPtr.Zero)
                WaveMathFunctions.ResetEngineMeasurement(engineMeasurement);
        }

        public IntPtr GetEngineMeasurementPtr()
        {
            return engineMeasurement;
        }

        public bool GetProperty_Enabled()
        {
            return enabled;
        }

        public void SetProperty_Enabled(bool value)
        {
            enabled = value;
        }

        public string GetProperty_Name()
        {
            return name ?? string.Empty;
        }

        public void SetProperty_Name(string value)
        {
            name = value;
        }

        public int GetProperty_TypeId()
        {
            return type;
        }

        public void SetProperty_TypeId(int value)
        {
            type = value;
        }

        public string GetProperty_TypeName()
        {
            // Resolves the name from the stored id each time, so it reflects the current type id.
            return WaveMathFunctions.GetMeasurementTypeInfoByTypeId(type).TypeName ?? string.Empty;
        }

        public void SetProperty_TypeName(string value)
        {
            // Stores the id that the engine lookup returns for the name; the name itself is not
            // kept.
            type = WaveMathFunctions.GetMeasurementTypeInfoByTypeName(value).TypeId;
        }

        public int GetProperty_TotalParams()
        {
            return parameters.Length;
        }

        public string GetProperty_ParamValue(int paramIndex)
        {
            // Indexes at or past the end give an empty string, as does a null slot.
            return paramIndex < TotalParams ? parameters[paramIndex] ?? string.Empty : string.Empty;
        }

        public void SetProperty_ParamValue(int paramIndex, string value)
        {
            // Writes past the end are ignored; use AddParameter to grow the list.
            if(paramIndex < TotalParams)
                parameters[paramIndex] = value;
        }

        public bool Enabled
        {
            get => GetProperty_Enabled();
            set => SetProperty_Enabled(value);
        }

        public string Name
        {
            get => GetProperty_Name();
            set => SetProperty_Name(value);
        }

        public int TypeId
        {
            get => GetProperty_TypeId();
            set => SetProperty_TypeId(value);
        }

        public string TypeName
        {
            get => GetProperty_TypeName();
            set => SetProperty_TypeName(value);
        }

        public int TotalParams => GetProperty_TotalParams();

        public string ParamValue(int paramIndex)
        {
            return GetProperty_ParamValue(paramIndex);
        }
    }
}
