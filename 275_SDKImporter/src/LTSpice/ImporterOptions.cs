/*
 * Holds the LTSpice importer settings and persists them through a PreferencesManager under the
 * Importer_LTSpice key, grouped into Log, SCH and PCB sections. The constructor creates the log
 * report option and empty layer maps and then calls LoadPreferences, so the name lists are filled
 * before any lookup. The testpoint, probe and power-port lists are exposed as semicolon-joined
 * strings for storage and queried by IsTestpoint, IsProbe and IsPowerPort with StrUtils.SameText;
 * SavePreferences writes the same keys back.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PCB;

namespace SDKImporter.LTSpice
{
    public class ImporterOptions
    {
        /// <summary>
        /// Section and key names shared by LoadPreferences and SavePreferences; renaming one means
        /// a value stored under the old name is no longer read.
        /// </summary>
        private string sectionNameLog = "Log";
        private string sectionNamePCB = "PCB";
        private string sectionNameSCH = "SCH";

        private string paramNameLogAllErrors = "LogAllErrors";
        private string paramNameLogAllWarning = "LogAllWarnings";
        private string paramNameLogAllEvents = "LogAllEvents";

        private string paramNameTestpointsNames = "TestpointsNames";
        private string paramNameProbesNames = "ProbesNames";
        private string paramNamePowerPortsNames = "PowerPortsNames";
        private string paramNameForcePassivePinTypes = "ForcePassivePinTypes";
        private string paramNameRecognizePowerPorts = "RecognizePowerPorts";
        private string paramNameRecognizeProbes = "RecognizeProbes";

        private string paramNameFont = "Font";

        public ImporterOptions()
        {
            ReportOption = new SDKImporter.LogReport.LogReportOption();
            PreferencesManager = new Preferences.PreferencesManager(DXP.IClientHelper.GetClientAPI(GlobalVars.Client), "Importer_LTSpice");
            BoardLayerMap = new Dictionary<string, PCB.V7_Layer>();
            FootprintLayerMap = new Dictionary<string, PCB.V7_Layer>();
            LoadPreferences();
        }

        private Preferences.PreferencesManager PreferencesManager { get; set; }

        // log
        public ILogReportOption ReportOption { get; set; }

        public bool ForcePassivePinTypes { get; set; }

        public bool RecognizePowerPorts { get; set; }
        public bool RecognizeProbes { get; set; }

        /// <summary>
        /// The layer maps start empty here and are neither loaded nor saved by this class.
        /// </summary>
        public Dictionary<string, V7_Layer> BoardLayerMap { get; private set; }
        public Dictionary<string, V7_Layer> FootprintLayerMap { get; private set; }

        public string FontName { get; set; }


        /// <summary>
        /// Neither LoadPreferences nor SavePreferences touches this flag, so it lasts only for this
        /// instance.
        /// </summary>
        public bool DontShowWarningTooManyMechanicalLayers { get; set; }

        // list of testpoint's names
        private List<string> testPointsNames;

        /// <summary>
        /// Splitting on ';' keeps empty entries, so an empty string gives a list with one empty
        /// name; IsTestpoint never matches it because empty names are rejected.
        /// </summary>
        public string TestPointNames
        {
            get
            {
                return string.Join(";", testPointsNames);
            }
            set
            {
                testPointsNames = value.Split(';').ToList();
            }
        }

        // list of temperature probes names
        private List<string> probesNames;

        public string ProbesNames
        {
            get
            {
                return string.Join(";", probesNames);
            }
            set
            {
                probesNames = value.Split(';').ToList();
            }
        }


        // list of power ports names, used to import instances as ports
        private List<string> powerPortsNames;

        public string PowerPortsNames
        {
            get
            {
                return string.Join(";", powerPortsNames);
            }
            set
            {
                powerPortsNames = value.Split(';').ToList();
            }
        }
        /// <summary>
        /// Returns false for a null or empty name or while the list is unset; otherwise true when
        /// any stored name matches under StrUtils.SameText.
        /// </summary>
        public bool IsTestpoint(string name)
        {
            return (!string.IsNullOrEmpty(name) && testPointsNames != null && testPointsNames.Any(str => StrUtils.SameText(str, name)));
        }

        public bool IsProbe(string name)
        {
            return (!string.IsNullOrEmpty(name) && probesNames != null && probesNames.Any(str => StrUtils.SameText(str, name)));
        }

        /// <summary>
        /// Appends only when no stored name already matches, so adding the same name twice keeps
        /// one entry; the change reaches storage only through a later SavePreferences.
        /// </summary>
        public void AddProbe(string name)
        {
            if (!probesNames.Any(str => StrUtils.SameText(str, name)))
                probesNames.Add(name);
        }

        /// <summary>
        /// Same duplicate check as AddProbe, on the list consulted by IsPowerPort.
        /// </summary>
        public void AddVccPowerPort(string name)
        {
            if (!powerPortsNames.Any(str => StrUtils.SameText(str, name)))
                powerPortsNames.Add(name);
        }

        public bool IsPowerPort(string name)
        {
            return (!string.IsNullOrEmpty(name) && powerPortsNames != null && powerPortsNames.Any(str => StrUtils.SameText(str, name)));
        }

        /// <summary>
        /// Each read passes a fallback as its last argument; list fallbacks are semicolon strings
        /// parsed by the property setters, so VCC;VDD;ANPOL;POT3;ground2;GND yields six power-port
        /// names.
        /// </summary>
        public void LoadPreferences()
        {
            // log
            ReportOption.Set_LogAllErrors(PreferencesManager.ReadBool(sectionNameLog, paramNameLogAllErrors, true));
            ReportOption.Set_LogAllWarnings(PreferencesManager.ReadBool(sectionNameLog, paramNameLogAllWarning, true));
            ReportOption.Set_LogAllEvents(PreferencesManager.ReadBool(sectionNameLog, paramNameLogAllEvents, false));

            // schematics
            ForcePassivePinTypes = PreferencesManager.ReadBool(sectionNameSCH, paramNameForcePassivePinTypes, true);
            RecognizePowerPorts = PreferencesManager.ReadBool(sectionNameSCH, paramNameRecognizePowerPorts, true);
            RecognizeProbes = PreferencesManager.ReadBool(sectionNameSCH, paramNameRecognizeProbes, true);
            ProbesNames = PreferencesManager.ReadString(sectionNameSCH, paramNameProbesNames, "TestSym");
            PowerPortsNames = PreferencesManager.ReadString(sectionNameSCH, paramNamePowerPortsNames, "VCC;VDD;ANPOL;POT3;ground2;GND");

            // board
            TestPointNames = PreferencesManager.ReadString(sectionNamePCB, paramNameTestpointsNames, "ICT--POINT;C_TESTPOINT;C_PA");

            // The font name is kept in the PCB section, next to the testpoint names.
            FontName = PreferencesManager.ReadString(sectionNamePCB, paramNameFont, "Gill Sans MT Condensed");
        }

        /// <summary>
        /// Writes to the same section and key names used by LoadPreferences.
        /// </summary>
        public void SavePreferences()
        {
            // log
            PreferencesManager.WriteBool(sectionNameLog, paramNameLogAllErrors, ReportOption.Get_LogAllErrors());
            PreferencesManager.WriteBool(sectionNameLog, paramNameLogAllWarning, ReportOption.Get_LogAllWarnings());
            PreferencesManager.WriteBool(sectionNameLog, paramNameLogAllEvents, ReportOption.Get_LogAllEvents());

            // schematics
            PreferencesManager.WriteBool(sectionNameSCH, paramNameForcePassivePinTypes, ForcePassivePinTypes);
            PreferencesManager.WriteBool(sectionNameSCH, paramNameRecognizePowerPorts, RecognizePowerPorts);
            PreferencesManager.WriteBool(sectionNameSCH, paramNameRecognizeProbes, RecognizeProbes);
            PreferencesManager.WriteString(sectionNameSCH, paramNameProbesNames, ProbesNames);
            PreferencesManager.WriteString(sectionNameSCH, paramNamePowerPortsNames, PowerPortsNames);

            // board
            PreferencesManager.WriteString(sectionNamePCB, paramNameTestpointsNames, TestPointNames);
            PreferencesManager.WriteString(sectionNamePCB, paramNameFont, FontName);
        }

    }

}
