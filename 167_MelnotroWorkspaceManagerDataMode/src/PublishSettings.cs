/*
 * Holds the publish options shared by the PDF and web settings: overwrite prompt, publish method,
 * zoom level, fit-to-document flags and net marking flags. Each override calls the
 * OutputMediumSettings version first and then deals with its own fields. Export_ToFile and
 * Import_FromFile store each field in the Publish section under its key followed by the output
 * index. GetState_FromParameters then lets execution parameters override values that came from the
 * file. GetOutputPath rebuilds the single-file name so that the caller's prefix comes first.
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
///   The settings of the publish settings
///</summary>
internal class PublishSettings : OutputMediumSettings
{
	/// <summary>
	/// Key stems that get the output index appended. For index 3, CZoomId is written as ZoomLevel3.
	/// </summary>
	private const string CPromptOverwrite = "PromptOverwrite";
	private const string CPublishMethod = "PublishMethod";
	private const string CZoomId = "ZoomLevel";
	private const string CFitSCHPrintSizeToDoc = "FitSCHPrintSizeToDoc";
	private const string CFitPCBPrintSizeToDoc = "FitPCBPrintSizeToDoc";
    private const string CGenerateNetsInfoId = "GenerateNetsInfo";
    private const string CMarkPinsId = "MarkPins";
    private const string CMarkNetLabelsId = "MarkNetLabels";
    private const string CMarkPortsId = "MarkPortsId";

    public ///<summary>When true, warn user before overwriting an existing printing output file</summary>
		bool PromptOverwrite { get; set; }

    public ///<summary>Backing field for PublishMethod property</summary>
		///<returns>TPublishMethod</returns>
		TPublishMethod PublishMethod { get; set; }

    public ///<summary>Backing field for the ZoomLevel property</summary>
        int ZoomLevel { get; set; }

    public ///<summary>Backing field for the FitSCHPrintSizeToDoc property</summary>
        ///<returns>BooleanW</returns>
        bool FitSCHPrintSizeToDoc { get; set; }

    public ///<summary>Backing field for the FitPCBPrintSizeToDoc property</summary>
        ///<returns>BooleanW</returns>
        bool FitPCBPrintSizeToDoc { get; set; }

    public ///<summary>Backing field for GenerateNetsInfo property</summary>
        bool GenerateNetsInfo { get; set; }

    public ///<summary>Backing field for the 'MarkPins' property</summary>
        bool MarkPins { get; set; }
		
    public ///<summary>Backing field for the 'MarkNetLabels' property</summary>
        bool MarkNetLabels { get; set; }
	
	public ///<summary>Backing field for the 'MarkPorts' property</summary>
        bool MarkPorts { get; set; }
	
	/// <summary>
	/// The defaults set here are used as fallback values by Import_FromFile, so keys missing from a
	/// file keep them. The constructor does not set PublishMethod; subclasses such as the PDF and
	/// web settings set it.
	/// </summary>
	public PublishSettings (Connective project, Connective aOwnerOutputMedium)
        : base (project, aOwnerOutputMedium)
    {
        PromptOverwrite = true;
        FitSCHPrintSizeToDoc = true;
        FitPCBPrintSizeToDoc = true;
        ZoomLevel = 50;

        GenerateNetsInfo = true;
        MarkPins = true;
        MarkNetLabels = true;
        MarkPorts = true;
    }

    protected override IAdapter DoCreateAdapter()
    {
        return new PublishSettingsAdapter (this);
    }



    public override string GetOutputPath(
        string aConfigurationName,
        string aFileNamePrefix,
        string aTimeStamp,
        Connective aOutputConfiguration,
        Object aOutputGroup)
    {
        // The directory from the base path is kept, only the file name gets the prefix. For
        // example, Out\Sub\Design.PDF with prefix Rev_ becomes Out\Sub\Rev_Design.PDF. When one
        // file is made per output, the base path is returned unchanged.
        string result = base.GetOutputPath (aConfigurationName, aFileNamePrefix,
                                            aTimeStamp, aOutputConfiguration, aOutputGroup);
        //We replace the file name with one coming in - because the file name 
        //is the one specified in various Publish dialogs - not the one from Outjob
        //But we want the prefix and (if one is set) subfolder
        if (!SeparateFileForEachOutput())
            result = RtUtils.PathCombine (RtUtils.GetDirectoryName (result), aFileNamePrefix + System.IO.Path.GetFileName (result));
        return result;
    }

    public override OutputMediumSettings Clone(OutputMediumSettings aClone)
    {
        //
        // Clone the base class fields
        //
        base.Clone (aClone);
        // Throws InvalidCastException unless aClone is a PublishSettings or a subclass. Subclasses
        // call this first and then copy their own fields on top.
        var mySettings = (PublishSettings)aClone;

        //get the TPublishSettings fields
        mySettings.PromptOverwrite = PromptOverwrite;
        mySettings.PublishMethod = PublishMethod;
        mySettings.FitSCHPrintSizeToDoc = FitSCHPrintSizeToDoc;
        mySettings.FitPCBPrintSizeToDoc = FitPCBPrintSizeToDoc;
        mySettings.ZoomLevel = ZoomLevel;
        mySettings.GenerateNetsInfo = GenerateNetsInfo;
        mySettings.MarkPins = MarkPins;
        mySettings.MarkNetLabels = MarkNetLabels;
        mySettings.MarkPorts = MarkPorts;
        
        return aClone;
    }

    public override void Export_ToFile(int index, IOptionsWriter aIniFile)
    {
        //
        // Saves parameters to OutputJob file
        //
        base.Export_ToFile (index, aIniFile);
        // Every key gets this index so that several outputs can share one Publish section without
        // overwriting each other's values.
        string sIndex = (index).ToString ();

        aIniFile.WriteBoolean (CPublishSection, CPromptOverwrite + sIndex, PromptOverwrite);
        // The enum is stored as its integer value, so the order of the enum members is part of the
        // file format.
        aIniFile.WriteInteger (CPublishSection, CPublishMethod + sIndex, (int) PublishMethod);
        aIniFile.WriteInteger (CPublishSection, CZoomId + sIndex, ZoomLevel);
        aIniFile.WriteBoolean (CPublishSection, CFitSCHPrintSizeToDoc + sIndex, FitSCHPrintSizeToDoc);
        aIniFile.WriteBoolean (CPublishSection, CFitPCBPrintSizeToDoc + sIndex, FitPCBPrintSizeToDoc);
        aIniFile.WriteBoolean (CPublishSection, CGenerateNetsInfoId + sIndex, GenerateNetsInfo);
        aIniFile.WriteBoolean (CPublishSection, CMarkPinsId + sIndex, MarkPins);
        aIniFile.WriteBoolean (CPublishSection, CMarkNetLabelsId + sIndex, MarkNetLabels);
        aIniFile.WriteBoolean (CPublishSection, CMarkPortsId + sIndex, MarkPorts);

    }

    public override void GetState_FromParameters(ref string parameters)
    {
        //
        // Execution parameters may override the settings.
        //
        base.GetState_FromParameters (ref parameters);
        
        var parameterList = new DXP.ParameterList (parameters);
        string sPublishMethod = null;
        if (parameterList.GetParameterAsString (CPublishMethod, ref sPublishMethod))
        {
            int iValue;
            // If parsing fails, iValue is 0. The byte cast keeps only the low 8 bits, so 257
            // becomes 1. Any value above pmMultiPDF is then reset to pmPDF.
            int.TryParse(sPublishMethod, out iValue);
            PublishMethod = (TPublishMethod)(byte) iValue;
            if ((int) PublishMethod > (int) TPublishMethod.pmMultiPDF)//1
                PublishMethod = TPublishMethod.pmPDF;
        }

        string sZoomLevel = null;
        if (parameterList.GetParameterAsString (CZoomId, ref sZoomLevel) == true)
        {

            int iZoom;
            // Text that is not a number leaves ZoomLevel unchanged. Numbers are clamped to 1..100,
            // so 0 becomes 1 and 150 becomes 100.
            if (int.TryParse (sZoomLevel, out iZoom))
            {
                if (iZoom < 1) iZoom = 1;
                if (iZoom > 100) iZoom = 100;
                ZoomLevel = iZoom;
            }
        }

        string sPromptOverwrite = null;
        if (parameterList.GetParameterAsString (CPromptOverwrite, ref sPromptOverwrite) == true)
        {
            // Only a case-insensitive match of True sets the flag. Any other value that is present
            // sets it to false.
            PromptOverwrite = StringUtils.SameText (sPromptOverwrite, "True");
        }
        
        string sFitScreen = null;
        if (parameterList.GetParameterAsString (CFitSCHPrintSizeToDoc, ref sFitScreen) == true)
        {
            FitSCHPrintSizeToDoc = StringUtils.SameText (sFitScreen, "TRUE");
        }
      
        string sFitBoard = null;
        if (parameterList.GetParameterAsString (CFitPCBPrintSizeToDoc, ref sFitBoard) == true)
        {
            FitPCBPrintSizeToDoc = StringUtils.SameText (sFitBoard, "TRUE");
        }

        string sGenerateNetsInfo = null;
        if (parameterList.GetParameterAsString (CGenerateNetsInfoId, ref sGenerateNetsInfo) == true)
        {
            GenerateNetsInfo = StringUtils.SameText (sGenerateNetsInfo, "TRUE");
        }

        string sMarkPins = null;
        if (parameterList.GetParameterAsString (CMarkPinsId, ref sMarkPins) == true)
        {
            MarkPins = StringUtils.SameText (sMarkPins, "TRUE");
        }

        string sMarkNetLabels = null;
        if (parameterList.GetParameterAsString (CMarkNetLabelsId, ref sMarkNetLabels) == true)
        {
            MarkNetLabels = StringUtils.SameText (sMarkNetLabels, "TRUE");
        }

        string sMarkPorts = null;
        if (parameterList.GetParameterAsString ("MarkPorts", ref sMarkPorts) == true)
        {
            MarkPorts = StringUtils.SameText (sMarkPorts, "TRUE");
        }

    }

    public override void Import_FromFile(int index, IOptionsReader aIniFile)
    {
        //
        // Loads saved parameters from the outputjob file
        //
        base.Import_FromFile (index, aIniFile);
        string sIndex = index.ToString ();

        // Uses the same byte cast as GetState_FromParameters, but without its range check, so
        // out-of-range stored values are kept as they are.
        PublishMethod = (TPublishMethod)(byte) aIniFile.ReadInteger (
                                CPublishSection, CPublishMethod + sIndex, (int) PublishMethod);
        PromptOverwrite = aIniFile.ReadBoolean (CPublishSection, CPromptOverwrite + sIndex, PromptOverwrite);
        // The stored zoom is taken as read. The 1..100 clamp is applied only to execution
        // parameters.
        ZoomLevel = aIniFile.ReadInteger (CPublishSection, CZoomId + sIndex, ZoomLevel);
        FitSCHPrintSizeToDoc = aIniFile.ReadBoolean (CPublishSection, CFitSCHPrintSizeToDoc + sIndex, FitSCHPrintSizeToDoc);
        FitPCBPrintSizeToDoc = aIniFile.ReadBoolean (CPublishSection, CFitPCBPrintSizeToDoc + sIndex, FitPCBPrintSizeToDoc);                        
        GenerateNetsInfo = aIniFile.ReadBoolean (CPublishSection, CGenerateNetsInfoId + sIndex, GenerateNetsInfo);
        MarkPins = aIniFile.ReadBoolean (CPublishSection, CMarkPinsId + sIndex, MarkPins);
        MarkNetLabels = aIniFile.ReadBoolean (CPublishSection, CMarkNetLabelsId + sIndex, MarkNetLabels);
        MarkPorts = aIniFile.ReadBoolean (CPublishSection, CMarkPortsId + sIndex, MarkPorts);

    }
}
