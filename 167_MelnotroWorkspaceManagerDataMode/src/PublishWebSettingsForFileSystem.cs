/*
 * Web publish settings that write to a folder on the file system. OutputDirectory is cloned, saved
 * and loaded next to the shared publish fields, and the index page URL is built from it.
 */
using DXP;
using DXP.Core;
using InterfacesBasic;
using FileUtils;
using RT_ClientServerInterface;
using WS_BasicDeclarations;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel;

///<summary>
///   The settings implementation for file system web publishing
///</summary>
internal class PublishWebSettingsForFileSystem : PublishWebSettings
{

    public ///<summary>Backing field for OutputDirectory property</summary>
        string OutputDirectory { get; set; }

    public PublishWebSettingsForFileSystem (Connective project, Connective aOwnerOutputMedium)
        : base (project, aOwnerOutputMedium)
    {
        OutputDirectory = string.Empty;
    }


    protected override IAdapter DoCreateAdapter()
    {
        return new PublishWebSettingsForFileSystemAdapter  (this);
    }

    public override OutputMediumSettings Clone(OutputMediumSettings aClone)
    {
        // This works because the base Clone returns aClone itself. Like the parent class, aClone
        // must be an instance of this class.
        var mysettings = (PublishWebSettingsForFileSystem)base.Clone (aClone);
        mysettings.OutputDirectory = OutputDirectory;
        return mysettings;
    }

    public override void Export_ToFile(int index, IOptionsWriter aIniFile)
    {

        base.Export_ToFile (index, aIniFile);
        string sIndex = (index).ToString ();
    
        //for backward compatibility reasons this keyword needs to 
        // identify the file system output medium instead of the appropriate value like 
        // eFileSystemOutputMedium
        aIniFile.WriteString (CPublishSection, "WebOutputMediumType" + sIndex, "FS");
        // The directory is stored under an index-suffixed key, together with the FS medium-type
        // marker written above.
        aIniFile.WriteString (CPublishSection, "OutputDirectory" + sIndex, OutputDirectory);
    }

    public override void Import_FromFile(int index, IOptionsReader aIniFile)
    {

        base.Import_FromFile (index, aIniFile);
        string sIndex = (index).ToString ();

        // If the key is missing, the current value is kept, which after construction is the empty
        // string. Unnull turns a null that the reader returns into an empty string.
        OutputDirectory = aIniFile.ReadString (CPublishSection, "OutputDirectory" + sIndex, OutputDirectory).Unnull();
    }

    public override string GetIndexURL()
    {
        // A forward slash is always used as the separator, so an empty OutputDirectory gives
        // /index.html.
        return OutputDirectory + "/index.html";
    }
}
