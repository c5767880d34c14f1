/*
 * Scans a simulation model file for "ModelFilename = ..." and "ModelName = ..." lines. It returns
 * the model name and a library path built next to the model file, succeeding only when both were
 * found. InitMakeAlways reads a preference from the simulation support server and caches it in the
 * static MakeAlways for other callers.
 */
using Rt_AdvSim;
using System.IO;
using System.Text.RegularExpressions;

namespace Melnotro.Edp.Search.Common.X2.SimModelSupport
{
    public class SimCompGenerator
    {
        public static bool MakeAlways { get; private set; } = false;

        /// <summary>
        /// Each pattern captures everything after the "=" and its leading spaces, trailing spaces
        /// included. For example, " ModelName = R1K" gives "R1K".
        /// </summary>
        static private Regex regexName = new Regex(@"^\s*ModelName\s*=\s*(.*)$", RegexOptions.Compiled);
        static private Regex regexFile = new Regex(@"^\s*ModelFilename\s*=\s*(.*)$", RegexOptions.Compiled);

        public static bool MakeComponentPreview(string simmodelFile, out string schlibFileName, out string modelName)
        {
            var fileName = "";
            schlibFileName = "";
            modelName = "";

            using (StreamReader reader = new StreamReader(simmodelFile))
            {
                var line = "";
                while ((line = reader.ReadLine()) != null)
                {
                    // The filename pattern is tried first, and the name pattern only when it
                    // fails. A later matching line overwrites an earlier value until both are set.
                    var matchFile = regexFile.Match(line);
                    if (matchFile.Success)
                    {
                        fileName = matchFile.Groups[1].Value;
                    }
                    else
                    {
                        var matchName = regexName.Match(line);
                        if (matchName.Success)
                        {
                            modelName = matchName.Groups[1].Value;
                        }
                    }
                    // Reading stops at the first line where both values are known, so later lines
                    // are never examined.
                    if (fileName != "" && modelName != "" )
                        break;
                }
            }
            if(fileName != "" && modelName != "")
            {
                // Example: a model at "C:\m\a.mdl" with "ModelFilename=a.SchLib" gives
                // "C:\m\a.SchLib".
                schlibFileName = $"{Path.GetDirectoryName(simmodelFile)}{Path.DirectorySeparatorChar}{fileName}";
                return true;
            }

            return false;
        }

        public static bool InitMakeAlways()
        {
            var simServer = EDP.Utils.GetSimSupportServer();
            // A missing server, or one without ISimSupportPreferences, resets MakeAlways to false.
            if (simServer is ISimSupportPreferences prefs)
            {
                MakeAlways = prefs.GetAlwaysGenerateSymbolForMPS();
                return MakeAlways;
            }
            MakeAlways = false;
            return false;
        }
    }
}
