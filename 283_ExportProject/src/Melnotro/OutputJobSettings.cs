/*
 * Carries one Configuration between the output job and its parameter string. ExportToParameters
 * writes a record marker and the four settings into the shared CParameterList state and returns
 * that state as text. ImportFromParameters reads such text back into a Configuration. Both methods
 * clear the shared list first, so entries left by earlier calls are not mixed in.
 */
using Melnotro.Collaboration.Configuration;
using System;
using System.Runtime.InteropServices;
using Melnotro.Collaboration;
using DXP;

namespace Melnotro
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class OutputJobSettings
    {
        /// <summary>
        /// Key names used in the parameter string; renaming one would make import miss any value
        /// written under the old key.
        /// </summary>
        private const string IPC2581VersionName = "IPC2581Version";
        private const string MeasurementSystemParameterName = "MeasurementSystem";
        private const string FloatingPointPrecisionParameterName = "FloatingPointPrecision";
        private const string IsWiseSupportParameterName = "IsWiseSupport";

        /// <summary>
        /// Initializes a new instance of the <see cref="OutputJobSettings"/> class.
        /// </summary>
        public OutputJobSettings()
        {
            Configuration = Configuration.Defaults;
        }

        public Configuration Configuration { get; set; }

        public void ResetToDefaults()
        {
            Configuration = Configuration.Defaults;
        }

        public void ExportToParameters(out string parameters)
        {
            CParameterList.ClearAllParameters();
            CParameterList.SetStateAddParameter("Record", "IPC2581View");
            CParameterList.SetStateAddParameter(IPC2581VersionName, Configuration.Version.ToString());
            CParameterList.SetStateAddParameter(MeasurementSystemParameterName, Configuration.MeasurementSystem.ToString());
            // Precision and the flag are written through the non-string overloads; import reads
            // precision back as a word and the flag as a string.
            CParameterList.SetStateAddParameter(FloatingPointPrecisionParameterName, Configuration.FloatingPointPrecision);
            CParameterList.SetStateAddParameter(IsWiseSupportParameterName, Configuration.IsWiseSupport);
            parameters = CParameterList.GetState();
        }

        public void ImportFromParameters(string parameters)
        {
            CParameterList.ClearAllParameters();
            CParameterList.SetState(parameters);

            // Starts from the current values, so each missing or unparseable entry keeps what the
            // settings already held; for example, a string without MeasurementSystem keeps the
            // current unit system.
            Configuration.IPC2581Version version = Configuration.Version;
            EDimensionStyle measurementSystem = Configuration.MeasurementSystem;
            // The cast loses nothing, because the clamp keeps precision between 0 and 15.
            ushort floatingPointPrecision = (ushort)Configuration.FloatingPointPrecision;
            bool isWiseSupport = Configuration.IsWiseSupport;

            string versionString;
            if (CParameterList.GetStateParameterAsString(IPC2581VersionName, out versionString))
            {
                Configuration.IPC2581Version i;
                if (Enum.TryParse(versionString, out i))
                {
                    version = i;
                }
            }

            string dimentionStyleString;
            if (CParameterList.GetStateParameterAsString(MeasurementSystemParameterName, out dimentionStyleString))
            {
                EDimensionStyle e;
                if (Enum.TryParse(dimentionStyleString, out e))
                {
                    measurementSystem = e;
                }
            }

            ushort outFloatPrecisionValue;
            if (CParameterList.GetStateParameterAsWord(FloatingPointPrecisionParameterName, out outFloatPrecisionValue))
            {
                floatingPointPrecision = outFloatPrecisionValue;
            }

            string isWiseSupportString;
            if (CParameterList.GetStateParameterAsString(IsWiseSupportParameterName, out isWiseSupportString))
            {
                bool isWise;
                if (bool.TryParse(isWiseSupportString, out isWise))
                {
                    isWiseSupport = isWise;
                }
            }
            // Building a new Configuration applies the clamp again, so an imported precision of 40
            // is stored as 15.
            Configuration = new Configuration(version, measurementSystem, floatingPointPrecision, isWiseSupport);
        }
    }
}
