/*
 * Holds an output job's Configuration and converts it to and from a host parameter string through
 * the static CParameterList state. Construction starts from Configuration.Defaults. Export writes
 * a fixed "Record" entry plus TestParam under "Report". Import rebuilds the Configuration from a
 * string.
 */
using System.Runtime.InteropServices;
using DXP;
using GOSTBOM2.Config;

namespace Melnotro
{
    /// <summary>
    /// Holds the settings of the output job and converts them to and from a parameter string.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public sealed class OutputJobSettings
    {
        private const string TestParamName = "Report";

        public OutputJobSettings()
        {
            ResetToDefaults();
        }

        public Configuration Configuration { get; set; }

        public void ResetToDefaults()
        {
            Configuration = Configuration.Defaults;
        }

        public void ExportToParameters(out string parameters)
        {
            // CParameterList is shared static state, so it is cleared first to keep entries from
            // earlier calls out of the resulting string.
            CParameterList.ClearAllParameters();
            CParameterList.SetStateAddParameter("Record", "GOSTBOMView");
            CParameterList.SetStateAddParameter(TestParamName, Configuration.TestParam);
            parameters = CParameterList.GetState();
        }

        public void ImportFromParameters(string parameters)
        {
            CParameterList.ClearAllParameters();
            CParameterList.SetState(parameters);

            // Starting from the current value means a string with no "Report" entry keeps the
            // existing setting instead of blanking it.
            string testParam = Configuration.TestParam;
            if (CParameterList.GetStateParameterAsString(TestParamName, out string value))
            {
                testParam = value;
            }

            // A new instance replaces the old one, and only TestParam is taken from the
            // parameters.
            Configuration = new Configuration { TestParam = testParam };
        }
    }
}
