/*
 * Reads circuit simulation profile files and the project file that lists them, then stores each
 * profile's settings in the design project's options storage as simulator netlist settings.
 * TDratatiaProject parses the parenthesised project file into a tree of TDratatiaFileField nodes
 * and collects the profile paths and the active profile path. TPSpiceSimulationProfile.Load parses
 * one '@'-sectioned profile file into flat fields, and Export_ToAdvSimSettings maps those fields
 * onto a TBaseAdvSimNetlistSettingsWrapper. TPSpiceSimulationProfileImportManager runs the
 * sequence: find the project file beside the design, load it, load every listed profile, export
 * each one into a reset wrapper, and write the results under numbered keys in one options section.
 * Global parameters gathered through AddGlobalParameter are copied into every exported profile, or
 * merged into a stored or new default profile when nothing is imported.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Importers.Allegro.Utils;
using Melnotro.Importers.Common.Collections;
using Melnotro.Importers.Common.Utils;
using Melnotro.Importers.Dratatia.Models;
using Melnotro.Importers.Dratatia.Utils;
using DXP;
using RT_Importer;
using RT_Importer_Dratatia;
using RT_Workspace;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;



namespace Melnotro.Importers.Dratatia;

/// <summary>
/// Static holder for the shared token readers, the section-name table and the nested profile,
/// project-file and import-manager types. The sweep and variable codes match the integer cases that
/// Export_ToAdvSimSettings switches on, and the c* strings are the key names and fixed values
/// written into the options section.
/// </summary>
public static class PSpiceProfileImport
{
    /// <summary>
    /// Sweep type codes as found in a profile's sweep header lines. Export_ToAdvSimSettings accepts
    /// 0 (linear) silently for the DC and parametric sweeps and only logs 1, 2 and 3, while the AC
    /// sweep maps 0, 1 and 2 and has no case for 3.
    /// </summary>
    public const SByte SWEEPTYPE_LINEAR = 0;
    public const SByte SWEEPTYPE_OCTAVE = 1;
    public const SByte SWEEPTYPE_DECADE = 2;
    public const SByte SWEEPTYPE_LIST = 3;

    /// <summary>
    /// Variable type codes for DC and parametric sweeps: 0 and 1 are sources, 2 a global parameter,
    /// 3 a model parameter and 4 temperature. In the parametric case, code 4 sends the sweep to
    /// TempSweep instead of ParamSweep, and the conflict checks treat it as its own category.
    /// </summary>
    public const SByte SWEEPVAR_VSRC = 0;
    public const SByte SWEEPVAR_ISRC = 1;
    public const SByte SWEEPVAR_GLOBALPARAM = 2;
    public const SByte SWEEPVAR_MODPARAM = 3;
    public const SByte SWEEPVAR_TEMP = 4;

    /// <summary>
    /// Monte Carlo run type codes; Export_ToAdvSimSettings maps 0 to a Gaussian distribution and 1
    /// to worst case.
    /// </summary>
    public const SByte MCTYPE_MONTECARLO = 0;
    public const SByte MCTYPE_WC_SENS = 1;

    /// <summary>
    /// Options-storage section under which every imported profile's entries, and the active profile
    /// id, are written and later read back by ImportGlobalParameters.
    /// </summary>
    public const String cSimulationProfileSection = "SimulationProfiles";
    /// <summary>
    /// Key holding the ProfileId of the active profile; the same text is also the subfield name
    /// that ProcessSimulationProfiles looks for in the project file.
    /// </summary>
    public const String cActiveProfileID = "ActiveProfile";
    /// <summary>
    /// This prefix and the ProfileName, OutputType and ConfigParameters prefixes get the profile's
    /// list index appended, for example ProfileId0, ProfileName0, OutputType0 and ConfigParameters0
    /// for the first profile, so all entries of one profile share a suffix.
    /// </summary>
    public const String cProfileID = "ProfileId";
    public const String cProfileName = "ProfileName";
    /// <summary>
    /// Name given to the default profile that ImportGlobalParameters creates when no active profile
    /// id is stored.
    /// </summary>
    public const String cProfileNameVal = "Mixed Sim";
    public const String cProfileOutputType = "OutputType";
    /// <summary>
    /// Fixed output type value written for every stored profile, imported or default.
    /// </summary>
    public const String cProfileOutputTypeVal = "AdvSimNetlist";
    public const String cProfileConfigParameters = "ConfigParameters";

    /// <summary>
    /// Top-level sections a profile file can contain. Each member's ordinal indexes
    /// cStringsForProfileSections, so the enum and the array must keep the same order and length.
    /// </summary>
    private enum TProfileSection
    {
        eSection_Unknown,
        eSection_Settings,
        eSection_General,
        eSection_Analysis
    }

    /// <summary>
    /// First and last members of TProfileSection; StringToProfileSection spans the same range using
    /// the literal members.
    /// </summary>
    private const TProfileSection TProfileSection_First = TProfileSection.eSection_Unknown;
    private const TProfileSection TProfileSection_Last  = TProfileSection.eSection_Analysis;

    /// <summary>
    /// Section names by TProfileSection ordinal; the empty entry at index 0 belongs to
    /// eSection_Unknown.
    /// </summary>
    private static readonly String[] cStringsForProfileSections =
    {
        "",
        "Settings",
        "General",
        "Analysis"
    };

    /// <summary>
    /// Finds the section whose name matches s through StringUtils.SameText, scanning from
    /// eSection_Unknown to eSection_Analysis and stopping at the first hit. A name with no match
    /// returns eSection_Unknown, which LoadSection treats as a failure that aborts the whole
    /// profile load. Example: General returns eSection_General.
    /// </summary>
    private static TProfileSection StringToProfileSection(String s)
    {
        TProfileSection profileSection = TProfileSection.eSection_Unknown;

        for (TProfileSection section = TProfileSection.eSection_Unknown;
            section <= TProfileSection.eSection_Analysis; ++section)
        {
            // The cast to Int32 relies on the members being numbered 0 to 3 in declaration order,
            // matching the array positions.
            String sectionStr = cStringsForProfileSections[(Int32)section];
            if (StringUtils.SameText(s, sectionStr))
            {
                profileSection = section;
                break;
            }
        }
        
        return profileSection;
    }

    /// <summary>
    /// Reads one integer token from the front of s and leaves the rest in s, trimmed, for the next
    /// read. The token is every character up to the first space or tab, parsed by Int32.Parse; an
    /// empty s gives 0 without parsing, and a non-integer token such as a quoted string makes
    /// Int32.Parse throw FormatException. Example: from 12 1 "x" it returns 12 and leaves 1 "x" in
    /// s.
    /// </summary>
    private static Int32 GetInteger(ref String s)
    {
        Int32 val = 0;
        String valStr = "";

        // Trimming first lets callers pass text left by GetString, which still starts with the
        // separating blank.
        s = s.Trim();

        // Only space and tab end the token; unlike GetName, a newline does not.
        CharSet whiteSpacesCharSet = CharSet.CreateInstance(' ', '\t');

        while (s.Length > 0 && !whiteSpacesCharSet.Contains(s[0]))
        {
            valStr += s[0].ToString();
            s = s.Remove(0, 1);
        }

        if (valStr.Length > 0)
        {
            val = Int32.Parse(valStr);
        }

        // Trimming the remainder means the next GetInteger, GetBoolean or GetString call starts
        // directly on the next token.
        s = s.Trim();
        return val;
    }

    /// <summary>
    /// Reads an integer token with GetInteger and treats any non-zero value as true, so 0 gives
    /// false while 1 and 2 both give true; an empty s also gives false. A non-numeric token throws,
    /// as in GetInteger.
    /// </summary>
    private static Boolean GetBoolean(ref String s)
    {
        return GetInteger(ref s) != 0;
    }


    /// <summary>
    /// Reads a double-quoted string from the front of s and returns its contents without the
    /// quotes. If the trimmed s does not start with a quote it returns an empty string and consumes
    /// nothing beyond the trim. The text runs to the next quote with no escape handling; a missing
    /// closing quote takes the rest of s. Example: "10ms" rest returns 10ms and leaves " rest",
    /// untrimmed, in s.
    /// </summary>
    private static String GetString(ref String s)
    {
        String text = "";
        s = s.Trim();

        if (s.Length < 1 || s[0] != '\"')
        {
            return text;
        }

        // Drops the opening quote so the loop below collects only the contents.
        s = s.Remove(0, 1);

        while (s.Length > 0 && s[0] != '\"')
        {
            text += s[0].ToString();
            s = s.Remove(0, 1);
        }

        // Consumes the closing quote when there is one; the blank after it stays in s until the
        // next read trims it.
        if (s.Length > 0)
        {
            s = s.Remove(0, 1);
        }

        return text;
    }

    /// <summary>
    /// Reads a name token: after trimming, the first character is discarded without being checked,
    /// then characters up to the next space, tab, CR or LF form the name, and the single delimiter
    /// after it is removed. An empty s returns an empty name. LoadAnalysisSection11 uses it for the
    /// option name that precedes the quoted value on each option line.
    /// </summary>
    private static String GetName(ref String s)
    {
        String text = "";
        s = s.Trim();

        if (s.Length < 1)
        {
            return text;
        }

        // The first character is never part of the returned name, whatever it is.
        s = s.Remove(0, 1);

        // Carriage return and line feed also end the name, unlike in GetInteger.
        CharSet whiteSpacesCharSet = CharSet.CreateInstance(' ', '\t', '\n', '\r');

        while (s.Length > 0 && !whiteSpacesCharSet.Contains(s[0]))
        {
            text += s[0].ToString();
            s = s.Remove(0, 1);
        }

        // Removes only the single delimiter after the name; GetString trims any further blanks
        // before looking for its quote.
        if (s.Length > 0)
        {
            s = s.Remove(0, 1);
        }

        return text;
    }

    /// <summary>
    /// Holds every setting read from one profile file as flat fields grouped by analysis, plus the
    /// active flag and import mark. Load fills the fields from the file and Export_ToAdvSimSettings
    /// copies the supported ones onto a settings wrapper. Several public fields are read, and some
    /// cleared, by TPSpiceSimulationProfileImportManager.MarkProfilesForImport when it settles
    /// clashes between profiles.
    /// </summary>
    public class TPSpiceSimulationProfile
    {

        /// <summary>
        /// Path of the profile file as passed in; ImportProfilesAsSeparate compares it with the
        /// active profile path.
        /// </summary>
        private String          fFileName                       = "";
        /// <summary>
        /// Optional log; every use is null-checked, so a null log just suppresses messages and does
        /// not change the results.
        /// </summary>
        private ILogSection?     fLogSection;
        /// <summary>
        /// Set by ImportProfilesAsSeparate when this profile's path matches the project's active
        /// profile.
        /// </summary>
        private Boolean         fIsActiveProfile;
        /// <summary>
        /// Set by MarkProfilesForImport on the profile it keeps for each analysis category.
        /// </summary>
        private Boolean         fMarkedForImport;
        /// <summary>
        /// First integer on the one-line Settings section.
        /// </summary>
        private Int32           fActiveAnalysisType;
        /// <summary>
        /// Second integer on the one-line Settings section.
        /// </summary>
        private Int32           fUnknownSetting;

        /// <summary>
        /// Taken from the ProfileName key of the General section; used in log messages and, with
        /// quotes removed, as the stored profile name.
        /// </summary>
        public String           FProfileName                    = "";
        /// <summary>
        /// These General section values are stored as found after trimming; none of the paths is
        /// resolved or checked here.
        /// </summary>
        private String          fProfileFile                    = "";
        private String          fDesignFile                     = "";
        private String          fProjectFile                    = "";
        private String          fNetlistFile                    = "";
        private String          fRootSchematics                 = "";
        private String          fDataFile                       = "";
        private String          fOutFile                        = "";

        /// <summary>
        /// Transient settings filled by LoadAnalysisSection0; numeric values stay as text until
        /// Export_ToAdvSimSettings converts them.
        /// </summary>
        public Boolean          FTran_Enabled;
        private Boolean         fTran_SkipInititalBiasPt;
        private Boolean         fTran_EnableFourier;
        private Boolean         fTran_DetailedBiasPtInfo;
        private String          fTran_StopTime                  = "";
        private String          fTran_PrintValuesEvery          = "";
        private String          fTran_StartSaveAfter            = "";
        private String          fTran_MaxStepSize               = "";
        private String          fTran_FourierCentreFreq         = "";
        private String          fTran_FourierOutputVars         = "";
        private String          fTran_FourierNumHarmonics       = "";

        /// <summary>
        /// AC sweep and noise settings from LoadAnalysisSection1; the sweep type uses the
        /// SWEEPTYPE_ codes.
        /// </summary>
        public Boolean          FAC_Enabled;
        private Int32           fAC_SweepType;
        private Boolean         fAC_NoiseEnabled;
        private Boolean         fAC_DetailedBiasPtInfo;
        private String          fAC_TestPoints                  = "";
        private String          fAC_StartFreq                   = "";
        private String          fAC_StopFreq                    = "";
        private String          fAC_NoiseOutputNode             = "";
        private String          fAC_NoiseSource                 = "";
        private String          fAC_NoiseInterval               = "";

        /// <summary>
        /// Primary DC sweep from LoadAnalysisSection2; the public enable flag is also read by
        /// MarkProfilesForImport to pick the profile's category.
        /// </summary>
        public Boolean          FDCPrimary_Enabled;
        private Int32           fDCPrimary_SweepType;
        private Int32           fDCPrimary_VarType;
        private String          fDCPrimary_SrcName              = "";
        private String          fDCPrimary_ParamName            = "";
        private String          fDCPrimary_ModelName            = "";
        private String          fDCPrimary_ModelType            = "";
        private String          fDCPrimary_Start                = "";
        private String          fDCPrimary_Stop                 = "";
        private String          fDCPrimary_Step                 = "";
        private String          fDCPrimary_ValueList            = "";

        /// <summary>
        /// Secondary DC sweep from LoadAnalysisSection10, with the same layout as the primary
        /// sweep.
        /// </summary>
        private Boolean         fDCSecondary_Enabled;
        private Int32           fDCSecondary_SweepType;
        private Int32           fDCSecondary_VarType;
        private String          fDCSecondary_SrcName            = "";
        private String          fDCSecondary_ParamName          = "";
        private String          fDCSecondary_ModelName          = "";
        private String          fDCSecondary_ModelType          = "";
        private String          fDCSecondary_Start              = "";
        private String          fDCSecondary_Stop               = "";
        private String          fDCSecondary_Step               = "";
        private String          fDCSecondary_ValueList          = "";

        /// <summary>
        /// Bias point settings from LoadAnalysisSection3; the public flag is one of the category
        /// tests in MarkProfilesForImport.
        /// </summary>
        public Boolean          FBias_Enabled;
        private Boolean         fBias_DetailedBiasPtInfo;
        private Boolean         fBias_SensitivityEnabled;
        private Boolean         fBias_TransferFuncEnabled;
        private String          fBias_TransferFuncOutputVar     = "";
        private String          fBias_TransferFuncSource        = "";

        /// <summary>
        /// Parametric sweep from LoadAnalysisSection5; a variable type of 4 marks a temperature
        /// sweep, which both the export and the clash checks handle apart from the other types.
        /// </summary>
        public Boolean          FParametric_Enabled;
        private Int32           fParametric_SweepType;
        public Int32            FParametric_VarType;
        private String          fParametric_SrcName             = "";
        private String          fParametric_ParamName           = "";
        private String          fParametric_ModelName           = "";
        private String          fParametric_ModelType           = "";
        private String          fParametric_Start               = "";
        private String          fParametric_Stop                = "";
        private String          fParametric_Step                = "";
        private String          fParametric_ValueList           = "";

        /// <summary>
        /// Temperature sweep section flag and type from LoadAnalysisSection6; the export only uses
        /// the flag.
        /// </summary>
        private Boolean         fTemperature_Enabled;
        private Int32           fTemperature_SweepType;
        // "List" seems to have been the default value of swp_type_temp in early versions of profset
        // and is also the value you get if you select "List" in the temp sweep dialog, even if you don't specify a list of temps
        // Zero length string if it's not a list type
        private String          fTemperature_TList              = "";

        /// <summary>
        /// Monte Carlo and worst-case settings from LoadAnalysisSection4; the public flag can be
        /// cleared by MarkProfilesForImport when several chosen profiles have one.
        /// </summary>
        public Boolean          FMonteCarlo_Enabled;
        private Int32           fMonteCarlo_RunType;
        private Int32           fMonteCarlo_VaryTolType;
        private Int32           fMonteCarlo_SaveDataFrom;
        private Boolean         fMonteCarlo_SaveSensData;
        private Boolean         fMonteCarlo_ListModelParam;
        private Int32           fMonteCarlo_CollatingFunc;
        private Int32           fMonteCarlo_ActiveAnalysis;
        private Int32           fMonteCarlo_WorstCaseDir;
        private String          fMonteCarlo_MC_NumRuns          = "";
        private String          fMonteCarlo_MC_SaveData         = "";
        private String          fMonteCarlo_MC_RandSeed         = "";
        private String          fMonteCarlo_WCSens_LimitToTypes = "";
        private String          fMonteCarlo_OutputVariable      = "";
        private String          fMonteCarlo_CollFuncMin         = "";
        private String          fMonteCarlo_CollFuncMax         = "";
        private String          fMonteCarlo_CollFuncTHold       = "";

        /// <summary>
        /// Save bias point settings from LoadAnalysisSection7.
        /// </summary>
        private Boolean         fSaveBias_Enabled;
        private Int32           fSaveBias_Type; // Bias point only or bias point vs parameter variation
        private Boolean         fSaveBias_SaveSubcktIV;
        private String          fSaveBias_SaveOnceAt            = "";
        private String          fSaveBias_SaveRepeatedlyEvery   = "";
        private String          fSaveBias_SaveAtMCSweepNumber   = "";
        private String          fSaveBias_SaveAtPSweepValue     = "";
        private String          fSaveBias_SaveAtSweepTemp       = "";

        /// <summary>
        /// Load bias point settings, filled from analysis type 9 by LoadAnalysisSection9.
        /// </summary>
        private Boolean         fLoadBias_Enabled;
        private String          fLoadBias_FileName              = "";

        // Options
        private Boolean         fOption_ACCT;
        private Boolean         fOption_EXPAND;
        private Boolean         fOption_LIBRARY;
        private Boolean         fOption_LIST;
        private Boolean         fOption_NOBIAS;
        private Boolean         fOption_NODE;
        private Boolean         fOption_NOECHO;
        private Boolean         fOption_unknownflag8;
        private Boolean         fOption_NOMOD;
        private Boolean         fOption_NOOUTMSG;
        private Boolean         fOption_NOPAGE;
        private Boolean         fOption_DIGSUPRESSERRORS;
        private Boolean         fOption_unknownflag13;
        private Boolean         fOption_OPTS;
        private Boolean         fOption_STEPGMIN;
        private Boolean         fOption_PREORDER;
        /// <summary>
        /// String options are filled by name from the lines after the flag line in
        /// LoadAnalysisSection11; an empty string means the option was absent, and
        /// Export_ToAdvSimSettings then skips it.
        /// </summary>
        private String          fOption_ABSTOL                  = "";
        private String          fOption_CHGTOL                  = "";
        private String          fOption_DEFAD                   = "";
        private String          fOption_DEFAS                   = "";
        private String          fOption_DEFL                    = "";
        private String          fOption_DEFW                    = "";
        private String          fOption_DIGDRVF                 = "";
        private String          fOption_DIGDRVZ                 = "";
        private String          fOption_DIGERRDEFAULT           = "";
        private String          fOption_DIGERRLIMIT             = "";
        private String          fOption_DIGINITSTATE            = "";
        private String          fOption_DIGIOLVL                = "";
        private String          fOption_DIGMNTYMX               = "";
        private String          fOption_DIGMNTYSCALE            = "";
        private String          fOption_DIGOVRDRV               = "";
        private String          fOption_DIGMXTYSCALE            = "";
        private String          fOption_GMIN                    = "";
        private String          fOption_ITL1                    = "";
        private String          fOption_ITL2                    = "";
        private String          fOption_ITL4                    = "";
        private String          fOption_ITL5                    = "";
        private String          fOption_NUMDGT                  = "";
        private String          fOption_PIVREL                  = "";
        private String          fOption_PIVTOL                  = "";
        private String          fOption_RELTOL                  = "";
        private String          fOption_TNOM                    = "";
        private String          fOption_VNTOL                   = "";
        private String          fOption_WIDTH                   = "";
        private String          fOption_SOLVER                  = "";

        /// <summary>
        /// Creates an empty profile for aFileName; nothing is read until Load is called. Every
        /// field starts at false, 0 or an empty string, so sections absent from the file leave
        /// neutral values that the export treats as disabled or empty.
        /// </summary>
        public TPSpiceSimulationProfile(String aFileName, ILogSection? aLogSection)
        {
            fFileName = aFileName;
            fLogSection = aLogSection;
            fMarkedForImport = false;
            fIsActiveProfile = false;
            fActiveAnalysisType = 0;
            fUnknownSetting = 0;
            FProfileName = "";
            fProfileFile = "";
            fDesignFile = "";
            fProjectFile = "";
            fNetlistFile = "";
            fRootSchematics = "";
            fDataFile = "";
            fOutFile = "";
            // Transient
            FTran_Enabled = false;
            fTran_SkipInititalBiasPt = false;
            fTran_EnableFourier = false;
            fTran_DetailedBiasPtInfo = false;
            fTran_StopTime = "";
            fTran_PrintValuesEvery = "";
            fTran_StartSaveAfter = "";
            fTran_MaxStepSize = "";
            fTran_FourierCentreFreq = "";
            fTran_FourierOutputVars = "";
            fTran_FourierNumHarmonics = "";
            // AC Sweep
            FAC_Enabled = false;
            fAC_SweepType = 0;
            fAC_NoiseEnabled = false;
            fAC_DetailedBiasPtInfo = false;
            fAC_TestPoints = "";
            fAC_StartFreq = "";
            fAC_StopFreq = "";
            fAC_NoiseOutputNode = "";
            fAC_NoiseSource = "";
            fAC_NoiseInterval = "";
            // DC Sweep
            FDCPrimary_Enabled = false;
            fDCPrimary_SweepType = 0;
            fDCPrimary_VarType = 0;
            fDCPrimary_SrcName = "";
            fDCPrimary_ParamName = "";
            fDCPrimary_ModelName = "";
            fDCPrimary_ModelType = "";
            fDCPrimary_Start = "";
            fDCPrimary_Stop = "";
            fDCPrimary_Step = "";
            fDCPrimary_ValueList = "";
            fDCSecondary_Enabled = false;
            fDCSecondary_SweepType = 0;
            fDCSecondary_VarType = 0;
            fDCSecondary_SrcName = "";
            fDCSecondary_ParamName = "";
            fDCSecondary_ModelName = "";
            fDCSecondary_ModelType = "";
            fDCSecondary_Start = "";
            fDCSecondary_Stop = "";
            fDCSecondary_Step = "";
            fDCSecondary_ValueList = "";
            // Bias line
            FBias_Enabled = false;
            fBias_DetailedBiasPtInfo = false;
            fBias_SensitivityEnabled = false;
            fBias_TransferFuncEnabled = false;
            fBias_TransferFuncOutputVar = "";
            fBias_TransferFuncSource = "";
            // Parametric Sweep
            FParametric_Enabled = false;
            fParametric_SweepType = 0;
            FParametric_VarType = 0;
            fParametric_SrcName = "";
            fParametric_ParamName = "";
            fParametric_ModelName = "";
            fParametric_ModelType = "";
            fParametric_Start = "";
            fParametric_Stop = "";
            fParametric_Step = "";
            fParametric_ValueList = "";
            // Temp Sweep
            fTemperature_Enabled = false;
            fTemperature_SweepType = 0;
            fTemperature_TList = "";
            // Monte Carlo
            FMonteCarlo_Enabled = false;
            fMonteCarlo_RunType = 0;
            fMonteCarlo_VaryTolType = 0;
            fMonteCarlo_SaveDataFrom = 0;
            fMonteCarlo_SaveSensData = false;
            fMonteCarlo_ListModelParam = false;
            fMonteCarlo_CollatingFunc = 0;
            fMonteCarlo_ActiveAnalysis = 0;
            fMonteCarlo_WorstCaseDir = 0;
            fMonteCarlo_MC_NumRuns = "";
            fMonteCarlo_MC_SaveData = "";
            fMonteCarlo_MC_RandSeed = "";
            fMonteCarlo_WCSens_LimitToTypes = "";
            fMonteCarlo_OutputVariable = "";
            fMonteCarlo_CollFuncMin = "";
            fMonteCarlo_CollFuncMax = "";
            fMonteCarlo_CollFuncTHold = "";
            // Save Bias Point
            fSaveBias_Enabled = false;
            fSaveBias_Type = 0;
            fSaveBias_SaveSubcktIV = false;
            fSaveBias_SaveOnceAt = "";
            fSaveBias_SaveRepeatedlyEvery = "";
            fSaveBias_SaveAtMCSweepNumber = "";
            fSaveBias_SaveAtPSweepValue = "";
            fSaveBias_SaveAtSweepTemp = "";
            // Initialise Bias Point
            fLoadBias_Enabled = false;
            fLoadBias_FileName = "";
            // Options
            fOption_ACCT = false;
            fOption_EXPAND = false;
            fOption_LIBRARY = false;
            fOption_LIST = false;
            fOption_NOBIAS = false;
            fOption_NODE = false;
            fOption_NOECHO = false;
            fOption_unknownflag8 = false;
            fOption_NOMOD = false;
            fOption_NOOUTMSG = false;
            fOption_NOPAGE = false;
            fOption_DIGSUPRESSERRORS = false;
            fOption_unknownflag13 = false;
            fOption_OPTS = false;
            fOption_STEPGMIN = false;
            fOption_PREORDER = false;
            fOption_ABSTOL = "";
            fOption_CHGTOL = "";
            fOption_DEFAD = "";
            fOption_DEFAS = "";
            fOption_DEFL = "";
            fOption_DEFW = "";
            fOption_DIGDRVF = "";
            fOption_DIGDRVZ = "";
            fOption_DIGERRDEFAULT = "";
            fOption_DIGERRLIMIT = "";
            fOption_DIGINITSTATE = "";
            fOption_DIGIOLVL = "";
            fOption_DIGMNTYMX = "";
            fOption_DIGMNTYSCALE = "";
            fOption_DIGOVRDRV = "";
            fOption_DIGMXTYSCALE = "";
            fOption_GMIN = "";
            fOption_ITL1 = "";
            fOption_ITL2 = "";
            fOption_ITL4 = "";
            fOption_ITL5 = "";
            fOption_NUMDGT = "";
            fOption_PIVREL = "";
            fOption_PIVTOL = "";
            fOption_RELTOL = "";
            fOption_TNOM = "";
            fOption_VNTOL = "";
            fOption_WIDTH = "";
            fOption_SOLVER = "";
        }

        /// <summary>
        /// Parses the whole profile file. It logs and returns false if the file is missing, empty,
        /// has an unexpected first line, or any section fails to load; fields set by sections read
        /// before a failure keep their values. After the header, each line starting with '@' and
        /// containing ':' opens a section named by the text between '@' and the first ':'.
        /// </summary>
        public Boolean Load()
        {
            Boolean OK = false;
            String s;
            Int32 sectionStart, sectionEnd;

            if (!File.Exists(fFileName))
            {
                fLogSection?.AddLogText(TLogTextType.txt_Error, $"Simulation profile file not found - {fFileName}");
                return OK;
            }

            // Decoded as ASCII, so any byte above 127 is replaced rather than kept.
            String[] fileLines = File.ReadAllLines(fFileName, Encoding.ASCII);

            if (fileLines.Length < 1)
            {
                fLogSection?.AddLogText(TLogTextType.txt_Error, $"Simulation profile file is empty - {fFileName}");
                return OK;
            }

            String line = fileLines[0];

            // The first line must match a fixed version header through StringUtils.SameText; any
            // other header ends the load.
            if (!StringUtils.SameText(line, "@DrataTia Simulation Server Version: 1.0"))
            {
                fLogSection?.AddLogText(TLogTextType.txt_Error, $"Unrecognised simulation profile file version - {fFileName}");
                return OK;
            }

            // Starts at index 1 because index 0 is the header; f is also moved inside the loop so
            // that a multi-line section already handed to LoadSection is skipped.
            for (Int32 f = 1; f < fileLines.Length; f++)
            {
                line = fileLines[f];

                // Lines that do not start with '@', or start with '@' but contain no ':', are
                // passed over here; body lines are read only by the section loaders.
                if (line.Length > 0 && line[0] == '@')
                {
                    line = line.Remove(0, 1);
                    if (line.IndexOf(":") + 1 > 0)
                    {
                        // x is the index of the first ':', so s holds the section name without the
                        // '@'; for @Analysis: 0 1 it is Analysis.
                        Int32 x = line.IndexOf(":") + 1 - 1;
                        s = line.Substring(0, x);
                        // The end is found by scanning forward: if the very next line starts with
                        // '@' the section is just this line; otherwise it runs on until a
                        // following line starting with @End, and sectionEnd stops on the line
                        // before it. Lines starting with '@' but not End, met after at least one
                        // body line, do not end the section.
                        sectionStart = f;
                        sectionEnd = f;
                        // If no @End follows, sectionEnd reaches the last line and f is not moved,
                        // so scanning resumes on the next line.
                        for (; sectionEnd < fileLines.Length - 1; sectionEnd++)
                        {
                            line = fileLines[sectionEnd + 1];
                            if (line.Length > 0 && line[0] == '@')
                            {
                                if (sectionEnd == sectionStart)
                                    break;
                                line = line.Remove(0, 1);
                                if (line.IndexOf("End") + 1 == 1)
                                {
                                    // Moves f to the @End line so the outer loop's increment
                                    // resumes after it. Example: header, @Analysis: 0 1 at index
                                    // 2, one body line at 3 and @End at 4 give LoadSection(2, 3)
                                    // and continue at index 5.
                                    f = sectionEnd + 1;
                                    break;
                                }
                            }
                        }
                        // An unknown section name or a section loader returning false ends the
                        // whole load with false.
                        if (!LoadSection(fileLines, s, sectionStart, sectionEnd))
                        {
                            return OK;
                        }
                    }
                }
            }

            OK = true;
            return OK;
        }

        /// <summary>
        /// Dispatches one section to its loader by name; names other than Settings, General and
        /// Analysis leave OK false, which aborts Load.
        /// </summary>
        private Boolean LoadSection(String[] f, String sectionName, Int32 sectionStart, Int32 sectionEnd)
        {
            Boolean OK = false;

            switch (StringToProfileSection(sectionName))
            {
                case TProfileSection.eSection_Settings:
                    OK = LoadSettingsSection(f, sectionStart, sectionEnd);
                    break;
                case TProfileSection.eSection_General:
                    OK = LoadGeneralSection(f, sectionStart, sectionEnd);
                    break;
                case TProfileSection.eSection_Analysis:
                    OK = LoadAnalysisSection(f, sectionStart, sectionEnd);
                    break;
            }

            return OK;
        }

        private Boolean LoadSettingsSection(String[] f, Int32 sectionStart, Int32 sectionEnd)
        {
            //Settings parameters are in the format:
            //"a b"
            //NL

            Boolean OK = false;

            // The settings must sit on the section's header line itself, so a multi-line Settings
            // section is rejected and logged.
            if (sectionStart != sectionEnd)
            {
                if (fLogSection != null)
                    fLogSection.AddLogText(TLogTextType.txt_Error, $"Could not read settings from simulation profile - {fFileName}");
                return OK;
            }

            String s = f[sectionStart];
            // IndexOf returns -1 when there is no colon, so v is 0 and nothing is removed;
            // otherwise the colon and everything before it go. Example: @Settings: 3 0 leaves 3 0,
            // which sets fActiveAnalysisType to 3 and fUnknownSetting to 0.
            Int32 v = s.IndexOf(":") + 1;
            s = s.Remove(0, v);

            fActiveAnalysisType = GetInteger(ref s);
            fUnknownSetting = GetInteger(ref s);

            OK = true;
            return OK;
        }

        /// <summary>
        /// Reads key=value lines of a General section into the file-name fields and always returns
        /// true. Lines starting with '@' are skipped, and one whose text after '@' starts with
        /// #$BEGIN opens a block skipped until a line starting with @#$END or the section end.
        /// Other lines need an '='; lines without one are dropped.
        /// </summary>
        private Boolean LoadGeneralSection(String[] f, Int32 sectionStart, Int32 sectionEnd)
        {
            Boolean OK = true;

            // Skip the initial header line
            sectionStart++;

            for (Int32 i = sectionStart; i <= sectionEnd; i++)
            {
                String line = f[i];

                if (line.Length > 0 && line[0] == '@')
                {
                    // Skip comments
                    line = line.Remove(0, 1);
                    // IndexOf plus one equal to 1 means the text starts with #$BEGIN; a '@' line
                    // that does not is skipped as a single comment line.
                    if (line.IndexOf("#$BEGIN") + 1 == 1)
                    {
                        // Skip over block comment
                        do
                        {
                            // Each step moves to the next line before testing it, so the BEGIN
                            // line itself is never checked for END; the loop also stops at
                            // sectionEnd, and the for loop's increment then steps past the END
                            // line.
                            i++;
                            line = f[i];
                            if (i >= sectionEnd)
                                break;
                        }
                        while (line.IndexOf("@#$END") + 1 != 1);
                    }
                }
                else if (line.IndexOf("=") + 1 > 0)
                {
                    // The key is the untrimmed text before the first '=' and the value the trimmed
                    // rest, so a space before '=' stays in the key. Example: ProfileName=Bias Run
                    // sets FProfileName to Bias Run.
                    Int32 x = line.IndexOf("=") + 1 - 1;
                    String y = line.Substring(0, x);
                    Int32 v = line.IndexOf("=") + 1;
                    line = line.Remove(0, v);
                    String ss = line.Trim();

                    // Keys are matched through StringUtils.SameText; keys not listed are ignored,
                    // and a repeated key keeps its last value.
                    if (StringUtils.SameText(y, cProfileName))
                        FProfileName = ss;
                    else if (StringUtils.SameText(y, "ProfileFile"))
                        fProfileFile = ss;
                    else if (StringUtils.SameText(y, "DesignFile"))
                        fDesignFile = ss;
                    else if (StringUtils.SameText(y, "ProjectFile"))
                        fProjectFile = ss;
                    else if (StringUtils.SameText(y, "NetlistFile"))
                        fNetlistFile = ss;
                    else if (StringUtils.SameText(y, "RootSchematics"))
                        fRootSchematics = ss;
                    else if (StringUtils.SameText(y, "DataFile"))
                        fDataFile = ss;
                    else if (StringUtils.SameText(y, "OutFile"))
                        fOutFile = ss;
                }
            }

            return OK;
        }

        private Boolean LoadAnalysisSection(String[] f, Int32 sectionStart, Int32 sectionEnd)
        {
            Boolean OK = false;

            // The first part of the section has common format for all analysis types
            String s = f[sectionStart];
            Int32 v = s.IndexOf(":") + 1;
            s = s.Remove(0, v);

            // Moving past the header means every loader's sectionStart is its first body line, and
            // none of them reads the header again.
            sectionStart++;
            Int32 aType = GetInteger(ref s);
            Boolean enabled = GetBoolean(ref s);

            switch (aType)
            {
                case 0: // Transient
                        OK = LoadAnalysisSection0(f, sectionStart, sectionEnd, enabled);
                        break;
                case 1: // AC Sweep
                        OK = LoadAnalysisSection1(f, sectionStart, sectionEnd, enabled);
                        break;
                case 2: // Primary DC sweep
                        OK = LoadAnalysisSection2(f, sectionStart, sectionEnd, enabled);
                        break;
                case 3: // Bias transfer function line
                        OK = LoadAnalysisSection3(f, sectionStart, sectionEnd, enabled);
                        break;
                case 4: // Monte Carlo
                        OK = LoadAnalysisSection4(f, sectionStart, sectionEnd, enabled);
                        break;
                case 5: // Parametric Sweep
                        OK = LoadAnalysisSection5(f, sectionStart, sectionEnd, enabled);
                        break;
                case 6: // Temperature Sweep
                        OK = LoadAnalysisSection6(f, sectionStart, sectionEnd, enabled);
                        break;
                case 7: // Save Bias Point
                        OK = LoadAnalysisSection7(f, sectionStart, sectionEnd, enabled);
                        break;
                case 8: // Load Bias Point
                        OK = LoadAnalysisSection8(f, sectionStart, sectionEnd, enabled);
                        break;
                case 9: // Initialize Bias Point
                        OK = LoadAnalysisSection9(f, sectionStart, sectionEnd, enabled);
                        break;
                case 10: // Secondary DC Sweep
                        OK = LoadAnalysisSection10(f, sectionStart, sectionEnd, enabled);
                        break;
                case 11: // Simulation Options
                        OK = LoadAnalysisSection11(f, sectionStart, sectionEnd, enabled);
                        break;
                case 12: // Nominal (one) run
                        OK = LoadAnalysisSection12(f, sectionStart, sectionEnd, enabled);
                        break;
                case 13: // Output File
                        OK = LoadAnalysisSection13(f, sectionStart, sectionEnd, enabled);
                        break;
                case 14: // Nominal (first) step of parameter variations
                        OK = LoadAnalysisSection14(f, sectionStart, sectionEnd, enabled);
                        break;
                case 15: // Python Script settings
                        OK = LoadAnalysisSection15(f, sectionStart, sectionEnd, enabled);
                        break;
                case 16: // Allow Only Nominal (one) run
                        OK = LoadAnalysisSection16(f, sectionStart, sectionEnd, enabled);
                        break;
                case 17: // Matlab Switch
                        OK = LoadAnalysisSection17(f, sectionStart, sectionEnd, enabled);
                        break;
                case 18: // 64-bit simulation On/Off Switch
                        OK = LoadAnalysisSection18(f, sectionStart, sectionEnd, enabled);
                        break;
                case 19: // Type of Code Generated
                        OK = LoadAnalysisSection18(f, sectionStart, sectionEnd, enabled);
                        break;
            }

            // One message covers both an unknown type and a loader that ran out of lines, so the
            // log names the type but not the cause.
            if (!OK)
            {
                if (fLogSection != null)
                    fLogSection.AddLogText(TLogTextType.txt_Error, $"Could not read analysis {aType} section of profile file - {fFileName}");
            }

            return OK;
        }

        /// <summary>
        /// Fills the transient fields from the body lines in a fixed order. The first body line
        /// holds three flags; each later line holds an integer that is read and discarded, then a
        /// quoted value. Running out of lines before the last value returns false, so Load fails,
        /// while values already read stay set.
        /// </summary>
        private Boolean LoadAnalysisSection0(String[] f, Int32 sectionStart, Int32 sectionEnd, Boolean enabled)
        {
            Boolean OK = false;

            // The enabled flag from the header is stored first, so it is kept even if the body
            // turns out to be short.
            FTran_Enabled = enabled;

            Int32 sectionIndex = sectionStart;

            // Transient secion lines
            // PL    SKIPINITBIAS2PTPROMPT  DETAILEDBIASPTPROMPT  ENABLEFOURIER
            // C     transtoprintvalues
            // FCMD  STOPTIME  AUTOSTOP  DATASAMPSTARTAFTERFLAG  DATASAMPSTARTATVAL  DATASAMPENDATFLAG  DATASAMPENDATVAL
            // FCMD  PRINTEVERY  DATASAMPMAXSTEPSIZE  TIMEINTERVAL  RAWDATATRANSIENTVAL  MONTECARLORUN  NORUN  RAWDATAFREQRANGEVAL
            // FCMD  HYBRIDAUTOSEARCH  SAVEMPINRAWFILE  STARTSAVEAFTER  MAXSTEPSIZE  PREVALUE
            // PL    FOURIERCENTREFREQ  CENTRAL_FREQINMULTIPLE_HARMONICS  OUTPUTVAR  NUMHARMONICS

            String line = f[sectionIndex];
            // Every body line loses its first character before parsing; the values start after it.
            line = line.Remove(0, 1);

            // The three flags are read in file order, as in the layout comment above.
            fTran_SkipInititalBiasPt = GetBoolean(ref line);
            fTran_DetailedBiasPtInfo = GetBoolean(ref line);
            fTran_EnableFourier = GetBoolean(ref line);

            sectionIndex++;
            // A missing line ends the read with OK still false; LoadAnalysisSection then logs the
            // failure.
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping TRANSTOPRINTVALUES flag
            GetInteger(ref line);
            // Example: a body line whose text after the first character is 1 "10ms" stores 10ms;
            // GetInteger above consumed the 1.
            fTran_StopTime = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping DATASAMPENDATFLAG flag
            GetInteger(ref line);
            fTran_PrintValuesEvery = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping DATASAMPMAXSTEPSIZE flag
            GetInteger(ref line);
            fTran_StartSaveAfter = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping TIMEINTERVAL flag
            GetInteger(ref line);
            fTran_MaxStepSize = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping MONTECARLORUN flag
            GetInteger(ref line);
            fTran_FourierCentreFreq = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping RAWDATAFREQRANGEVAL flag
            GetInteger(ref line);
            fTran_FourierOutputVars = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping SAVEMPINRAWFILE flag
            GetInteger(ref line);
            fTran_FourierNumHarmonics = GetString(ref line);

            // Reached only when all eight body lines were present.
            OK = true;
            return OK;
        }

        /// <summary>
        /// Fills the AC sweep fields: the first body line holds the sweep type code and two flags,
        /// then six lines each give a discarded integer and a quoted value. Fewer lines than that
        /// return false, keeping what was read.
        /// </summary>
        private Boolean LoadAnalysisSection1(String[] f, Int32 sectionStart, Int32 sectionEnd, Boolean enabled)
        {
            Boolean OK = false;

            FAC_Enabled = enabled;

            Int32 sectionIndex = sectionStart;

            // AC sweep section lines
            // FCMD  SWEEPTYPE  NOISEENABLED  DETAILEDBIASPTPROMPT
            // FCMD  TESTPOINTS  STARTFREQ  ENDFREQ  NOISEOUTPUTNODE  NOISESRC  INTERVAL
            String line = f[sectionIndex];
            line = line.Remove(0, 1);

            // Sweep type code; the export maps 0, 1 and 2 to linear, octave and decade. The noise
            // flag read next decides whether a noise analysis is set up from the same sweep.
            fAC_SweepType = GetInteger(ref line);
            fAC_NoiseEnabled = GetBoolean(ref line);
            fAC_DetailedBiasPtInfo = GetBoolean(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping TESTPOINTS flag
            GetInteger(ref line);
            fAC_TestPoints = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping STARTFREQ flag
            GetInteger(ref line);
            fAC_StartFreq = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping ENDFREQ flag
            GetInteger(ref line);
            fAC_StopFreq = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping NOISEOUTPUTNODE flag
            GetInteger(ref line);
            fAC_NoiseOutputNode = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping NOISESRC flag
            GetInteger(ref line);
            fAC_NoiseSource = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping INTERVAL flag
            GetInteger(ref line);
            fAC_NoiseInterval = GetString(ref line);

            OK = true;
            return OK;
        }

        /// <summary>
        /// Fills the primary DC sweep: sweep type and variable type codes on the first body line,
        /// then eight lines of quoted values in the order source name, parameter, model name, model
        /// type, start, stop, step and value list. A short section returns false.
        /// </summary>
        private Boolean LoadAnalysisSection2(String[] f, Int32 sectionStart, Int32 sectionEnd, Boolean enabled)
        {
            Boolean OK = false;

            FDCPrimary_Enabled = enabled;

            Int32 sectionIndex = sectionStart;

            // Primary DC sweep section
            // PL    SWEEPTYPE   VARIABLETYPE
            // FCMD  NAME
            // FCMD  PARAM
            // FCMD  MODELNAME
            // FCMD  MODELTYPE
            // FCMD  STARTVALUE
            // FCMD  ENDVALUE
            // FCMD  INCREMENT
            // FCMD  VALUELIST

            String line = f[sectionIndex];
            line = line.Remove(0, 1);

            fDCPrimary_SweepType = GetInteger(ref line);
            // Variable type code; the export accepts 0 and 1 silently and only logs 2, 3 and 4.
            fDCPrimary_VarType = GetInteger(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping NAME flag
            GetInteger(ref line);
            fDCPrimary_SrcName = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping PARAM flag
            GetInteger(ref line);
            fDCPrimary_ParamName = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping MODELNAME flag
            GetInteger(ref line);
            fDCPrimary_ModelName = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping MODELTYPE flag
            GetInteger(ref line);
            fDCPrimary_ModelType = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping STARTVALUE flag
            GetInteger(ref line);
            fDCPrimary_Start = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping ENDVALUE flag
            GetInteger(ref line);
            fDCPrimary_Stop = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping INCREMENT flag
            GetInteger(ref line);
            fDCPrimary_Step = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping VALUELIST flag
            GetInteger(ref line);
            fDCPrimary_ValueList = GetString(ref line);

            OK = true;
            return OK;
        }

        /// <summary>
        /// Fills the bias point fields: three flags, then quoted values for the transfer function
        /// output variable and source. OK starts true here, so a section that ends after the flag
        /// line, or after one value, still counts as read.
        /// </summary>
        private Boolean LoadAnalysisSection3(String[] f, Int32 sectionStart, Int32 sectionEnd, Boolean enabled)
        {
            Boolean OK = true;

            FBias_Enabled = enabled;
 
            Int32 sectionIndex = sectionStart;

            // Bias line
            // PL    DETAILEDBIASPTPROMPT    SENSITIVITYANALYSISENABLED    TRANSFERFUNCENABLED
            // FCMD  OUTPUTVARIABLE_TF
            //  PL    SOURCENAME_TF

            String line = f[sectionIndex];
            line = line.Remove(0, 1);

            fBias_DetailedBiasPtInfo = GetBoolean(ref line);
            fBias_SensitivityEnabled = GetBoolean(ref line);
            fBias_TransferFuncEnabled = GetBoolean(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping OUTPUTVARIABLE_TF flag
            GetInteger(ref line);
            fBias_TransferFuncOutputVar = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping SOURCENAME_TF flag
            GetInteger(ref line);
            fBias_TransferFuncSource = GetString(ref line);

            return OK;
        }

        /// <summary>
        /// Fills the Monte Carlo fields: eight codes and flags on the first body line in the order
        /// of the layout comment, then eight lines of quoted values. Counts such as the number of
        /// runs and the seed stay as text; the export parses them only when non-empty.
        /// </summary>
        private Boolean LoadAnalysisSection4(String[] f, Int32 sectionStart, Int32 sectionEnd, Boolean enabled)
        {
            Boolean OK = false;

            FMonteCarlo_Enabled = enabled;

            Int32 sectionIndex = sectionStart;

            // Monte Carlo Section
            // PL    MC_RUN_TYPE   VARY_TOL_TYPE   SAVE_DATA_FROM   SAVE_SEN_DATA   LIST_MODELS_PARAMETERS   COLLATING_FUNCTION
            //          ACTIVE_ANALYSIS   WC_SENS_DIRECTION
            // FCMD  NO_RUNS
            // FCMD  MC_SAVE_ITH_RUN
            // FCMD  MC_RAND_SEED
            // FCMD  WC_SENS_LIMIT_TO_TYPES
            // FCMD  OUTPUTVARIABLE
            // FCMD  COLLATINGFUNC_MIN
            // FCMD  COLLATINGFUNC_MAX
            // FCMD  COLLATINGFUNC_THOLD

            String line = f[sectionIndex];
            line = line.Remove(0, 1);

            // Run type uses the MCTYPE_ codes, which the export turns into a distribution type.
            fMonteCarlo_RunType = GetInteger(ref line);
            fMonteCarlo_VaryTolType = GetInteger(ref line);
            fMonteCarlo_SaveDataFrom = GetInteger(ref line);
            fMonteCarlo_SaveSensData = GetBoolean(ref line);
            fMonteCarlo_ListModelParam = GetBoolean(ref line);
            fMonteCarlo_CollatingFunc = GetInteger(ref line);
            fMonteCarlo_ActiveAnalysis = GetInteger(ref line);
            fMonteCarlo_WorstCaseDir = GetInteger(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping NO_RUNS flag
            GetInteger(ref line);
            fMonteCarlo_MC_NumRuns = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping MC_SAVE_ITH_RUN  flag
            GetInteger(ref line);
            fMonteCarlo_MC_SaveData = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping MC_RAND_SEED flag
            GetInteger(ref line);
            fMonteCarlo_MC_RandSeed = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping WC_SENS_LIMIT_TO_TYPES  flag
            GetInteger(ref line);
            fMonteCarlo_WCSens_LimitToTypes = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping OUTPUTVARIABLE flag
            GetInteger(ref line);
            fMonteCarlo_OutputVariable = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping COLLATINGFUNC_MIN flag
            GetInteger(ref line);
            fMonteCarlo_CollFuncMin = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping COLLATINGFUNC_MAX flag
            GetInteger(ref line);
            fMonteCarlo_CollFuncMax = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping COLLATINGFUNC_THOLD flag
            GetInteger(ref line);
            fMonteCarlo_CollFuncTHold = GetString(ref line);

            OK = true;
            return OK;
        }

        /// <summary>
        /// Fills the parametric sweep with the same layout as the primary DC sweep.
        /// FParametric_VarType is public because MarkProfilesForImport reads it to tell temperature
        /// sweeps (4) from the others.
        /// </summary>
        private Boolean LoadAnalysisSection5(String[] f, Int32 sectionStart, Int32 sectionEnd, Boolean enabled)
        {
            Boolean OK = false;

            FParametric_Enabled = enabled;

            Int32 sectionIndex = sectionStart;

            // Parametric sweep section
            // PL    SWEEPTYPE_PARAM    VARIABLETYPE_PARAM
            // FCMD  NAME_PARAM
            // FCMD  PARAM_PARAM
            // FCMD  MODELNAME_PARAM
            // FCMD  MODELTYPE_PARAM
            // FCMD  STARTVALUE_PARAM
            // FCMD  ENDVALUE_PARAM
            // FCMD  INCREMENT_PARAM
            // FCMD  VALUELIST_PARAM

            String line = f[sectionIndex];
            line = line.Remove(0, 1);

            fParametric_SweepType = GetInteger(ref line);
            FParametric_VarType = GetInteger(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping NAME_PARAM flag
            GetInteger(ref line);
            fParametric_SrcName = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping PARAM_PARAM flag
            GetInteger(ref line);
            fParametric_ParamName = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping MODELNAME_PARAM flag
            GetInteger(ref line);
            fParametric_ModelName = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping MODELTYPE_PARAM flag
            GetInteger(ref line);
            fParametric_ModelType = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping STARTVALUE_PARAM flag
            GetInteger(ref line);
            fParametric_Start = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping ENDVALUE_PARAM flag
            GetInteger(ref line);
            fParametric_Stop = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping INCREMENT_PARAM flag
            GetInteger(ref line);
            fParametric_Step = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping VALUELIST_PARAM flag
            GetInteger(ref line);
            fParametric_ValueList = GetString(ref line);

            OK = true;
            return OK;
        }

        /// <summary>
        /// Fills the temperature sweep: the first body line holds the sweep type, the next a
        /// discarded integer and the quoted temperature list. Without the second line it returns
        /// false.
        /// </summary>
        private Boolean LoadAnalysisSection6(String[] f, Int32 sectionStart, Int32 sectionEnd, Boolean enabled)
        {
            Boolean OK = false;

            fTemperature_Enabled = enabled;

            Int32 sectionIndex = sectionStart;

            // Temp sweep section
            // PL    SWPTYPE_TEMP
            // FCMD  TLIST_TEMP

            String line = f[sectionIndex];
            line = line.Remove(0, 1);

            fTemperature_SweepType = GetInteger(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping TLIST_TEMP flag
            GetInteger(ref line);
            fTemperature_TList = GetString(ref line);

            OK = true;
            return OK;
        }

        /// <summary>
        /// Fills the save bias point fields: save type and subcircuit flag on the first body line,
        /// then five quoted values. A short section returns false.
        /// </summary>
        private Boolean LoadAnalysisSection7(String[] f, Int32 sectionStart, Int32 sectionEnd, Boolean enabled)
        {
            Boolean OK = false;

            fSaveBias_Enabled = enabled;

            Int32 sectionIndex = sectionStart;

            // Save Bias Point Section
            // PL    SAVE_TYPE    SavingSubcircuitIV
            // FCMD  SAVE_ONCE_AT
            // FCMD  SAVE_REPEATEDLY_EVERY
            // FCMD  SAVE_AT_MC_SWEEP_NUMBER
            // FCMD  SAVE_AT_P_SWEEP_VALUE
            // FCMD  SAVE_AT_SWEEP_TEMP

            String line = f[sectionIndex];
            line = line.Remove(0, 1);

            fSaveBias_Type = GetInteger(ref line);
            fSaveBias_SaveSubcktIV = GetBoolean(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping SAVE_ONCE_AT flag
            GetInteger(ref line);
            fSaveBias_SaveOnceAt = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping SAVE_REPEATEDLY_EVERY flag
            GetInteger(ref line);
            fSaveBias_SaveRepeatedlyEvery = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping SAVE_AT_MC_SWEEP_NUMBER flag
            GetInteger(ref line);
            fSaveBias_SaveAtMCSweepNumber = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping SAVE_AT_P_SWEEP_VALUE flag
            GetInteger(ref line);
            fSaveBias_SaveAtPSweepValue = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping SAVE_AT_SWEEP_TEMP flag
            GetInteger(ref line);
            fSaveBias_SaveAtSweepTemp = GetString(ref line);

            OK = true;
            return OK;
        }

        /// <summary>
        /// Accepts analysis type 8 without reading any line or keeping the enabled flag, so such a
        /// section never fails a load.
        /// </summary>
        private Boolean LoadAnalysisSection8(String[] f, Int32 sectionStart, Int32 sectionEnd, Boolean enabled)
        {
            Boolean OK = true;
            return OK;
        }

        /// <summary>
        /// Handles analysis type 9 by storing its flag in fLoadBias_Enabled and reading a file name
        /// from the first body line. It is the one loader that checks for a missing body line
        /// before reading, and returns false when the section has only its header.
        /// </summary>
        private Boolean LoadAnalysisSection9(String[] f, Int32 sectionStart, Int32 sectionEnd, Boolean enabled)
        {
            Boolean OK = false;

            fLoadBias_Enabled = enabled;

            Int32 sectionIndex = sectionStart;

            if (sectionIndex > sectionEnd)
                return OK;

            String line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping FILENAME flag
            GetInteger(ref line);
            fLoadBias_FileName = GetString(ref line);

            OK = true;
            return OK;
        }

        /// <summary>
        /// Fills the secondary DC sweep from the same layout as LoadAnalysisSection2, into the
        /// fDCSecondary fields.
        /// </summary>
        private Boolean LoadAnalysisSection10(String[] f, Int32 sectionStart, Int32 sectionEnd, Boolean enabled)
        {
            Boolean OK = false;

            fDCSecondary_Enabled = enabled;

            Int32 sectionIndex = sectionStart;

            // Secondary DC Sweep section
            // PL    SWEEPTYPE2   VARIABLETYPE_DC2
            // FCMD  NAME_DC2
            // FCMD  PARAM_DC2
            // FCMD  MODELNAME_DC2
            // FCMD  MODELTYPE_DC2
            // FCMD  STARTVALUE_DC2
            // FCMD  ENDVALUE_DC2
            // FCMD  INCREMENT_DC2
            // FCMD  VALUELIST_DC2

            String line = f[sectionIndex];
            line = line.Remove(0, 1);

            fDCSecondary_SweepType = GetInteger(ref line);
            fDCSecondary_VarType = GetInteger(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping NAME_DC2 flag
            GetInteger(ref line);
            fDCSecondary_SrcName = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping PARAM_DC2 flag
            GetInteger(ref line);
            fDCSecondary_ParamName = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping MODELNAME_DC2 flag
            GetInteger(ref line);
            fDCSecondary_ModelName = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping MODELTYPE_DC2 flag
            GetInteger(ref line);
            fDCSecondary_ModelType = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping STARTVALUE_DC2 flag
            GetInteger(ref line);
            fDCSecondary_Start = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping ENDVALUE_DC2 flag
            GetInteger(ref line);
            fDCSecondary_Stop = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping INCREMENT_DC2 flag
            GetInteger(ref line);
            fDCSecondary_Step = GetString(ref line);

            sectionIndex++;
            if (sectionIndex > sectionEnd)
                return OK;
            line = f[sectionIndex];
            line = line.Remove(0, 1);
            // Skipping VALUELIST_DC2 flag
            GetInteger(ref line);
            fDCSecondary_ValueList = GetString(ref line);

            OK = true;
            return OK;
        }

        /// <summary>
        /// Reads the Options section: sixteen flags from the first body line in the listed order,
        /// then one option per following line as a name and a quoted value. Names are matched
        /// through StringUtils.SameText; unknown names are skipped and a repeated name keeps its
        /// last value. It always returns true.
        /// </summary>
        private Boolean LoadAnalysisSection11(String[] f, Int32 sectionStart, Int32 sectionEnd, Boolean enabled)
        {
            // Options Section
            // CFCMD  ACCT  EXPAND  LIBRARY  LIST  NOBIAS  NODE  NOECHO  FLAG  NOMOD  NOOUTMSG
            //        NOPAGE  DIGSUPPRESSERRORS  FLAG  OPTS  STEPGMIN  PREORDER
            // FCMD  OPTION_KEY  OPTION_VALUE
            Int32 sectionIndex = sectionStart;

            String line = f[sectionIndex];
            line = line.Remove(0, 1);

            fOption_ACCT = GetBoolean(ref line);
            fOption_EXPAND = GetBoolean(ref line);
            fOption_LIBRARY = GetBoolean(ref line);
            fOption_LIST = GetBoolean(ref line);
            fOption_NOBIAS = GetBoolean(ref line);
            fOption_NODE = GetBoolean(ref line);
            fOption_NOECHO = GetBoolean(ref line);
            fOption_unknownflag8 = GetBoolean(ref line);
            fOption_NOMOD = GetBoolean(ref line);
            fOption_NOOUTMSG = GetBoolean(ref line);
            fOption_NOPAGE = GetBoolean(ref line);
            fOption_DIGSUPRESSERRORS = GetBoolean(ref line);
            fOption_unknownflag13 = GetBoolean(ref line);
            fOption_OPTS = GetBoolean(ref line);
            fOption_STEPGMIN = GetBoolean(ref line);
            fOption_PREORDER = GetBoolean(ref line);

            // Covers the lines after the flag line up to and including sectionEnd; a section with
            // just the flag line reads none.
            while (sectionIndex < sectionEnd)
            {
                sectionIndex++;
                line = f[sectionIndex];
                line = line.Remove(0, 1);

                // Two characters are dropped in front of the name: the line's first one above and
                // one more inside GetName. Example: if the text after the first character is
                // .RELTOL "0.001", GetName drops the dot and returns RELTOL, and GetString returns
                // 0.001.
                String name = GetName(ref line);
                String val = GetString(ref line);

                if (StringUtils.SameText(name, "ABSTOL"))
                    fOption_ABSTOL = val;
                else if (StringUtils.SameText(name, "CHGTOL"))
                    fOption_CHGTOL = val;
                else if (StringUtils.SameText(name, "DEFAD"))
                    fOption_DEFAD = val;
                else if (StringUtils.SameText(name, "DEFAS"))
                    fOption_DEFAS = val;
                else if (StringUtils.SameText(name, "DEFL"))
                    fOption_DEFL = val;
                else if (StringUtils.SameText(name, "DEFW"))
                    fOption_DEFW = val;
                else if (StringUtils.SameText(name, "DIGDRVF"))
                    fOption_DIGDRVF = val;
                else if (StringUtils.SameText(name, "DIGDRVZ"))
                    fOption_DIGDRVZ = val;
                else if (StringUtils.SameText(name, "DIGERRDEFAULT"))
                    fOption_DIGERRDEFAULT = val;
                else if (StringUtils.SameText(name, "DIGERRLIMIT"))
                    fOption_DIGERRLIMIT = val;
                else if (StringUtils.SameText(name, "DIGINITSTATE"))
                    fOption_DIGINITSTATE = val;
                else if (StringUtils.SameText(name, "DIGIOLVL"))
                    fOption_DIGIOLVL = val;
                else if (StringUtils.SameText(name, "DIGMNTYMX"))
                    fOption_DIGMNTYMX = val;
                else if (StringUtils.SameText(name, "DIGMNTYSCALE"))
                    fOption_DIGMNTYSCALE = val;
                else if (StringUtils.SameText(name, "DIGOVRDRV"))
                    fOption_DIGOVRDRV = val;
                else if (StringUtils.SameText(name, "DIGMXTYSCALE"))
                    fOption_DIGMXTYSCALE = val;
                else if (StringUtils.SameText(name, "GMIN"))
                    fOption_GMIN = val;
                else if (StringUtils.SameText(name, "ITL1"))
                    fOption_ITL1 = val;
                else if (StringUtils.SameText(name, "ITL2"))
                    fOption_ITL2 = val;
                else if (StringUtils.SameText(name, "ITL4"))
                    fOption_ITL4 = val;
                else if (StringUtils.SameText(name, "ITL5"))
                    fOption_ITL5 = val;
                else if (StringUtils.SameText(name, "NUMDGT"))
                    fOption_NUMDGT = val;
                else if (StringUtils.SameText(name, "PIVREL"))
                    fOption_PIVREL = val;
                else if (StringUtils.SameText(name, "PIVTOL"))
                    fOption_PIVTOL = val;
                else if (StringUtils.SameText(name, "RELTOL"))
                    fOption_RELTOL = val;
                else if (StringUtils.SameText(name, "TNOM"))
                    fOption_TNOM = val;
                else if (StringUtils.SameText(name, "VNTOL"))
                    fOption_VNTOL = val;
                else if (StringUtils.SameText(name, "WIDTH"))
                    fOption_WIDTH = val;
                else if (StringUtils.SameText(name, "SOLVER"))
                    fOption_SOLVER = val;
            }

            return true;
        }

        /// <summary>
        /// Analysis types 12 to 19 are accepted without reading their lines, so their presence
        /// never fails a load.
        /// </summary>
        private Boolean LoadAnalysisSection12(String[] f, Int32 sectionStart, Int32 sectionEnd, Boolean enabled)
        {
            return true;
        }

        private Boolean LoadAnalysisSection13(String[] f, Int32 sectionStart, Int32 sectionEnd, Boolean enabled)
        {
            return true;
        }

        private Boolean LoadAnalysisSection14(String[] f, Int32 sectionStart, Int32 sectionEnd, Boolean enabled)
        {
            return true;
        }

        private Boolean LoadAnalysisSection15(String[] f, Int32 sectionStart, Int32 sectionEnd, Boolean enabled)
        {
            return true;
        }

        private Boolean LoadAnalysisSection16(String[] f, Int32 sectionStart, Int32 sectionEnd, Boolean enabled)
        {
            return true;
        }

        private Boolean LoadAnalysisSection17(String[] f, Int32 sectionStart, Int32 sectionEnd, Boolean enabled)
        {
            return true;
        }

        private Boolean LoadAnalysisSection18(String[] f, Int32 sectionStart, Int32 sectionEnd, Boolean enabled)
        {
            return true;  //No known real purpose
        }

        private Boolean LoadAnalysisSection19(String[] f, Int32 sectionStart, Int32 sectionEnd, Boolean enabled)
        {
            return true;//No known real purpose
        }

        //Export
        public void Export_ToAdvSimSettings(TBaseAdvSimNetlistSettingsWrapper aSettings)
        {
            // Set up analysis types first because in standard PSpice Recursive subcircuits require 
            // the transient & OP point analysis to be active as well (although it is probably a bug in PSpice
            // for this restriction to be applied in this situation it won't do any harm to have these active as well)

            //1. Transient
            //2. AC Sweep
            //3. Primary DC Sweep
            //4. Bias Point
            //5. Monte Carlo
            //6. Parametric Sweep
            //7. Temperature Sweep
            //8. Save Bias Point
            //9. Initialise to Bias Point

            //10. DC Sweep (Secondary)
            //11. Simulation Settings

            //Transient
            if (FTran_Enabled)
            {
                // Times come from the stored text through DratatiaUtils.EngToExtended; the start
                // time is taken from the start-save-after value, and initial conditions follow the
                // skip-initial-bias flag.
                aSettings.Transient.Enabled = true;
                aSettings.Transient.AlwaysSetDefaults = false;
                aSettings.Transient.UseInitialConditions = this.fTran_SkipInititalBiasPt;
                aSettings.Transient.StartTime = DratatiaUtils.EngToExtended(fTran_StartSaveAfter);
                aSettings.Transient.StopTime = DratatiaUtils.EngToExtended(fTran_StopTime);
                // With no maximum step in the profile, the step is a fiftieth of the stop time; a
                // stop time of 0.001 gives 0.00002. StepTime then takes the maximum step in both
                // cases.
                if (fTran_MaxStepSize.Length > 0)
                {
                    aSettings.Transient.MaxStepTime = DratatiaUtils.EngToExtended(fTran_MaxStepSize);
                }
                else
                {
                    aSettings.Transient.MaxStepTime = (Double)aSettings.Transient.StopTime / 50.0;
                }
                aSettings.Transient.StepTime = aSettings.Transient.MaxStepTime;
                aSettings.Transient.FourierEnabled = fTran_EnableFourier;
                aSettings.Transient.FourierFundFreq = DratatiaUtils.EngToExtended(fTran_FourierCentreFreq);
                // Int32.Parse needs an integer string here; an empty or non-numeric harmonic count
                // throws FormatException and ends the export for this profile.
                aSettings.Transient.FourierNumHarmonics = Int32.Parse(fTran_FourierNumHarmonics);
            }

            //AC Sweep
            if (FAC_Enabled)
            {
                aSettings.ACAnalysis.Enabled = true;
                // Codes 0, 1 and 2 map to linear, octave and decade; code 3 matches no case and
                // leaves SweepType as the wrapper already had it.
                switch (fAC_SweepType)
                {
                    case 0:
                        aSettings.ACAnalysis.SweepType = TSweepType.eLinearSweep;
                        break;
                    case 1:
                        aSettings.ACAnalysis.SweepType = TSweepType.eOctaveSweep;
                        break;
                    case 2:
                        aSettings.ACAnalysis.SweepType = TSweepType.eDecadeSweep;
                        break;
                }
                // The point count must parse as an integer; start and stop frequencies go through
                // EngToExtended.
                aSettings.ACAnalysis.TestPoints = Int32.Parse(fAC_TestPoints);
                aSettings.ACAnalysis.StartFreq = DratatiaUtils.EngToExtended(fAC_StartFreq);
                aSettings.ACAnalysis.StopFreq = DratatiaUtils.EngToExtended(fAC_StopFreq);
                // Noise analysis reuses the AC sweep type, point count and frequency range, and
                // adds the output node and the noise source.
                if (fAC_NoiseEnabled)
                {
                    aSettings.NoiseAnalysis.Enabled = true;
                    switch (fAC_SweepType)
                    {
                        case 0:
                            aSettings.NoiseAnalysis.SweepType = TSweepType.eLinearSweep;
                            break;
                        case 1:
                            aSettings.NoiseAnalysis.SweepType = TSweepType.eOctaveSweep;
                            break;
                        case 2:
                            aSettings.NoiseAnalysis.SweepType = TSweepType.eDecadeSweep;
                            break;
                    }
                    aSettings.NoiseAnalysis.TestPoints = Int32.Parse(fAC_TestPoints);
                    aSettings.NoiseAnalysis.StartFreq = DratatiaUtils.EngToExtended(fAC_StartFreq);
                    aSettings.NoiseAnalysis.StopFreq = DratatiaUtils.EngToExtended(fAC_StopFreq);
                    aSettings.NoiseAnalysis.OutputNode = fAC_NoiseOutputNode;
                    aSettings.NoiseAnalysis.SourceName = fAC_NoiseSource;
                }
            }

            //Primary DC Sweep
            if (FDCPrimary_Enabled)
            {
                // The DC sweep is enabled whatever the codes say: sweep types other than linear
                // and variable types other than a voltage or current source are only logged, and
                // the name and range are still copied.
                aSettings.DCSweep.Enabled = true;
                switch (fDCPrimary_SweepType)
                {
                    case 0:
                        break; //Linear
                    case 1:
                        fLogSection?.AddLogText(TLogTextType.txt_Error, $"Primary DC sweep type of \"octave\" not possible in Melnotro Designer - {FProfileName}");
                        break;
                    case 2:
                        fLogSection?.AddLogText(TLogTextType.txt_Error, $"Primary DC sweep type of \"decade\" not possible in Melnotro Designer - {FProfileName}");
                        break;
                    case 3:
                        fLogSection?.AddLogText(TLogTextType.txt_Error, $"Primary DC sweep type of \"list\" not possible in Melnotro Designer - {FProfileName}");
                        break;
                }
                switch (fDCPrimary_VarType)
                {
                    case 0:
                        break; //Voltage source
                    case 1:
                        break; //Current source
                    case 2:
                            fLogSection?.AddLogText(TLogTextType.txt_Error, $"Primary DC sweep variable type \"Global Parameter\" not possible in Melnotro Designer - {FProfileName}");
                        break;
                    case 3:
                            fLogSection?.AddLogText(TLogTextType.txt_Error, $"Primary DC sweep variable type \"Model Parameter\" not possible in Melnotro Designer - {FProfileName}");
                        break;
                    case 4:
                            fLogSection?.AddLogText(TLogTextType.txt_Error, $"Primary DC sweep variable type \"Temperature\" not possible in Melnotro Designer - {FProfileName}");
                        break;
                }
                // Only the source name field is used as the swept name, whichever variable type
                // was read.
                aSettings.DCSweep.PrimaryName = fDCPrimary_SrcName;
                aSettings.DCSweep.PrimaryStart = DratatiaUtils.EngToExtended(fDCPrimary_Start);
                aSettings.DCSweep.PrimaryStop = DratatiaUtils.EngToExtended(fDCPrimary_Stop);
                aSettings.DCSweep.PrimaryStep = DratatiaUtils.EngToExtended(fDCPrimary_Step);
            }

            //Secondary DC Sweep
            if (fDCSecondary_Enabled)
            {
                // Same handling as the primary sweep, written to the secondary fields of the same
                // DCSweep settings.
                aSettings.DCSweep.SecondaryEnabled = true;
                switch (fDCSecondary_SweepType)
                {
                    case 0:
                        break; //Linear
                    case 1:
                            fLogSection?.AddLogText(TLogTextType.txt_Error, $"Secondary DC sweep type of \"octave\" not possible in Melnotro Designer - {FProfileName}");
                        break;
                    case 2:
                            fLogSection?.AddLogText(TLogTextType.txt_Error, $"Secondary DC sweep type of \"decade\" not possible in Melnotro Designer - {FProfileName}");
                        break;
                    case 3:
                            fLogSection?.AddLogText(TLogTextType.txt_Error, $"Secondary DC sweep type of \"list\" not possible in Melnotro Designer - {FProfileName}");
                        break;
                }
                switch (fDCSecondary_VarType)
                {
                    case 0:
                        break; //Voltage source
                    case 1:
                        break; //Current source
                    case 2:
                            fLogSection?.AddLogText(TLogTextType.txt_Error, $"Secondary DC sweep variable type \"Global Parameter\" not possible in Melnotro Designer - {FProfileName}");
                        break;
                    case 3:
                            fLogSection?.AddLogText(TLogTextType.txt_Error, $"Secondary DC sweep variable type \"Model Parameter\" not possible in Melnotro Designer - {FProfileName}");
                        break;
                    case 4:
                            fLogSection?.AddLogText(TLogTextType.txt_Error, $"Secondary DC sweep variable type \"Temperature\" not possible in Melnotro Designer - {FProfileName}");
                        break;
                }
                aSettings.DCSweep.SecondaryName = fDCSecondary_SrcName;
                aSettings.DCSweep.SecondaryStart = DratatiaUtils.EngToExtended(fDCSecondary_Start);
                aSettings.DCSweep.SecondaryStop = DratatiaUtils.EngToExtended(fDCSecondary_Stop);
                aSettings.DCSweep.SecondaryStep = DratatiaUtils.EngToExtended(fDCSecondary_Step);
            }

            //Operating Point
            if (FBias_Enabled)
            {
                // A bias point analysis turns on the operating point; the transfer function is
                // added only when its own flag is set, using the stored source and the character
                // '0' as reference node.
                aSettings.OpPoint.Enabled = true;
                if (fBias_TransferFuncEnabled)
                {
                    aSettings.TransFunc.Enabled = true;
                    aSettings.TransFunc.SourceName = fBias_TransferFuncSource;
                    aSettings.TransFunc.ReferenceNode = '0';
                }
            }

            //Parametric Sweep
            if ((FParametric_Enabled) &&(FParametric_VarType != 4))//Not Temp sweep
            {
                // Non-temperature parametric sweeps go to ParamSweep. Types 0 and 1 sweep the
                // source name and 2 the parameter name; type 3 is logged and leaves
                // PrimarySweepVar unset. Non-linear sweep types are logged, but start, stop and
                // step are still written.
                aSettings.ParamSweep.Enabled = true;
                switch (fParametric_SweepType)
                {
                    case 0:
                        break; //Linear
                    case 1:
                            fLogSection?.AddLogText(TLogTextType.txt_Error, $"Parametric sweep type of \"octave\" not possible in Melnotro Designer - {FProfileName}");
                        break;
                    case 2:
                            fLogSection?.AddLogText(TLogTextType.txt_Error, $"Parametric sweep type of \"decade\" not possible in Melnotro Designer - {FProfileName}");
                        break;
                    case 3:
                            fLogSection?.AddLogText(TLogTextType.txt_Error, $"Parametric sweep type of \"list\" not possible in Melnotro Designer - {FProfileName}");
                        break;
                }

                switch (FParametric_VarType)
                {
                    case 0:  //Voltage Source
                    case 1:  //Current Source
                             aSettings.ParamSweep.PrimarySweepVar = fParametric_SrcName;
                        break;
                    case 2: //Global param
                        aSettings.ParamSweep.PrimarySweepVar = fParametric_ParamName;
                        break;
                    case 3:
                            fLogSection?.AddLogText(TLogTextType.txt_Error, $"Parametric sweep variable type \"Model Parameter\" not possible in Melnotro Designer - {FProfileName}");
                        break;
                    case 4:
                            fLogSection?.AddLogText(TLogTextType.txt_Error, $"Parametric sweep variable type \"Temperature\" not possible in Melnotro Designer - {FProfileName}");
                        break;
                }

                aSettings.ParamSweep.PrimaryStart = DratatiaUtils.EngToExtended(fParametric_Start);
                aSettings.ParamSweep.PrimaryStop = DratatiaUtils.EngToExtended(fParametric_Stop);
                aSettings.ParamSweep.PrimaryStep = DratatiaUtils.EngToExtended(fParametric_Step);
            }

            //Parametric Sweep - Temp Sweep
            if ((FParametric_Enabled) && (FParametric_VarType == 4))//Temp sweep
            {
                // A parametric sweep on temperature, variable type 4, becomes a TempSweep using
                // the parametric start, stop and step; non-linear sweep types are logged the same
                // way.
                aSettings.TempSweep.Enabled = true;
                switch (fParametric_SweepType)
                {
                    case 0:
                        break; //Linear
                    case 1:
                            fLogSection?.AddLogText(TLogTextType.txt_Error, $"Parametric sweep type of \"octave\" not possible in Melnotro Designer - {FProfileName}");
                        break;
                    case 2:
                            fLogSection?.AddLogText(TLogTextType.txt_Error, $"Parametric sweep type of \"decade\" not possible in Melnotro Designer - {FProfileName}");
                        break;
                    case 3:
                            fLogSection?.AddLogText(TLogTextType.txt_Error, $"Parametric sweep type of \"list\" not possible in Melnotro Designer - {FProfileName}");
                        break;
                }
                aSettings.TempSweep.StartTemp = DratatiaUtils.EngToExtended(fParametric_Start);
                aSettings.TempSweep.StopTemp = DratatiaUtils.EngToExtended(fParametric_Stop);
                aSettings.TempSweep.StepTemp = DratatiaUtils.EngToExtended(fParametric_Step);
            }

            //Temperature Sweep
            if (fTemperature_Enabled)
            {
                // When TempSweep is already enabled on aSettings, for example by the branch just
                // above, the temperature sweep section is reported and ignored; otherwise it only
                // enables TempSweep, without writing any temperatures.
                if (aSettings.TempSweep.Enabled)
                {
                    fLogSection?.AddLogText(TLogTextType.txt_Error, $"Temperature sweep options already specified in Parametric sweep setup, settings ignored - {FProfileName}");
                }
                else
                {
                    aSettings.TempSweep.Enabled = true;
                }
            }
            //Monte Carlo
            if (FMonteCarlo_Enabled)
            {
                // Run type 0 gives a Gaussian distribution and 1 worst case; other codes leave
                // DistType unchanged. The run count and seed are parsed only when present, so
                // empty fields keep the wrapper's values.
                aSettings.MonteCarlo.Enabled = true;
                switch (fMonteCarlo_RunType)
                {
                    case 0:
                        aSettings.MonteCarlo.DistType = TDistributionType.eGaussian;
                        break;
                    case 1:
                        aSettings.MonteCarlo.DistType = TDistributionType.eWorstCase;
                        break;
                }
                if (fMonteCarlo_MC_NumRuns.Length > 0)
                {
                    aSettings.MonteCarlo.NoRuns = Int32.Parse(fMonteCarlo_MC_NumRuns);
                }
                if (fMonteCarlo_MC_RandSeed.Length > 0)
                {
                    aSettings.MonteCarlo.Seed = Int32.Parse(fMonteCarlo_MC_RandSeed);
                }
            }

            //Options
            if (fOption_ACCT)
            {
                // Boolean options are written as the text YES, and only when set; a cleared flag
                // writes nothing.
                aSettings.SpiceOptions.SetOptionValueByName("ACCT", "YES");
            }
            if (fOption_LIST)
            {
                aSettings.SpiceOptions.SetOptionValueByName("LIST", "YES");
            }
            if (fOption_OPTS) //No idea.  Just set it as a general option - not one of those above
            {
                aSettings.SpiceOptions.SetOptionValueByName("OPTS", "YES");
            }
            // Each string option is written only when non-empty, so options absent from the
            // profile keep whatever value SpiceOptions already has; the stored text is passed on
            // without conversion.
            if (fOption_ABSTOL.Length > 0)
            {
                aSettings.SpiceOptions.SetOptionValueByName("ABSTOL", fOption_ABSTOL);
            }
            if (fOption_CHGTOL.Length > 0)
            {
                aSettings.SpiceOptions.SetOptionValueByName("CHGTOL", fOption_CHGTOL);
            }
            if (fOption_DEFAD.Length > 0)
            {
                aSettings.SpiceOptions.SetOptionValueByName("DEFAD", fOption_DEFAD);
            }
            if (fOption_DEFAS.Length > 0)
            {
                aSettings.SpiceOptions.SetOptionValueByName("DEFAS", fOption_DEFAS);
            }
            if (fOption_DEFL.Length > 0)
            {
                aSettings.SpiceOptions.SetOptionValueByName("DEFL", fOption_DEFL);
            }
            if (fOption_DEFW.Length > 0)
            {
                aSettings.SpiceOptions.SetOptionValueByName("DEFW", fOption_DEFW);
            }
            if (fOption_GMIN.Length > 0)
            {
                aSettings.SpiceOptions.SetOptionValueByName("GMIN", fOption_GMIN);
            }
            if (fOption_ITL1.Length > 0)
            {
                aSettings.SpiceOptions.SetOptionValueByName("ITL1", fOption_ITL1);
            }
            if (fOption_ITL2.Length > 0)
            {
                aSettings.SpiceOptions.SetOptionValueByName("ITL2", fOption_ITL2);
            }
            if (fOption_ITL4.Length > 0)
            {
                aSettings.SpiceOptions.SetOptionValueByName("ITL4", fOption_ITL4);
            }
            if (fOption_ITL5.Length > 0)
            {
                aSettings.SpiceOptions.SetOptionValueByName("ITL5", fOption_ITL5);
            }
            if (fOption_PIVREL.Length > 0)
            {
                aSettings.SpiceOptions.SetOptionValueByName("PIVREL", fOption_PIVREL);
            }
            if (fOption_PIVTOL.Length > 0)
            {
                aSettings.SpiceOptions.SetOptionValueByName("PIVTOL", fOption_PIVTOL);
            }
            if (fOption_RELTOL.Length > 0)
            {
                aSettings.SpiceOptions.SetOptionValueByName("RELTOL", fOption_RELTOL);
            }
            if (fOption_TNOM.Length > 0)
            {
                aSettings.SpiceOptions.SetOptionValueByName("TNOM", fOption_TNOM);
            }
            if (fOption_VNTOL.Length > 0)
            {
                aSettings.SpiceOptions.SetOptionValueByName("VNTOL", fOption_VNTOL);
            }

            // Pole-zero analysis is switched off for every exported profile, whatever aSettings
            // held before.
            aSettings.PoleZero.Enabled = false;
        }

        /// <summary>
        /// Path given to the constructor; the import manager compares it with the active profile
        /// path.
        /// </summary>
        public String FileName
        {
            get { return fFileName; }
        }

        /// <summary>
        /// Set by MarkProfilesForImport on the profile it keeps for each analysis category.
        /// </summary>
        public Boolean MarkedForImport
        {
            get { return fMarkedForImport; }
            set { fMarkedForImport = value; }
        }

        /// <summary>
        /// Set by ImportProfilesAsSeparate when the profile's path matches the project's active
        /// profile; MarkProfilesForImport lets an active profile win a clash.
        /// </summary>
        public Boolean IsActiveProfile
        {
            get { return fIsActiveProfile; }
            set { fIsActiveProfile = value; }
        }
    }

    /// <summary>
    /// One node of the parenthesised project file: a name, the plain values after it, and nested
    /// subfields in file order. Values keep any surrounding double quotes exactly as read, so
    /// callers compare against quoted text or strip the quotes themselves.
    /// </summary>
    public class TDratatiaFileField
    {

        private String fName = "";
        private List<String> fValueList;
        public List<TDratatiaFileField> FSubFields;

        /// <summary>
        /// The wrapper only keeps a reference to this instance and reads FSubFields on each access,
        /// so it sees subfields added after construction.
        /// </summary>
        public TDratatiaFileField(String aName)
        {
            subFields = new _SubFields(this);
            fName = aName;
            fValueList = new List<string>();
            FSubFields = new List<TDratatiaFileField>();
        }

        /// <summary>
        /// Returns the first value, or an empty string when the node has none.
        /// </summary>
        private String GetFirstValue()
        {
            String s = "";
            if (fValueList.Count > 0)
                s = fValueList[0];
            return s;
        }

        private Int32 GetSubFieldCount()
        {
            return FSubFields.Count;
        }

        private TDratatiaFileField GetSubField(Int32 index)
        {
            return FSubFields[index];
        }

        /// <summary>
        /// Builds a nested text dump: '(' and the name, the values separated by CR, each subfield's
        /// own dump on a new line, then ')'. Every CR is then followed by four more spaces, and a
        /// child's text is indented again by each ancestor, so deeper nodes sit further right.
        /// Example: name A with values x and y gives (A x, a CR, five spaces, then y).
        /// </summary>
        public String DumpToDebug()
        {
            String s = "(" + Name;

            Int32 I = Values.Count;

            for (Int32 i = 0; i < I; i++)
            {
                if (i == 0)
                    s = s + " " + Values[i];
                else
                    s = s + "\r " + Values[i];
            }

            Int32 II = SubFieldCount;

            for (Int32 i = 0; i < II; i++)
            {
                s = s + "\r" + SubFields[i].DumpToDebug();
            }
            s += ")";

            s = s.Replace("\r", "\r    ");

            return s;
        }

        /// <summary>
        /// Indexer-only view over a field's subfields, so callers can write SubFields[i]; each
        /// index is forwarded to GetSubField, and an index outside FSubFields throws
        /// ArgumentOutOfRangeException from the list.
        /// </summary>
        public struct _SubFields
        {
            private readonly PSpiceProfileImport.TDratatiaFileField _outer;

            public _SubFields(TDratatiaFileField outer)
            {
                _outer = outer;
            }

            public TDratatiaFileField this[Int32 index] => _outer.GetSubField(index);
        }

        public String Name
        {
            get { return fName; }
            set { fName = value; }
        }

        /// <summary>
        /// First value of the field, or empty; ProcessField and ProcessPSpiceResources use it to
        /// read a folder's quoted label.
        /// </summary>
        public String PrimaryValue
        {
            get { return GetFirstValue(); }
        }

        public List<String> Values
        {
            get { return fValueList; }
        }

        public Int32 SubFieldCount
        {
            get { return GetSubFieldCount(); }
        }

        private _SubFields subFields;
        /// <summary>
        /// Returns a reference to the stored wrapper field rather than a copy of the struct.
        /// </summary>
        public ref _SubFields SubFields
        {
            get
            {
                return ref subFields;
            }
        }
    }

    /// <summary>
    /// Loads a project file as a TDratatiaFileField tree and extracts the listed profile file paths
    /// and the active profile path. Load must succeed first; until then GetProfileFileNames returns
    /// false and DumpToDebug shows an error.
    /// </summary>
    public class TDratatiaProject
    {

        private String fFileName = "";
        /// <summary>
        /// Root of the parsed tree; stays null unless Load reads a file whose first character is
        /// '('.
        /// </summary>
        private TDratatiaFileField fExpressProject;

        public TDratatiaProject(String aFileName)
        {
            fFileName = aFileName;
            fExpressProject = null;
        }

        /// <summary>
        /// Recursive reader for one parenthesised field. On entry c holds the current unread
        /// character, which must be '(' for a field to be built; on exit c holds the first
        /// non-blank character after the field's closing ')', so the caller can test it straight
        /// away. It returns null when c is not '(' or no name token can be read.
        /// </summary>
        private TDratatiaFileField ReadField(StreamReader sr, ref Char c)
        {
            CharSet whiteSpacesCharSet = CharSet.CreateInstance(' ', '\t', '\r', '\n');

            // Reads one token starting at c1: characters up to a blank or parenthesis, or a whole
            // double-quoted string with both quotes kept, whose contents may hold blanks and
            // parentheses. A stopping parenthesis stays in c1 for the caller, and blanks after the
            // token are skipped. It returns true only when a delimiter or closing quote was met;
            // reaching end of stream first gives false.
            Boolean GetNextString(StreamReader f1, ref Char c1, out String text)
            {
                Boolean found = false;
                StringBuilder sb = new StringBuilder();

                while (!f1.EndOfStream)
                {
                    switch (c1)
                    {
                        case '\t':
                        case '\n':
                        case '\r':
                        case ' ':
                        case '(':
                        case ')':
                            found = true;
                            break;
                        // Inside quotes only the next quote ends the token; the character after
                        // the closing quote is read so c1 is already past it.
                        case '\"':
                            sb.Append(c1);
                            while (!f1.EndOfStream)
                            {
                                c1 = (Char)f1.Read();
                                if (c1 == '\"')
                                {
                                    sb.Append(c1);
                                    c1 = (Char)f1.Read();
                                    found = true;
                                    break;
                                }
                                sb.Append(c1);
                            }
                            break;
                        default:
                            sb.Append(c1);
                            break;
                    }

                    if (found)
                        break;

                    // Advances only after the current character has been used, so a stop leaves c1
                    // on the delimiter.
                    c1 = (Char)f1.Read();
                }

                // Skipping blanks lets the caller's next test of c1 see a parenthesis or the start
                // of the next token.
                while (!f1.EndOfStream && whiteSpacesCharSet.Contains(c1))
                {
                    c1 = (Char)f1.Read();
                }

                text = sb.ToString();
                return found;
            }

            // Example: for (Sub 1) with c on '(', the name is Sub, the value 1 is added and c
            // lands on ')', which is consumed below before trailing blanks are skipped.
            TDratatiaFileField f = null;
            if (c == '(')
            {
                c = (Char)sr.Read();
                if (GetNextString(sr, ref c, out String str))
                {
                    f = new TDratatiaFileField(str);
                    // Values and nested fields can appear in any order; the loop ends at the
                    // matching ')' or at end of stream.
                    while (!sr.EndOfStream && c != ')')
                    {
                        if (c == '(')
                        {
                            TDratatiaFileField f2 = ReadField(sr, ref c);
                            // A nested field that could not be read is dropped rather than stored
                            // as null.
                            if (f2 != null)
                                f.FSubFields.Add(f2);
                        }
                        else
                        {
                            GetNextString(sr, ref c, out str);
                            // An empty token is not stored as a value.
                            if (str.Length > 0)
                                f.Values.Add(str);
                        }
                    }
                }
            }

            // Consumes the field's closing parenthesis so the caller continues after it.
            if (c == ')' && !sr.EndOfStream)
                c = (Char)sr.Read();

            while (!sr.EndOfStream && whiteSpacesCharSet.Contains(c))
            {
                c = (Char)sr.Read();
            }

            return f;
        }

        /// <summary>
        /// Opens the file as ASCII and parses it only if its very first character is '('; success
        /// also needs the root field to be named ExpressProject. An IOException, which includes a
        /// missing file, returns false; other exceptions propagate.
        /// </summary>
        public Boolean Load()
        {
            Boolean OK = false;

            try
            {
                using (StreamReader sr = new StreamReader(fFileName, Encoding.ASCII))
                {
                    // Read gives -1 at end of stream, which casts to a character other than '(',
                    // so an empty file fails here.
                    Char c = (Char)sr.Read();

                    if (c == '(')
                    {
                        fExpressProject = ReadField(sr, ref c);
                        // The == comparison is ordinal and case-sensitive, unlike the SameText
                        // checks used elsewhere.
                        OK = StringUtils.Unnull(fExpressProject?.Name) == "ExpressProject";
                    }
                }
            }
            catch (IOException)
            {
                return false;
            }

            return OK;
        }

        /// <summary>
        /// Removes one pair of surrounding double quotes when the string is longer than two
        /// characters and both ends are quotes; shorter strings, a bare pair of quotes included,
        /// come back unchanged. Example: "a.sim" becomes a.sim.
        /// </summary>
        private String StripDelimiters(String s)
        {
            if (s.Length > 2)
            {
                if (s[0] == '\"' && s[s.Length - 1] == s[0])
                {
                    s = s.Remove(0, 1);
                    s = s.Remove(s.Length - 1, 1);
                }
            }
            return s;
        }

        /// <summary>
        /// Collects profile entries from the profiles folder's direct subfields. Entries under the
        /// fixed profile key are unquoted, made absolute against the project file's folder when
        /// relative, and added with a null object for later loading; empty entries are skipped. An
        /// ActiveProfile subfield sets aActiveProfile the same way, and a later one overwrites an
        /// earlier one.
        /// </summary>
        private void ProcessSimulationProfiles(TDratatiaFileField field, List<KeyValuePair<String, Object?>> aProfiles, ref String aActiveProfile)
        {
            for (Int32 i = 0, I = field.SubFieldCount; i < I; i++)
            {
                if (StringUtils.SameText(field.SubFields[i].Name, "File.PSpice.{09528990-3187-11D2-BC7B-00A0C90CBF91}"))
                {
                    String str = StripDelimiters(field.SubFields[i].PrimaryValue);
                    

                    if (str.Length > 0)
                    {
                        // Example: a relative prof/a.sim in a project at dir/x.opj resolves to
                        // dir/prof/a.sim in full; GetDirectoryName gives null for a root path, and
                        // then the file name itself is the base.
                        if (!Path.IsPathRooted(str))
                            str = Path.GetFullPath(str, Path.GetDirectoryName(fFileName) ?? fFileName);

                        // The null object slot is filled with the loaded profile by
                        // ImportProfilesAsSeparate through SetObject.
                        aProfiles.Add(str, null);
                    }
                }
                else if (StringUtils.SameText(field.SubFields[i].Name, cActiveProfileID))
                {
                    String str = StripDelimiters(field.SubFields[i].PrimaryValue);
                    if (!Path.IsPathRooted(str))
                        str = Path.GetFullPath(str, Path.GetDirectoryName(fFileName) ?? fFileName);

                    aActiveProfile = str;
                }
            }
        }

        /// <summary>
        /// Looks only at direct Folder subfields of the resources folder and hands each one
        /// labelled with the quoted text Simulation Profiles to ProcessSimulationProfiles.
        /// </summary>
        private void ProcessPSpiceResources(TDratatiaFileField field, List<KeyValuePair<String, Object?>> aProfiles, ref String aActiveProfile)
        {
            for (Int32 i = 0, I = field.SubFieldCount; i < I; i++)
            {
                if (StringUtils.SameText(field.SubFields[i].Name, "Folder"))
                {
                    // The label is compared with its quotes because field values keep them as
                    // read.
                    if (StringUtils.SameText(field.SubFields[i].PrimaryValue, "\"Simulation Profiles\""))
                    {
                        ProcessSimulationProfiles(field.SubFields[i], aProfiles, ref aActiveProfile);
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first search of the tree for the resources folder, matched by its quoted label.
        /// That folder is processed and its subtree is not searched further; every other field has
        /// all its subfields searched, so several resources folders anywhere in the tree all add to
        /// the same list.
        /// </summary>
        private void ProcessField(TDratatiaFileField field, List<KeyValuePair<String, Object?>> aProfiles, ref String aActiveProfile)
        {
            if (StringUtils.SameText(field.Name, "Folder"))
            {
                if (StringUtils.SameText(field.PrimaryValue, "\"PSpice Resources\""))
                {
                    ProcessPSpiceResources(field, aProfiles, ref aActiveProfile);
                    return;
                }
            }

            for (Int32 i = 0, I = field.SubFieldCount; i < I; i++)
            {
                ProcessField(field.SubFields[i], aProfiles, ref aActiveProfile);
            }
        }

        /// <summary>
        /// Collects profile paths and the active profile path from the loaded tree into a new list.
        /// It returns false, with an empty list and activeProfile untouched, only when no tree was
        /// loaded; a loaded project with no profiles returns true and an empty list.
        /// </summary>
        public Boolean GetProfileFileNames(ref String activeProfile, out List<KeyValuePair<String, Object?>>? profiles)
        {
            if (fExpressProject == null)
            { 
                profiles = new List<KeyValuePair<string, Object?>>();
                return false;
            }

            Boolean OK = true;
            // activeProfile is reset so it stays empty when the project names no active profile.
            activeProfile = "";
            profiles = new List<KeyValuePair<string, Object?>>();
            ProcessField(fExpressProject, profiles, ref activeProfile);
            return OK;
        }

        /// <summary>
        /// Shows the tree dump in an information box, or an error box when nothing has been loaded.
        /// </summary>
        public void DumpToDebug()
        {
            if (fExpressProject == null)
            {
                MessageBox.ShowError("ExpressProject is Nil", "Error");
                return;
            }
            MessageBox.ShowInfo(fExpressProject.DumpToDebug(), "Information");
        }
    }

    /// <summary>
    /// Drives one import for a design: it finds the project file beside the design, loads the
    /// profiles it lists and writes them into the project's options storage. Global parameters
    /// added through AddGlobalParameter before RunImport are copied into every exported profile, or
    /// merged into stored profiles when none are imported.
    /// </summary>
    public class TPSpiceSimulationProfileImportManager
    {

        /// <summary>
        /// Design file whose path, with its extension changed to .opj, names the project file.
        /// </summary>
        private String               fDesignFileName    = "";
        /// <summary>
        /// Project file path; set only when FindOpjFileForDesign finds the file.
        /// </summary>
        private String               fOpjFileName       = "";
        /// <summary>
        /// Target project; the steps that write options throw InvalidOperationException when it is
        /// null.
        /// </summary>
        private IProject?            fProject;
        /// <summary>
        /// Optional progress handler for status text and percentage steps.
        /// </summary>
        private IHandler_Status?     fHandler;
        /// <summary>
        /// Progress amount one pass over the profile list adds in total.
        /// </summary>
        private Int32                fMaxTicks;
        /// <summary>
        /// Optional log; RunImport replaces it with a sub-section, which the loaded profiles then
        /// log into as well.
        /// </summary>
        private ILogSection?         fLogSection;
        /// <summary>
        /// Parameters collected by AddGlobalParameter and copied into every settings wrapper
        /// written or merged.
        /// </summary>
        private ParameterList        fGlobalParameters;
        /// <summary>
        /// Settings source wrapped by every TBaseAdvSimNetlistSettingsWrapper this class creates.
        /// </summary>
        private IDratatiaAdvSimSettings dratatiaAdvSimSettings;

        public TPSpiceSimulationProfileImportManager(String aDesignFilename, IProject? aProject,
            IHandler_Status? aHandler, Int32 aMaxTicks, ILogSection? aLogSection, IDratatiaAdvSimSettings aDratatiaAdvSimSettings)
        {
            fDesignFileName = aDesignFilename;
            fProject = aProject;
            fHandler = aHandler;
            fMaxTicks = aMaxTicks;
            fLogSection = aLogSection;
            fOpjFileName = "";
            fGlobalParameters = new ParameterList();
            dratatiaAdvSimSettings = aDratatiaAdvSimSettings;
        }

        /// <summary>
        /// Checks whether the design path with its extension changed to .opj by
        /// ImporterUtil.ChangeFileExt exists, and stores it in fOpjFileName only then.
        /// </summary>
        private Boolean FindOpjFileForDesign()
        {
            //An DrataTia Project file in the same folder as the Design
            Boolean OK = false;
            String aName = ImporterUtil.ChangeFileExt(fDesignFileName, ".opj");

            if (File.Exists(aName))
            {
                OK = true;
                fOpjFileName = aName;
            }

            return OK;
        }

        /// <summary>
        /// Chooses one loaded profile per analysis category and marks it, then settles clashes
        /// between the chosen profiles for parametric sweeps, parametric temperature sweeps and
        /// Monte Carlo setups. A profile's category is its first enabled analysis in the order
        /// transient, AC, bias, DC, so one with both transient and AC counts only as transient.
        /// Within a category the first profile wins unless a later one is active, which then takes
        /// its place; each loser is logged by name.
        /// </summary>
        private void MarkProfilesForImport(StringList<TPSpiceSimulationProfile> profiles)
        {
            TPSpiceSimulationProfile profile;

            TPSpiceSimulationProfile? tranProfile = null;
            TPSpiceSimulationProfile? tempProfile;

            TPSpiceSimulationProfile? dcProfile = null;

            TPSpiceSimulationProfile? acProfile = null;
            TPSpiceSimulationProfile? biasProfile = null;

            for (Int32 i = 0, I = profiles.Count; i < I; i++)
            {
                // Entries without a profile object are skipped.
                profile = profiles.GetObject(i);
                if (profile == null)
                    continue;
                if (profile.FTran_Enabled)
                {
                    if (tranProfile == null)
                        tranProfile = profile;
                    else
                    {
                        // An active profile replaces the current choice, and the message names the
                        // profile it displaces.
                        if (profile.IsActiveProfile)
                        {
                            fLogSection?.AddLogText(TLogTextType.txt_Error, $"Cannot import multiple Transient profiles, profile ignored - {tranProfile.FProfileName}");
                            tranProfile = profile;
                        }
                        else
                            fLogSection?.AddLogText(TLogTextType.txt_Error, $"Cannot import multiple Transient profiles, profile ignored - {profile.FProfileName}");
                    }
                }
                else if (profile.FAC_Enabled)
                {
                    if (acProfile == null)
                        acProfile = profile;
                    else
                    {
                        if (profile.IsActiveProfile)
                        {
                            fLogSection?.AddLogText(TLogTextType.txt_Error, $"Cannot import multiple AC Sweep profiles, profile ignored - {acProfile.FProfileName}");
                            acProfile = profile;
                        }
                        else
                            fLogSection?.AddLogText(TLogTextType.txt_Error, $"Cannot import multiple AC Sweep profiles, profile ignored - {profile.FProfileName}");
                    }
                }
                else if (profile.FBias_Enabled)
                {
                    if (biasProfile == null)
                        biasProfile = profile;
                    else
                    {
                        if (profile.IsActiveProfile)
                        {
                            fLogSection?.AddLogText(TLogTextType.txt_Error, $"Cannot import multiple Bias profiles, profile ignored - {biasProfile.FProfileName}");
                            biasProfile = profile;
                        }
                        else
                            fLogSection?.AddLogText(TLogTextType.txt_Error, $"Cannot import multiple Bias profiles, profile ignored - {profile.FProfileName}");
                    }
                }
                else if (profile.FDCPrimary_Enabled)
                {
                    if (dcProfile == null)
                        dcProfile = profile;
                    else
                    {
                        if (profile.IsActiveProfile)
                        {
                            fLogSection?.AddLogText(TLogTextType.txt_Error, $"Cannot import multiple DC Sweep profiles, profile ignored - {dcProfile.FProfileName}");
                            dcProfile = profile;
                        }
                        else
                            fLogSection?.AddLogText(TLogTextType.txt_Error, $"Cannot import multiple DC Sweep profiles, profile ignored - {profile.FProfileName}");
                    }
                }
            }

            // Only the chosen profile of each category is marked; the others keep their data
            // unchanged.
            if (tranProfile != null)
                tranProfile.MarkedForImport = true;
            if (acProfile != null)
                acProfile.MarkedForImport = true;
            if (biasProfile != null)
                biasProfile.MarkedForImport = true;
            if (dcProfile != null)
                dcProfile.MarkedForImport = true;

            // Check Parametric sweep setups - only one parametric type of analysis should be activated per design

            tempProfile = null;
            // Clash check for non-temperature parametric sweeps among the chosen profiles, in the
            // order transient, AC, bias, DC. The first profile with one becomes the holder; for
            // each later one, an active profile disables the holder's sweep, otherwise its own
            // sweep is disabled, and the disabled profile is logged. tempProfile keeps pointing at
            // the first holder in both branches. Example: a transient holder and an active AC
            // profile leave only the AC sweep enabled.
            if ((tranProfile != null) && tranProfile.FParametric_Enabled)
            {
                if (tranProfile.FParametric_VarType != 4)
                    tempProfile = tranProfile;
            }
            if ((acProfile != null) && acProfile.FParametric_Enabled)
            {
                if (acProfile.FParametric_VarType != 4)
                {
                    if (tempProfile == null)
                        tempProfile = acProfile;
                    else if (acProfile.IsActiveProfile)
                    {
                        tempProfile.FParametric_Enabled = false;
                        fLogSection?.AddLogText(TLogTextType.txt_Error, $"Cannot import multiple Parametric Sweep analyses, analysis setup ignored - {tempProfile.FProfileName}");
                    }
                    else
                    {
                        acProfile.FParametric_Enabled = false;
                        fLogSection?.AddLogText(TLogTextType.txt_Error, $"Cannot import multiple Parametric Sweep analyses, analysis setup ignored - {acProfile.FProfileName}");
                    }

                }
            }

            if ((biasProfile != null) && biasProfile.FParametric_Enabled)
            {
                if (biasProfile.FParametric_VarType != 4)
                {
                    if (tempProfile == null)
                        tempProfile = biasProfile;
                    else if (biasProfile.IsActiveProfile)
                    {
                        tempProfile.FParametric_Enabled = false;
                        fLogSection?.AddLogText(TLogTextType.txt_Error, $"Cannot import multiple Parametric Sweep analyses, analysis setup ignored - {tempProfile.FProfileName}");
                    }
                    else
                    {
                        biasProfile.FParametric_Enabled = false;
                        fLogSection?.AddLogText(TLogTextType.txt_Error, $"Cannot import multiple Parametric Sweep analyses, analysis setup ignored - {biasProfile.FProfileName}");
                    }
                }
            }

            // The DC profile only acts when a holder exists; with none, its sweep stays enabled
            // and nothing is logged.
            if ((dcProfile != null) && dcProfile.FParametric_Enabled)
            {
                if (dcProfile.FParametric_VarType != 4)
                {
                    if (tempProfile != null)
                    {
                        if (dcProfile.IsActiveProfile)
                        {
                            tempProfile.FParametric_Enabled = false;

                            fLogSection?.AddLogText(TLogTextType.txt_Error, $"Cannot import multiple Parametric Sweep analyses, analysis setup ignored - {tempProfile.FProfileName}");
                        }
                        else
                        {
                            dcProfile.FParametric_Enabled = false;
                            fLogSection?.AddLogText(TLogTextType.txt_Error, $"Cannot import multiple Parametric Sweep analyses, analysis setup ignored - {dcProfile.FProfileName}");
                        }
                    }
                }
            }

            // Then check for Temperature sweeps
            tempProfile = null;
            // Same rules again for parametric sweeps on temperature, variable type 4, starting
            // from a fresh holder.
            if ((tranProfile != null) && tranProfile.FParametric_Enabled)
            {
                if (tranProfile.FParametric_VarType == 4)
                    tempProfile = tranProfile;
            }
            if ((acProfile != null) && acProfile.FParametric_Enabled)
            {
                if (acProfile.FParametric_VarType == 4)
                {
                    if (tempProfile == null)
                        tempProfile = acProfile;
                    else if (acProfile.IsActiveProfile)
                    {
                        tempProfile.FParametric_Enabled = false;
                        fLogSection?.AddLogText(TLogTextType.txt_Error, $"Cannot import multiple Parametric Temperature Sweep analyses, analysis setup ignored - {tempProfile.FProfileName}");
                    }
                    else
                    {
                        acProfile.FParametric_Enabled = false;
                        fLogSection?.AddLogText(TLogTextType.txt_Error, $"Cannot import multiple Parametric Temperature Sweep analyses, analysis setup ignored - {acProfile.FProfileName}");
                    }

                }
            }

            if ((biasProfile != null) && biasProfile.FParametric_Enabled)
            {
                if (biasProfile.FParametric_VarType == 4)
                {
                    if (tempProfile == null)
                        tempProfile = biasProfile;
                    else if (biasProfile.IsActiveProfile)
                    {
                        tempProfile.FParametric_Enabled = false;
                        fLogSection?.AddLogText(TLogTextType.txt_Error, $"Cannot import multiple Parametric Temperature Sweep analyses, analysis setup ignored - {tempProfile.FProfileName}");
                    }
                    else
                    {
                        biasProfile.FParametric_Enabled = false;
                        fLogSection?.AddLogText(TLogTextType.txt_Error, $"Cannot import multiple Parametric Temperature Sweep analyses, analysis setup ignored - {biasProfile.FProfileName}");
                    }
                }
            }

            if ((dcProfile != null) && dcProfile.FParametric_Enabled)
            {
                if (dcProfile.FParametric_VarType == 4)
                {
                    if (tempProfile != null)
                    {
                        if (dcProfile.IsActiveProfile)
                        {
                            tempProfile.FParametric_Enabled = false;

                            fLogSection?.AddLogText(TLogTextType.txt_Error, $"Cannot import multiple Parametric Temperature Sweep analyses, analysis setup ignored - {tempProfile.FProfileName}");
                        }
                        else
                        {
                            dcProfile.FParametric_Enabled = false;
                            fLogSection?.AddLogText(TLogTextType.txt_Error, $"Cannot import multiple Parametric Temperature Sweep analyses, analysis setup ignored - {dcProfile.FProfileName}");
                        }
                    }
                }
            }





            // Check for Monte Carlo and WC-Sens - the first should be imported, the others not
            tempProfile = null;
            // Same rules for Monte Carlo setups, tested on FMonteCarlo_Enabled instead of the
            // parametric flag.
            if ((tranProfile != null) && tranProfile.FMonteCarlo_Enabled)
                tempProfile = tranProfile;
            if ((acProfile != null) && acProfile.FMonteCarlo_Enabled)
            {
                if (tempProfile == null)
                    tempProfile = acProfile;
                else if (acProfile.IsActiveProfile)
                {
                    tempProfile.FMonteCarlo_Enabled = false;
                    fLogSection?.AddLogText(TLogTextType.txt_Error, $"Cannot import multiple Monte Carlo analyses, analysis setup ignored - {tempProfile.FProfileName}");
                }
                else
                {
                    acProfile.FMonteCarlo_Enabled = false;
                    fLogSection?.AddLogText(TLogTextType.txt_Error, $"Cannot import multiple Monte Carlo analyses, analysis setup ignored - {acProfile.FProfileName}");
                }
            }
            if ((biasProfile != null) && biasProfile.FMonteCarlo_Enabled)
            {
                if (tempProfile == null)
                    tempProfile = biasProfile;
                else if (biasProfile.IsActiveProfile)
                {
                    tempProfile.FMonteCarlo_Enabled = false;

                    fLogSection?.AddLogText(TLogTextType.txt_Error, $"Cannot import multiple Monte Carlo analyses, analysis setup ignored - {tempProfile.FProfileName}");
                }
                else
                {
                    biasProfile.FMonteCarlo_Enabled = false;

                    fLogSection?.AddLogText(TLogTextType.txt_Error, $"Cannot import multiple Monte Carlo analyses, analysis setup ignored - {biasProfile.FProfileName}");
                }
            }

            if ((dcProfile != null) && dcProfile.FMonteCarlo_Enabled)
            {
                if (tempProfile != null)
                {
                    if (dcProfile.IsActiveProfile)
                    {
                        tempProfile.FMonteCarlo_Enabled = false;

                        fLogSection?.AddLogText(TLogTextType.txt_Error, $"Cannot import multiple Monte Carlo analyses, analysis setup ignored - {tempProfile.FProfileName}");
                    }
                    else
                    {
                        dcProfile.FMonteCarlo_Enabled = false;
                        fLogSection?.AddLogText(TLogTextType.txt_Error, $"Cannot import multiple Monte Carlo analyses, analysis setup ignored - {dcProfile.FProfileName}");
                    }
                }
            }
        }

        /// <summary>
        /// Global parameters are merged into the stored profiles here when no project file is
        /// found, or when the project lists no profiles. The later steps all return early and log
        /// an error when they fail.
        /// </summary>
        public void RunImport()
        {
            // The status text is set before any file is read so it shows during the whole import.
            fHandler?.Set_StatusText2("Importing PSpice Simulation Profiles");
            String activeProfile = "";
            List<KeyValuePair<String, Object?>>? profileFileList = null;

            // Messages from here on, including those from each profile, go to a sub-section; with
            // no log, fLogSection stays null.
            fLogSection = fLogSection?.AddSubSection("Importing PSpice Simulation Profiles");

            // Without a project file there are no profiles to read, so only the global parameters
            // are merged into storage.
            if (!FindOpjFileForDesign())
            {
                fLogSection?.AddLogText(TLogTextType.txt_Error, $"Dratatia Project file not found - {fOpjFileName}");
                ImportGlobalParameters();
                return;
            }

            fLogSection?.AddLogText(TLogTextType.txt_UserText, $"Processing Dratatia Project file - {fOpjFileName}");

            TDratatiaProject project = new TDratatiaProject(fOpjFileName);

            if (!project.Load())
            {
                fLogSection?.AddLogText(TLogTextType.txt_Error, $"Failed to load Dratatia Project file - {fOpjFileName}");
                return;
            }

            // GetProfileFileNames returns false only when the project tree is missing; an empty
            // list passes and is handled in ImportProfilesAsSeparate.
            if (!project.GetProfileFileNames(ref activeProfile, out profileFileList))
            {
                fLogSection?.AddLogText(TLogTextType.txt_Error, $"Dratatia Project file contains no simulation profiles - {fOpjFileName}");
                return;
            }

            if (profileFileList != null)
            {
                ImportProfilesAsSeparate(activeProfile, profileFileList);
            }
        }

        /// <summary>
        /// Loads every listed profile, then exports each loaded one into a settings wrapper and
        /// writes it under keys numbered by its list index. A file that fails to load keeps a null
        /// object and is skipped in the second pass, so the index suffixes can have gaps: if the
        /// second of three fails, the keys end in 0 and 2. A missing project or settings source
        /// throws InvalidOperationException before anything is read.
        /// </summary>
        private void ImportProfilesAsSeparate(String activeProfile, List<KeyValuePair<String, Object?>> profiles)
        {
            // First load each simulation profile into its own TPSpiceSimulationProfile instance
            // Note that a profile file in the list can be an empty string (which is invalid) in which
            // case no object instance will be added

            if (fProject == null)
            {
                throw new InvalidOperationException("fProject is not set");
            }

            if (dratatiaAdvSimSettings == null)
            {
                throw new InvalidOperationException("dratatiaAdvSimSettings is not set");
            }

            // An empty list falls back to ImportGlobalParameters, so global parameters are still
            // stored.
            if (profiles.Count < 1)
            {
                ImportGlobalParameters();
                return;
            }

            // Progress is spread over both passes: each pass adds the difference between rounded
            // cumulative targets, so its steps total exactly fMaxTicks. Example: three profiles
            // and 100 ticks give targets 33, 67 and 100, that is steps of 33, 34 and 33.
            Int32 tick1 = profiles.Count;
            Int32 tick2 = 0;

            for (Int32 i = 0, I = profiles.Count; i < I; i++)
            {
                fLogSection?.AddLogText(TLogTextType.txt_UserText, $"Processing simulation profile - {profiles[i]}");
                TPSpiceSimulationProfile profile = new TPSpiceSimulationProfile(profiles[i].Key, fLogSection);
                // A failed load has already logged its reason through the shared log and leaves
                // the list entry without an object.
                if (profile.Load())
                {
                    profiles.SetObject(i, profile);
                    // The profile path and activeProfile were both resolved the same way in
                    // ProcessSimulationProfiles, so they can be compared directly with SameText.
                    if (StringUtils.SameText(profile.FileName, activeProfile))
                        profile.IsActiveProfile = true;
                }

                Int32 tick3 = (Int32)Math.Round((double)(i + 1) / tick1 * fMaxTicks);
                if (fHandler!=null)
                    fHandler.PercentInc(tick3 - tick2);
                tick2 = tick3;
            }

            //Set up settings wrapper class
            TBaseAdvSimNetlistSettingsWrapper settings = new TBaseAdvSimNetlistSettingsWrapper(dratatiaAdvSimSettings);
            // The same wrapper is reused for every profile, and the progress target restarts for
            // the second pass.
            tick2 = 0;

            // BeginUpdate and the finally-guarded EndUpdate bracket all writes, so EndUpdate runs
            // even if an export throws, for example on a non-numeric integer field.
            fProject.DM_OptionsStorage().BeginUpdate();

            try
            {
                // The profiles section is cleared before the entries of this import are added to
                // it.
                fProject.DM_OptionsStorage().ClearExternalParameters(cSimulationProfileSection);

                for (Int32 i = 0, I = profiles.Count; i < I; i++)
                {
                    if (profiles.GetObject(i) is TPSpiceSimulationProfile profile)
                    {
                        fLogSection?.AddLogText(TLogTextType.txt_UserText, $"Importing simulation profile - {profile.FProfileName}");
                        // The reset is needed because the wrapper is shared and
                        // Export_ToAdvSimSettings only ever turns analyses on, apart from
                        // pole-zero, so a previous profile's analyses would otherwise carry over.
                        settings.SetState_Default();

                        //These are on by default in settings init, turn them back off
                        settings.OpPoint.Enabled = false;
                        settings.Transient.Enabled = false;

                        // Global parameters go in before the export; Export_ToAdvSimSettings does
                        // not touch GlobalParameters.
                        DratatiaUtils.CopyTo(fGlobalParameters, settings.GlobalParameters);

                        profile.Export_ToAdvSimSettings(settings);
                        // Quotes are removed from the stored name only; log messages keep
                        // FProfileName unchanged.
                        settings.ProfileName = profile.FProfileName.Replace("\"", "");

                        String parameters = settings.Export_ToParameters();

                        // settings.ProfileId is written both as this profile's id and, for the
                        // active profile, as the ActiveProfile value, which is how
                        // ImportGlobalParameters later finds the matching config string.
                        fProject.DM_OptionsStorage().AddExternalParameter(cSimulationProfileSection, $"{cProfileID}{i}", settings.ProfileId);
                        fProject.DM_OptionsStorage().AddExternalParameter(cSimulationProfileSection, $"{cProfileName}{i}", settings.ProfileName);
                        fProject.DM_OptionsStorage().AddExternalParameter(cSimulationProfileSection, $"{cProfileOutputType}{i}", cProfileOutputTypeVal);
                        fProject.DM_OptionsStorage().AddExternalParameter(cSimulationProfileSection, $"{cProfileConfigParameters}{i}", parameters);

                        if (profile.IsActiveProfile)
                        {
                            fProject.DM_OptionsStorage().AddExternalParameter(cSimulationProfileSection, cActiveProfileID, settings.ProfileId);
                        }

                    }

                    Int32 tick3 = (Int32)Math.Round((double)(i + 1) / tick1 * fMaxTicks);
                    fHandler?.PercentInc(tick3 - tick2);
                    tick2 = tick3;
                }
            }
            finally
            {
                fProject.DM_OptionsStorage().EndUpdate();
            }
            
        }

        /// <summary>
        /// This needs to be called even if no simulation profile is imported since it may be used
        /// to create a default profile when other profile related data is present - eg initial bias values
        /// </summary>
        private void ImportGlobalParameters()
        {
            // Throws before touching storage if the project or settings source is missing, even
            // when there are no global parameters to merge.
            if (fProject == null)
            {
                throw new InvalidOperationException("Project is not set");
            }

            if (dratatiaAdvSimSettings == null)
            {
                throw new InvalidOperationException("dratatiaAdvSimSettings is not set");
            }

            // With no global parameters nothing is written, so no default profile is created
            // either.
            if (fGlobalParameters.Count == 0)
                return;

            fProject.DM_OptionsStorage().BeginUpdate();
            try
            {
                //Check if an existing active profile is present
                var activeProfile = fProject.DM_OptionsStorage().GetExternalParameterValue(cSimulationProfileSection, cActiveProfileID, "");
                // When an active profile id is stored, the parameters are merged into the stored
                // config of the matching profile; otherwise a new default profile is created and
                // made active.
                if (!string.IsNullOrEmpty(activeProfile))
                {
                    //Go through existing external parameters looking for the config parameters and connect id
                    var i = 0;
                    // Walks ProfileId0, ProfileId1 and on until an index has no id; every index
                    // whose id equals the active id is merged, and an empty config string on a
                    // match stops the walk. Example: ids a and b, then none, with b active: index
                    // 1 is updated and index 2 ends the loop.
                    while (true)
                    {
                        var id = fProject.DM_OptionsStorage().GetExternalParameterValue(cSimulationProfileSection, $"{cProfileID}{i}", "");
                        // string.Equals is ordinal, so the ids must match exactly, case included.
                        if (string.Equals(activeProfile, id))
                        {
                            var data = fProject.DM_OptionsStorage().GetExternalParameterValue(cSimulationProfileSection, $"{cProfileConfigParameters}{i}", "");
                            if (string.IsNullOrEmpty(data))
                                break;


                            //We now have the associated config parameter string, read it into the settings parameter
                            var advSimNetlistSettings = new TBaseAdvSimNetlistSettingsWrapper(dratatiaAdvSimSettings);
                            // The stored string is parsed back into a fresh wrapper, the global
                            // parameters are copied into its GlobalParameters, and the result is
                            // serialised and written back over the same key.
                            advSimNetlistSettings.Import_FromParameters(data);

                            DratatiaUtils.CopyTo(fGlobalParameters, advSimNetlistSettings.GlobalParameters);

                            //Need to write settings out as string again
                            var updatedSettings = advSimNetlistSettings.Export_ToParameters();

                            //Apply the changes
                            fProject.DM_OptionsStorage().ModifyExternalParameter(cSimulationProfileSection, $"{cProfileConfigParameters}{i}", updatedSettings);
                        }

                        if (string.IsNullOrEmpty(id))
                            break;
                        i++;
                    }
                }
                else
                {
                    //No active profile - only have initial bias values in project file.  Create a new one

                    var advSimNetlistSettings = new TBaseAdvSimNetlistSettingsWrapper(dratatiaAdvSimSettings);

                    // The default profile starts from the wrapper's default state with the
                    // operating point and transient off, so it carries only the global parameters;
                    // it is stored at index 0.
                    advSimNetlistSettings.SetState_Default();
                    //These are on by default in settings init, turn them back off
                    advSimNetlistSettings.ProfileName = cProfileNameVal;
                    advSimNetlistSettings.OpPoint.Enabled = false;
                    advSimNetlistSettings.Transient.Enabled = false;
                    DratatiaUtils.CopyTo(fGlobalParameters, advSimNetlistSettings.GlobalParameters);

                    //Need to write settings out as string
                    var settingsParameters = advSimNetlistSettings.Export_ToParameters();

                    // The wrapper's ProfileId is used both as the active profile value and as the
                    // index 0 id, linking the two entries.
                    var newConnectionId = advSimNetlistSettings.ProfileId;
                    fProject.DM_OptionsStorage().AddExternalParameter(cSimulationProfileSection, cActiveProfileID, newConnectionId);
                    fProject.DM_OptionsStorage().AddExternalParameter(cSimulationProfileSection, $"{cProfileID}0", newConnectionId);
                    fProject.DM_OptionsStorage().AddExternalParameter(cSimulationProfileSection, $"{cProfileName}0", cProfileNameVal);
                    fProject.DM_OptionsStorage().AddExternalParameter(cSimulationProfileSection, $"{cProfileOutputType}0", cProfileOutputTypeVal);
                    fProject.DM_OptionsStorage().AddExternalParameter(cSimulationProfileSection, $"{cProfileConfigParameters}0", settingsParameters);
                }
            }
            finally
            {
                fProject.DM_OptionsStorage().EndUpdate();
            }
            
        }

        /// <summary>
        /// Adds one global parameter for the next import; it must be called before RunImport for
        /// the value to reach the exported or merged profiles.
        /// </summary>
        public void AddGlobalParameter(String aName, String aValue)
        {
            fGlobalParameters.AddParameter(aName, aValue);
        }
    }
}
