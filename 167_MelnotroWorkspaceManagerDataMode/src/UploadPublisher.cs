/*
 * Common base for upload targets: each subclass implements login, upload, connection test,
 * overwrite confirmation and index URL. Failures go into a shared message read through
 * GetLastErrorMessage.
 */
namespace Melnotro.WorkspaceManager.DataModel;

using DXP;
using WS_Interfaces;

internal abstract class UploadPublisher : AbstractObject
{
    protected string fLastErrorMessage;

    public UploadPublisher() : base(null)
    {
    }

    protected override IAdapter DoCreateAdapter()
    {
        return new UploadPublisherAdapter(this);
    }

    public abstract string GetIndexURL();

    public abstract bool UploadFile(string aFileName);

    public abstract bool Login();

    public abstract bool ConnectionParamsOK();

    public abstract bool ConfirmOverwrite(TStringList aFileNames);

    /// <summary>
    /// Returns null until a subclass records an error.
    /// </summary>
    public string GetLastErrorMessage()
    {
        return fLastErrorMessage;
    }
}
