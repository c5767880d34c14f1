/*
 * Holds the importer's user settings and persists them through a PreferencesManager in Log, SCH
 * and PCB sections. The constructor creates the manager and the empty layer maps, then calls
 * LoadPreferences, which fills each setting from stored values or defaults, so the name lists
 * exist before any lookup. Name lists are kept as string lists but exposed as semicolon-joined
 * strings; the Is* and Add* methods work on the lists. Layer maps are read and written only when
 * default layer mapping is off, and can also be exchanged with text files of src=dst lines.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using PCB;
using SDKImporter.Preferences;
using SDKImporter.Zuken.CR5000.PCB;


namespace SDKImporter.Zuken.CR5000
{
    public class ImporterOptions
    {
        /// <summary>
        /// Name lists behind the semicolon-separated string properties below. Each one is assigned
        /// by LoadPreferences during construction.
        /// </summary>
        private List<string> testPointsNames;
        private List<string> templateCompNames;
        private List<string> probesNames;
        private List<string> powerPortsNames;
        private List<string> commentFieldNames;
        private List<string> pmstringsLayerNames;

        public ILogReportOption ReportOption { get; set; } = new SDKImporter.LogReport.LogReportOption();
        public bool ForcePassivePinTypes { get; set; }
        public bool RecognizePowerPorts { get; set; }
        public bool RecognizeProbes { get; set; }
        public bool UseCommonLibrary { get; set; }
        public String LibraryName { get; set; } = "ZukenComponentLibrary";
        public bool FixPlusMinusChar { get; set; } 
            
        /// <summary>
        /// Maps a source layer name to its target layer. The maps are filled from preferences or a
        /// file and written back by SaveLayersMapping.
        /// </summary>
        public Dictionary<string, V7_Layer> BoardLayerMap { get; private set; }
        public Dictionary<string, V7_Layer> FootprintLayerMap { get; private set; }

        public string FontName { get; set; }

        public string CommentFieldNames
        {
            get { return string.Join(";", commentFieldNames); }
            // Splits on ';' without trimming or dropping empty entries: "Comment;Value" gives two
            // entries, and "" gives one empty entry.
            set { commentFieldNames = value.Split(';').ToList(); }
        }

        public string TestPointNames
        {
            get { return string.Join(";", testPointsNames); }
            set { testPointsNames = value.Split(';').ToList(); }
        }

        public bool HandleTemplateComps { get; set; }
        
        public bool UseDefaultLayerMapping { get; set; }

        public string TemplateCompNames
        {
            get { return string.Join(";", templateCompNames); }
            set { templateCompNames = value.Split(';').ToList(); }
        }

        public string ProbesNames
        {
            get { return string.Join(";", probesNames); }
            set { probesNames = value.Split(';').ToList(); }
        }

        public string PowerPortsNames
        {
            get { return string.Join(";", powerPortsNames); }
            set { powerPortsNames = value.Split(';').ToList(); }
        }
        
        public string PlusMinusLayerNames
        {
            get { return string.Join(";", pmstringsLayerNames); }
            set { pmstringsLayerNames = value.Split(';').ToList(); }
        }
        /// <summary>
        /// Null or empty names never match, so the single empty entry that an empty setting
        /// produces cannot mark anything as a test point.
        /// </summary>
        public bool IsTestpoint(string name)
        {
            return !string.IsNullOrEmpty(name)
                   && testPointsNames != null
                   && testPointsNames.Any(str => StrUtils.SameText(str, name));
        }

        public bool IsProbe(string name)
        {
            return !string.IsNullOrEmpty(name)
                   && probesNames != null
                   && probesNames.Any(str => StrUtils.SameText(str, name));
        }

        /// <summary>
        /// Appends only when no existing entry matches by StrUtils.SameText, which keeps the list
        /// free of duplicates under that comparison. probesNames is assigned during construction,
        /// so this works right after the object is created.
        /// </summary>
        public void AddProbe(string name)
        {
            if (!probesNames.Any(str => StrUtils.SameText(str, name)))
                probesNames.Add(name);
        }

        public void AddVccPowerPort(string name)
        {
            if (!powerPortsNames.Any(str => StrUtils.SameText(str, name)))
                powerPortsNames.Add(name);
        }

        public bool IsPowerPort(string name)
        {
            return !string.IsNullOrEmpty(name)
                   && powerPortsNames != null
                   && powerPortsNames.Any(str => StrUtils.SameText(str, name));
        }

        public ImporterOptions()
        {
            // The manager must exist before LoadPreferences runs below, and both maps must exist
            // before LoadLayersMapping adds to them.
            PreferencesManager = new PreferencesManager(global::DXP.IClientHelper.GetClientAPI(GlobalVars.Client), "Importer_Zuken");
            BoardLayerMap = new Dictionary<string, V7_Layer>();
            FootprintLayerMap = new Dictionary<string, V7_Layer>();
            LoadPreferences();
        }

        private PreferencesManager PreferencesManager { get; set; }

        /// <summary>
        /// Section and parameter names under which the settings are stored. Renaming one stops the
        /// value saved under the old name from being read.
        /// </summary>
        private string sectionNameLog = "Log";
        private string sectionNamePCB = "PCB";
        private string sectionNameSCH = "SCH";

        private string paramNameLogAllErrors = "LogAllErrors";
        private string paramNameLogAllWarning = "LogAllWarnings";
        private string paramNameLogAllEvents= "LogAllEvents";
        private string paramNameTestpointsNames= "TestpointsNames";
        private string paramNameProbesNames = "ProbesNames";
        private string paramNamePowerPortsNames = "PowerPortsNames";
        private string paramNameForcePassivePinTypes = "ForcePassivePinTypes";
        private string paramNameRecognizePowerPorts = "RecognizePowerPorts";
        private string paramNameRecognizeProbes = "RecognizeProbes";

        private string sectionNameBoardLayerMap = "BoardLayerMap";
        private string sectionNameFootprintLayerMap = "FootprintLayerMap";
        private string paramNameFont = "Font";

        private string paramNameUseCommonLibrary = "UseCommonLibrary";
        private string commonLibraryName = "CommonLibrary";
        private string paramNameCommentFieldNames = "CommentFieldNames";
        private string paramNameHandleTemplateComps = "HandleTemplateComps";
        private string paramNameTemplateCompNames = "TemplateCompNames";
        private string paramFixPlusMinusChar = "FixPlusMinusChar";
        private string paramFixPMCharAtLayers = "FixPMCharAtLayers";
        private string useDefaultLayerMapping = "UseDefaultLayerMapping";

        /// <summary>
        /// The third argument of each read is the fallback value. For instance, PowerPortsNames
        /// falls back to a list of six names and PlusMinusLayerNames to an empty string.
        /// </summary>
        public void LoadPreferences()
        {
            ReportOption.Set_LogAllErrors(PreferencesManager.ReadBool(sectionNameLog, paramNameLogAllErrors, true));
            ReportOption.Set_LogAllWarnings(PreferencesManager.ReadBool(sectionNameLog, paramNameLogAllWarning, true));
            ReportOption.Set_LogAllEvents(PreferencesManager.ReadBool(sectionNameLog, paramNameLogAllEvents, false));
            
            ForcePassivePinTypes = PreferencesManager.ReadBool(sectionNameSCH, paramNameForcePassivePinTypes, true);
            RecognizePowerPorts = PreferencesManager.ReadBool(sectionNameSCH, paramNameRecognizePowerPorts, true);
            RecognizeProbes = PreferencesManager.ReadBool(sectionNameSCH, paramNameRecognizeProbes, true);
            ProbesNames = PreferencesManager.ReadString(sectionNameSCH, paramNameProbesNames, "TestSym");
            UseCommonLibrary = PreferencesManager.ReadBool(sectionNameSCH, paramNameUseCommonLibrary, false);
            LibraryName = PreferencesManager.ReadString(sectionNameSCH, commonLibraryName, "ZukenComponentLibrary");
            CommentFieldNames = PreferencesManager.ReadString(sectionNameSCH, paramNameCommentFieldNames, "Comment;Value");
            PowerPortsNames = PreferencesManager.ReadString(sectionNameSCH, paramNamePowerPortsNames, "VCC;VDD;ANPOL;POT3;ground2;GND");

            TestPointNames = PreferencesManager.ReadString(sectionNamePCB, paramNameTestpointsNames, "ICT--POINT;C_TESTPOINT;C_PA");
            FontName = PreferencesManager.ReadString(sectionNamePCB, paramNameFont, "Gill Sans MT Condensed");
            HandleTemplateComps = PreferencesManager.ReadBool(sectionNamePCB, paramNameHandleTemplateComps, false);
            TemplateCompNames = PreferencesManager.ReadString(sectionNamePCB, paramNameTemplateCompNames, "cam?");
            FixPlusMinusChar = PreferencesManager.ReadBool(sectionNamePCB, paramFixPlusMinusChar, false );
            PlusMinusLayerNames = PreferencesManager.ReadString(sectionNamePCB, paramFixPMCharAtLayers, "");
            UseDefaultLayerMapping = PreferencesManager.ReadBool(sectionNamePCB, useDefaultLayerMapping, true);
            // Layer maps are loaded only for custom mapping. Existing entries are not cleared
            // first, so a reload overwrites matching keys and keeps the rest.
            if (!UseDefaultLayerMapping)
                LoadLayersMapping();
        }

        public void SavePreferences()
        {
            PreferencesManager.WriteBool(sectionNameLog, paramNameLogAllErrors, ReportOption.Get_LogAllErrors());
            PreferencesManager.WriteBool(sectionNameLog, paramNameLogAllWarning, ReportOption.Get_LogAllWarnings());
            PreferencesManager.WriteBool(sectionNameLog, paramNameLogAllEvents, ReportOption.Get_LogAllEvents());
            
            PreferencesManager.WriteBool(sectionNameSCH, paramNameForcePassivePinTypes, ForcePassivePinTypes);
            PreferencesManager.WriteBool(sectionNameSCH, paramNameRecognizePowerPorts, RecognizePowerPorts);
            PreferencesManager.WriteBool(sectionNameSCH, paramNameRecognizeProbes, RecognizeProbes);
            PreferencesManager.WriteBool(sectionNameSCH, paramNameUseCommonLibrary, UseCommonLibrary);
            PreferencesManager.WriteString(sectionNameSCH, paramNameProbesNames, ProbesNames);
            PreferencesManager.WriteString(sectionNameSCH, paramNamePowerPortsNames, PowerPortsNames);
            PreferencesManager.WriteString(sectionNameSCH, commonLibraryName, LibraryName);
            PreferencesManager.WriteString(sectionNameSCH, paramNameCommentFieldNames, CommentFieldNames);

            PreferencesManager.WriteString(sectionNamePCB, paramNameTestpointsNames, TestPointNames);
            PreferencesManager.WriteString(sectionNamePCB, paramNameFont, FontName);
            PreferencesManager.WriteBool(sectionNamePCB, paramNameHandleTemplateComps, HandleTemplateComps);
            PreferencesManager.WriteString(sectionNamePCB, paramNameTemplateCompNames, TemplateCompNames);
            PreferencesManager.WriteBool(sectionNamePCB, paramFixPlusMinusChar, FixPlusMinusChar);
            PreferencesManager.WriteString(sectionNamePCB, paramFixPMCharAtLayers, PlusMinusLayerNames);
            
            // The maps are written only in custom mode, matching LoadPreferences, which reads them
            // only in that mode.
            PreferencesManager.WriteBool(sectionNamePCB, useDefaultLayerMapping, UseDefaultLayerMapping);
            if (!UseDefaultLayerMapping)
                SaveLayersMapping();
        }

        /// <summary>
        /// Reads lines of the form src=dst. The text before the first '=' is the key, and the text
        /// between the first and second '=' is the layer. Lines without '=', or whose layer
        /// LayerUtilites.StringToLayer cannot resolve, are skipped, and a repeated key keeps the
        /// last line's layer. A null or empty fileName does nothing.
        /// </summary>
        public void LoadLayersFromFile(Dictionary<string, V7_Layer> layerMap, string fileName)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                var lines = File.ReadAllLines(fileName);
                var list = new List<string>(lines);
                foreach (var line in list)
                {
                    var parts = line.Split('=').ToList();
                    if (parts.Count < 2)
                        continue;
                    var layer = LayerUtilites.StringToLayer(parts[1]);
                    if (layer != null)
                        layerMap[parts[0]] = (V7_Layer)layer;
                }
            }
        }
        
        /// <summary>
        /// Writes one src=dst line per entry, the format LoadLayersFromFile reads back; a key
        /// containing '=' would be split at that character on reload. Close flushes the text to
        /// disk.
        /// </summary>
        public void SaveLayersToFile(Dictionary<string, V7_Layer> layerMap, string fileName)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                var sw = File.CreateText(fileName);
                foreach (var layerPair in layerMap)
                {
                    var src = layerPair.Key;
                    var dst = LayerUtilites.LayerToString(layerPair.Value);
                    sw.WriteLine(src + "=" + dst);
                }
                sw.Close();
            }
        }

        /// <summary>
        /// Each parameter name in a map section is a source layer name, and its value is the target
        /// layer text. Values that do not convert are skipped.
        /// </summary>
        private void LoadLayersMapping()
        {
            var srcBoardNames = PreferencesManager.GetParamNames(sectionNameBoardLayerMap);
            foreach (var srcName in srcBoardNames)
            {
                var layer = LayerUtilites.StringToLayer(PreferencesManager.ReadString(sectionNameBoardLayerMap, srcName, null));
                if (layer != null)
                    BoardLayerMap[srcName] = (V7_Layer)layer;
            }
            
            var srcFootprintNames = PreferencesManager.GetParamNames(sectionNameFootprintLayerMap);
            foreach (var str in srcFootprintNames)
            {
                var layer = LayerUtilites.StringToLayer(PreferencesManager.ReadString(sectionNameFootprintLayerMap, str, null));
                if(layer != null)
                    FootprintLayerMap[str] = (V7_Layer)layer;
            }        
        }

        /// <summary>
        /// Writes each map entry as a parameter in its section, keyed by the source layer name.
        /// </summary>
        private void SaveLayersMapping()
        {
            foreach (var layer in BoardLayerMap)
            {
                var srcName = layer.Key;
                var dstName = LayerUtilites.LayerToString(layer.Value);
                PreferencesManager.WriteString(sectionNameBoardLayerMap, srcName, dstName);
            }

            foreach (var layer in FootprintLayerMap)
            {
                var srcName = layer.Key;
                var dstName = LayerUtilites.LayerToString(layer.Value);
                PreferencesManager.WriteString(sectionNameFootprintLayerMap, srcName, dstName);
            }
        }
    }
}
