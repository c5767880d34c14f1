/*
 * Holds the KiCad importer's settings and persists them through a PreferencesManager named
 * Importer_KiCad, grouped into Log, SCH, PCB and BoardLayerMap sections. The constructor creates
 * the report option, the preferences store and an empty layer map before calling LoadPreferences,
 * because loading writes into all three. LoadPreferences and SavePreferences use the same keys, so
 * a save followed by a load round-trips. Viewer mode and no-GUI mode are fixed once, when the
 * object is created.
 */
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using Melnotro.SDK;
using PCB;
using SDKImporter.KiCad.PCB;
using SDKImporter.Preferences;
using SDKImporter.LogReport;
using System.Drawing;

namespace SDKImporter.KiCad
{
    public class ImporterOptions
    {
        public ILogReportOption ReportOption { get; set; }
        public bool ForcePassivePinTypes { get; set; }
        public bool RecognizePowerPorts { get; set; }
        public bool UseKiCadColors { get; set; }
        /// <summary>
        /// Property initializers run before the constructor body, so this value is already set when
        /// LoadPreferences checks it.
        /// </summary>
        public bool InViewerMode { get; } = ImporterUtils.IsKiCadViewer();
        public bool InNoGuiMode { get; } = ImporterUtils.InNoGuiMode();
        private string sectionNameLog = "Log";
        private string sectionNamePCB = "PCB";
        private string sectionNameSCH = "SCH";

        private string paramNameLogAllErrors = "LogAllErrors";
        private string paramNameLogAllWarning = "LogAllWarnings";
        private string paramNameLogAllEvents = "LogAllEvents";
        private string paramNameForcePassivePinTypes = "ForcePassivePinTypes";
        private string paramNameRecognizePowerPorts = "RecognizePowerPorts";
        private string paramNameUseKiCadColors = "UseKiCadColors";
        private string paramNameDontShowWarningTooManyMechanicalLayers = "DontShowWarningTooManyMechanicalLayers";

        private string sectionNameBoardLayerMap = "BoardLayerMap";
        private string paramNameFont = "Font";

        public ImporterOptions()
        {
            ReportOption = new LogReportOption();
            PreferencesManager = new PreferencesManager(DXP.IClientHelper.GetClientAPI(DXP.GlobalVars.Client), "Importer_KiCad");
            BoardLayerMap = new Dictionary<string, V7_Layer>();

            LoadPreferences();
       }

        private PreferencesManager PreferencesManager { get; set; }

        /// <summary>
        /// Maps KiCad layer names to target layers. It is filled from the BoardLayerMap section and
        /// written back by SavePreferences.
        /// </summary>
        public Dictionary<string,V7_Layer> BoardLayerMap
        { get; private set; }

        public string FontName
        { get; set; }

        public bool DontShowWarningTooManyMechanicalLayers { get; set; }

        public string BaseFolder
        {
            get;
            set;
        }

        /// <summary>
        /// Defaults when a key is absent: errors and warnings are logged and events are not.
        /// Passive pin types, power-port recognition and KiCad colors are on. The
        /// too-many-mechanical-layers warning is shown.
        /// </summary>
        public void LoadPreferences()
        {
            
            ReportOption.Set_LogAllErrors(PreferencesManager.ReadBool(sectionNameLog, paramNameLogAllErrors, true));
            ReportOption.Set_LogAllWarnings(PreferencesManager.ReadBool(sectionNameLog, paramNameLogAllWarning, true));
            ReportOption.Set_LogAllEvents(PreferencesManager.ReadBool(sectionNameLog, paramNameLogAllEvents, false));

            // Force to use that true values in viewer mode
            if (InViewerMode)
            {
                ForcePassivePinTypes = true;
                UseKiCadColors = true;
            }
            else
            {
                ForcePassivePinTypes = PreferencesManager.ReadBool(sectionNameSCH, paramNameForcePassivePinTypes, true);
                UseKiCadColors = PreferencesManager.ReadBool(sectionNameSCH, paramNameUseKiCadColors, true);
            }
            
            RecognizePowerPorts = PreferencesManager.ReadBool(sectionNameSCH, paramNameRecognizePowerPorts, true);
            DontShowWarningTooManyMechanicalLayers = PreferencesManager.ReadBool(sectionNamePCB, paramNameDontShowWarningTooManyMechanicalLayers, false);
            FontName = PreferencesManager.ReadString(sectionNamePCB, paramNameFont, "Gill Sans MT Condensed");

            LoadLayersMapping();
        }
        /// <summary>
        /// Writes every setting back, including ForcePassivePinTypes and UseKiCadColors. If viewer
        /// mode forced those to true, a save stores true for both.
        /// </summary>
        public void SavePreferences()
        {
            PreferencesManager.WriteBool(sectionNameLog, paramNameLogAllErrors, ReportOption.Get_LogAllErrors());
            PreferencesManager.WriteBool(sectionNameLog, paramNameLogAllWarning, ReportOption.Get_LogAllWarnings());
            PreferencesManager.WriteBool(sectionNameLog, paramNameLogAllEvents, ReportOption.Get_LogAllEvents());
            PreferencesManager.WriteBool(sectionNameSCH, paramNameForcePassivePinTypes, ForcePassivePinTypes);
            PreferencesManager.WriteBool(sectionNameSCH, paramNameRecognizePowerPorts, RecognizePowerPorts);
            PreferencesManager.WriteBool(sectionNameSCH, paramNameUseKiCadColors, UseKiCadColors);
            PreferencesManager.WriteBool(sectionNamePCB, paramNameDontShowWarningTooManyMechanicalLayers, DontShowWarningTooManyMechanicalLayers);
            PreferencesManager.WriteString(sectionNamePCB, paramNameFont, FontName);
            SaveLayersMapping();
        }

        /// <summary>
        /// Each stored parameter name is a KiCad layer name. Entries whose value StringToLayer
        /// turns into null are skipped. Existing entries are overwritten but the map is not cleared
        /// first, so a second LoadPreferences call merges into it.
        /// </summary>
        private void LoadLayersMapping()
        {
            var layerNames = PreferencesManager.GetParamNames(sectionNameBoardLayerMap);
            foreach(var kiLayerName in layerNames)
            {
                var v7Layer = LayerUtilites.StringToLayer(PreferencesManager.ReadString(sectionNameBoardLayerMap, kiLayerName, null));
                if (v7Layer != null)
                {
                    BoardLayerMap[kiLayerName] = v7Layer;
                }
            }
        }
        /// <summary>
        /// Writes one string per map entry, converting each layer with LayerToString.
        /// </summary>
        private void SaveLayersMapping()
        {
            foreach(var item in BoardLayerMap)
            {
                var kiLayerName = item.Key;
                var v7LayerName = LayerUtilites.LayerToString(item.Value);
                PreferencesManager.WriteString(sectionNameBoardLayerMap, kiLayerName, v7LayerName);
            }
        }
    }
}
