/*
 * Holds the URL, user name and password of a WebDAV publishing target, copies them on Clone, and
 * saves and loads them as indexed keys in the publish section of an options file. The password
 * goes through the client API's encryption helpers on the way out and on the way back in.
 */
namespace Melnotro.WorkspaceManager.DataModel;

internal class PublishWebSettingsForWebDAV(Connective project, Connective aOwnerOutputMedium) : PublishWebSettings(project, aOwnerOutputMedium)
{
    public string FUrl { get; set; }
    public string FUsername { get; set; }
    public string FPassword { get; set; }

    protected override WS_Interfaces.IAdapter DoCreateAdapter()
    {
        return new PublishWebSettingsForWebDAVAdapter(this);
    }

    public override string GetIndexURL()
    {
        return string.Empty;
    }

    public override OutputMediumSettings Clone(OutputMediumSettings aClone)
    {
        // The cast throws InvalidCastException unless base.Clone returns an instance of this
        // class.
        PublishWebSettingsForWebDAV c = (PublishWebSettingsForWebDAV)base.Clone(aClone);
        c.FUrl = FUrl;
        c.FUsername = FUsername;
        c.FPassword = FPassword;
        return c;
    }
    public override void Export_ToFile(int index, RT_ClientServerInterface.IOptionsWriter aIniFile)
    {
        base.Export_ToFile(index, aIniFile);

        // Keys carry the index as a suffix, so index 2 writes "URL2", "UserName2" and "Password2",
        // letting several media share one section.
        string suffix = index.ToString();
        aIniFile.WriteString(CPublishSection, "WebOutputMediumType" + suffix, "WebDAV");
        aIniFile.WriteString(CPublishSection, "URL" + suffix, FUrl);
        aIniFile.WriteString(CPublishSection, "UserName" + suffix, FUsername);
        aIniFile.WriteString(CPublishSection, "Password" + suffix, DXP.GlobalVars.ClientAPI.GetEncryptUtils().EncryptPassword(FPassword));
    }
    public override void Import_FromFile(int index, RT_ClientServerInterface.IOptionsReader aIniFile)
    {
        base.Import_FromFile(index, aIniFile);

        string suffix = index.ToString();
        // The current value is the fallback when a key is absent, and Unnull is applied to what is
        // read.
        FUrl = DXP.StringUtils.Unnull(aIniFile.ReadString(CPublishSection, "URL" + suffix, FUrl));
        FUsername = DXP.StringUtils.Unnull(aIniFile.ReadString(CPublishSection, "UserName" + suffix, FUsername));
        FPassword = DXP.GlobalVars.ClientAPI.GetEncryptUtils().DecryptPassword(DXP.StringUtils.Unnull(aIniFile.ReadString(CPublishSection, "Password" + suffix, FPassword)));
    }
}
