/*
 * Keeps the PDF-only publish options for one output medium: table of contents, component
 * parameters and their exclusion list, global bookmarks, PDF/A compliance and PDF version. Each
 * override does the shared PublishSettings work first and then handles these fields. Export_ToFile
 * writes them into the Publish section under index-suffixed keys, and Import_FromFile reads them
 * back, also accepting older unsuffixed keys. GetState_FromParameters lets execution parameters
 * override the stored values. When PublishMethod is pmMultiPDF, the output path and file name are
 * left without a forced single .PDF file name.
 */
using System;
using rt_basic;
using Basic;
using DXP;
using static DXP.Types;
using InterfacesBasic;
using FileUtils;
using RT_ClientServerInterface;
using WS_BasicDeclarations;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel;

///<summary>
///  PublishPDFSettings stores PDF-specific data of PublishToPDF on an OutputMedium.
///  Note that the bulk of the work is done by the PublishSettings class.
///</summary>
internal class PublishPDFSettings : PublishSettings
{
    /// <summary>
    /// Key stems used in the Publish section. The output's index is appended to each stem, and the
    /// two exclusion stems can also appear without that suffix in older files, which
    /// Import_FromFile still reads.
    /// </summary>
    private const string CGlobalBookmarks = "GlobalBookmarks";
    private const string CParamNamePDFACompliance = "PDFACompliance";
    private const string CParamNamePDFVersion = "PDFVersion";
    private const string CExcludedParamCount = "ExcludedParamCount";
    private const string CExcludedParam = "ExcludedParam";

    public ///<summary>PDF/A compliance of the output</summary>
        WS_Interfaces.TPDFACompliance PDFACompliance { get; set; }

    public ///<summary>PDF version of the output</summary>
        TPDFVersion PDFVersion { get; set; }

    public ///<summary>Whether to show component parameters in the output or not</summary>
        bool ShowComponentParameters { get; set; }

    public ///<summary>Whether to generate global bookmarks</summary>
        bool GlobalBookmarks { get; set; }

    public ///<summary>Whether to generate a table of contents</summary>
        bool GenerateTOC { get; set; }

    public ///<summary>Names of component parameters excluded from the output</summary>
        DXP.TStringList ComponentParametersExclusions { get; private set; }

    /// <summary>
    /// Sets the single-file pmPDF method with its defaults: TOC and component parameters on,
    /// bookmarks off, PDF/A disabled, version 1.5. The base constructor runs first, so these values
    /// replace any defaults it set.
    /// </summary>
    public PublishPDFSettings (Connective project, Connective aOwnerOutputMedium)
        : base (project, aOwnerOutputMedium)
    {
        PublishMethod = TPublishMethod.pmPDF;
        GenerateTOC = true;
        ShowComponentParameters = true;
        GlobalBookmarks = false;
        PDFACompliance = TPDFACompliance.pdfaDisabled;
        PDFVersion = TPDFVersion.pdfVer1_5;

        // The exclusion list is created once and only refilled later through Clear, Add and
        // Assign, because its setter is private. This is why Clone and Import_FromFile can rely on
        // the list object already existing.
        ComponentParametersExclusions = new DXP.TStringList ();
        ComponentParametersExclusions.CaseSensitive = false;
        ComponentParametersExclusions.Duplicates = DXP.Types.TDuplicates.dupIgnore;
        ComponentParametersExclusions.Sorted = false;
    }

    protected override IAdapter DoCreateAdapter()
    {
        return new PublishPDFSettingsAdapter (this);
    }

    /// <summary>
    /// Returns the stored fReleaseManaged flag as it is, with no PDF-specific logic added.
    /// </summary>
    protected override bool GetState_ReleaseManaged()
    {
        return fReleaseManaged;
    }

    public override string GetOutputPath(
        string aConfigurationName,
        string aFileNamePrefix,
        string aTimeStamp,
        Connective aOutputConfiguration,
        Object aOutputGroup)
    {
        // The base class has already put the name prefix in front of the file name. For a single
        // file, .PDF is added when the extension differs under SameText: "Board" becomes
        // "Board.PDF", "Board.txt" becomes "Board.txt.PDF", and "Board.pdf" is kept.
        string result = base.GetOutputPath (aConfigurationName, aFileNamePrefix,
                                            aTimeStamp, aOutputConfiguration, aOutputGroup);
        //Ensure the extension is PDF
        if (!SeparateFileForEachOutput ()
            && !StringUtils.SameText (System.IO.Path.GetExtension (result), OutputFileExtension ()))
            result += OutputFileExtension ();
        return result;
    }

    public override OutputMediumSettings Clone(OutputMediumSettings aClone)
    {
        //
        // Clone the derived class fields
        //
        base.Clone (aClone);
        // aClone must actually be a PublishPDFSettings, otherwise this cast throws
        // InvalidCastException. The base fields have already been copied by the call above.
        var mySettings = (PublishPDFSettings)aClone;
        mySettings.GenerateTOC = GenerateTOC;
        mySettings.ShowComponentParameters = ShowComponentParameters;
        mySettings.GlobalBookmarks = GlobalBookmarks;
        mySettings.PDFACompliance = PDFACompliance;
        mySettings.PDFVersion = PDFVersion;
        // Copies the names into the clone's own list instead of sharing this list object, so later
        // edits to either list stay separate.
        mySettings.ComponentParametersExclusions.Assign (ComponentParametersExclusions);
        return aClone;
    }

    public override string OutputFileExtension()
    {
        return ".PDF";
    }

    public override bool SeparateFileForEachOutput()
    {
        // Only pmMultiPDF counts as one file per output. Every other method, including the pmPDF
        // default, is treated as a single combined file.
        return PublishMethod == TPublishMethod.pmMultiPDF;
    }

    public override void Export_ToFile(int index, IOptionsWriter aIniFile)
    {
        string sIndex =  (index).ToString ();
        base.Export_ToFile (index, aIniFile);
        //PURPOSE: saves parameters to OutputJob file
        aIniFile.WriteBoolean (CPublishSection, "GenerateTOC" + sIndex, GenerateTOC);
        aIniFile.WriteBoolean (CPublishSection, "ShowComponentParameters" + sIndex, ShowComponentParameters);
        //global bookmarks
        aIniFile.WriteBoolean (CPublishSection, CGlobalBookmarks + sIndex, GlobalBookmarks);
        //Export the PDF/A compliance
        aIniFile.WriteString (CPublishSection, CParamNamePDFACompliance + sIndex, 
                              PDFUtils.PDFAComplianceToString(PDFACompliance));
        //Export the PDF version
        aIniFile.WriteString (CPublishSection, CParamNamePDFVersion + sIndex, 
                              PDFUtils.PDFVersionToString(PDFVersion));
        //Export the parameter exclusions
        if (ComponentParametersExclusions.Count > 0)
        {
            // A count key is written only when the list is non-empty. With no exclusions,
            // Import_FromFile reads 0 here and then tries the unsuffixed legacy count key.
            aIniFile.WriteInteger (CPublishSection, CExcludedParamCount + sIndex, ComponentParametersExclusions.Count);
            for (int iLoop = 0, iTo = ComponentParametersExclusions.Count; iLoop < iTo; iLoop += 1)
            {
                // Each item key is the stem, the output index, an underscore and the position. For
                // index 2, the items become ExcludedParam2_0, ExcludedParam2_1 and so on.
                aIniFile.WriteString (CPublishSection, CExcludedParam + sIndex + "_" + iLoop.ToString (),
				                                        ComponentParametersExclusions[iLoop]);
            }
        }
    }

    public override void Import_FromFile(int index, IOptionsReader aIniFile)
    {
        //PURPOSE: loads saved parameters from the outputjob file
        base.Import_FromFile (index, aIniFile);
        string sIndex = index.ToString ();
        // Reading is done in two steps. The unsuffixed legacy flag, or true if it is missing,
        // becomes the default for the suffixed key, so a suffixed value wins whenever it exists.
        GenerateTOC = aIniFile.ReadBoolean (CPublishSection, "GenerateTOC", true);//1st try to read legacy, w/o post-fixed zero, flag
        GenerateTOC = aIniFile.ReadBoolean (CPublishSection, "GenerateTOC" + sIndex, GenerateTOC);
        // A missing key falls back to true, not to the current value, unlike GlobalBookmarks
        // below.
        ShowComponentParameters = aIniFile.ReadBoolean (CPublishSection, "ShowComponentParameters" + sIndex, true);
        //First, clear the exclusions list (always start fresh)
        ComponentParametersExclusions.Clear ();
        //Read the parameter exclusions
        int numberOfExclusions = aIniFile.ReadInteger (CPublishSection, CExcludedParamCount + sIndex, 0);
        // A positive suffixed count means items use the new key form, for example
        // ExcludedParam2_0. Otherwise the legacy count is tried, and its items are read as
        // ExcludedParam0, ExcludedParam1, with no index and no underscore.
        bool exclusionsAreZeroPostfixed = (numberOfExclusions > 0);
        if (numberOfExclusions == 0)
            numberOfExclusions = aIniFile.ReadInteger (CPublishSection, CExcludedParamCount, 0);
        if (numberOfExclusions > 0)
        {
            for (int iLoop = 0, iTo = numberOfExclusions; iLoop < iTo; iLoop +=1)
            {
                string newParam;
                if (exclusionsAreZeroPostfixed) 
                    newParam = aIniFile.ReadString (
				                   CPublishSection, CExcludedParam + sIndex + "_" + iLoop.ToString (), 
				                   string.Empty).Unnull ();
                else
                    newParam = aIniFile.ReadString (
					               CPublishSection, CExcludedParam + iLoop.ToString (), 
					              string.Empty).Unnull ();
                // Empty entries, and names that IndexOf already finds in the list, are skipped.
                // The list can therefore hold fewer names than the stored count.
                if (! string.IsNullOrEmpty (newParam) && ComponentParametersExclusions.IndexOf (newParam) < 0)
                    ComponentParametersExclusions.Add (newParam);
            }
        }
        //global bookmarks
        GlobalBookmarks = aIniFile.ReadBoolean (CPublishSection, CGlobalBookmarks + sIndex, GlobalBookmarks);

        // Missing or unparsable text falls back to PDF/A disabled and version 1.5, the same values
        // the constructor uses.
        PDFACompliance = PDFUtils.StringToPDFAComplianceDef (aIniFile.ReadString (CPublishSection, 
                                                                CParamNamePDFACompliance + sIndex, string.Empty).Unnull (), 
                                                                TPDFACompliance.pdfaDisabled);
        PDFVersion = PDFUtils.StringToPDFVersionDef (aIniFile.ReadString (CPublishSection, 
                                                    CParamNamePDFVersion + sIndex, string.Empty).Unnull (), 
                                                    TPDFVersion.pdfVer1_5);
        // Runs last, once PublishMethod is known from the base import, because the file-name
        // fallback depends on SeparateFileForEachOutput.
        UpdateOutputFileNameIfEmpty (aIniFile.GetFileName ());
    }

    public override void GetState_FromParameters(ref string parameters)
    {
        //
        // Execution parameters may override the settings.
        //
        base.GetState_FromParameters (ref parameters);

        var parameterList = new DXP.ParameterList (parameters);
        string sParamVal = null;
        // sParamVal is reused for every lookup, and each property changes only when its parameter
        // is present. Any value other than TRUE under SameText, including an empty one, sets the
        // flag to false.
        if (parameterList.GetParameterAsString ("ShowComponentParameters", ref sParamVal))
            ShowComponentParameters = StringUtils.SameText (sParamVal, "TRUE");

        if (parameterList.GetParameterAsString ("GenerateTOC", ref sParamVal))
            GenerateTOC = StringUtils.SameText (sParamVal, "TRUE");

        if (parameterList.GetParameterAsString (CGlobalBookmarks, ref sParamVal))
            GlobalBookmarks = StringUtils.SameText (sParamVal, "TRUE");

        if (parameterList.GetParameterAsString (CParamNamePDFACompliance, ref sParamVal))
            PDFACompliance = PDFUtils.StringToPDFAComplianceDef (sParamVal, TPDFACompliance.pdfaDisabled);

        if (parameterList.GetParameterAsString (CParamNamePDFVersion, ref sParamVal))
            PDFVersion = PDFUtils.StringToPDFVersionDef (sParamVal, TPDFVersion.pdfVer1_5);
    }

    private void UpdateOutputFileNameIfEmpty(string aOutputjobFilename)
    {
        // For a single file with no name yet, the output job file name is used with its directory
        // dropped and its extension changed. For example, C:\Jobs\Main.OutJob gives Main.PDF.
        if (string.IsNullOrEmpty(OutputFileName) && !SeparateFileForEachOutput())
        {
            this.OutputFileName = System.IO.Path.ChangeExtension(System.IO.Path.GetFileName(aOutputjobFilename), OutputFileExtension());
        }
    }

}
