/*
 * Publishes generated files to an Amazon S3 bucket through a native helper obtained from the
 * Delphi service factory. The constructor creates a native account handle from the settings. Every
 * upload and the connection test then build a stored object against that handle, export it with
 * replace-on-duplicate, and release it in a finally block. Dispose releases the account handle.
 * Failures are stored in the inherited last-error message instead of being thrown.
 */
namespace Melnotro.WorkspaceManager.DataModel;

using System;
using System.IO;
using Melnotro.Dxp.Classes.Utils;
using DelphiObjects_Interfaces;
using DialogManager.Interfaces;
using RT_Workspace;
using WS_Interfaces;

internal class S3UploadPublisher : UploadPublisher
{
    /// <summary>
    /// Native account handle created in the constructor and shared by every stored object this
    /// publisher makes; it is set to zero on disposal.
    /// </summary>
    private IntPtr fAmazonAccount;
    private IWSM_PublishWebSettingsForS3 fS3Settings;

    public S3UploadPublisher(IWSM_PublishWebSettings aSettings)
    {
        fS3Settings = (IWSM_PublishWebSettingsForS3)aSettings;
        fAmazonAccount = Core.DelphiServiceConcentrator.Instance.DelphiObjectFactory().GetAmazonS3Helper()
            .CreateAmazonAccount(fS3Settings.GetAccountName(), fS3Settings.GetSecretKey(), fS3Settings.GetAccessKey(),
                fS3Settings.GetKeyPrefix());
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // The account is released only on explicit disposal, after all stored objects made
            // from it have already been released by their own finally blocks.
            Core.DelphiServiceConcentrator.Instance.DelphiObjectFactory().GetAmazonS3Helper()
                .ReleaseObject(fAmazonAccount);
            fAmazonAccount = IntPtr.Zero;
        }

        base.Dispose(disposing);
    }

    public override string GetIndexURL()
    {
        if (!fS3Settings.GetOpenOutput())
        {
            return string.Empty;
        }

        return "http://" + fS3Settings.GetBucket() + ".s3.amazonaws.com/" + fS3Settings.GetKeyPrefix() + "index.html";
    }

    public override bool UploadFile(string aFileName)
    {
        var isOk = false;
        // The object name is the text after the last backslash, so "C:\out\a.html" gives "a.html";
        // with no backslash LastIndexOf gives -1 and the whole name is used.
        var slashPos = aFileName.LastIndexOf("\\");
        var objectName = aFileName[(slashPos + 1)..];
        try
        {
            var s3Helper = Core.DelphiServiceConcentrator.Instance.DelphiObjectFactory().GetAmazonS3Helper();
            var storedObject = s3Helper.CreateNewStoredObjectForFile(fAmazonAccount, fS3Settings.GetBucket(), aFileName,
                objectName, 0);
            try
            {
                double percentTransfered = 0;
                isOk = s3Helper.ExportToRepository(storedObject, fAmazonAccount, ref percentTransfered,
                    TAmazonPolicy.DuplicatePolicy_Replace, new TAmazonFlags(new TAmazonFlag[1]));
                if (!isOk)
                {
                    // The helper keeps the error per stored object, so it must be read before the
                    // object is released below.
                    fLastErrorMessage = s3Helper.GetLastConnectionError(storedObject);
                }
            }
            finally
            {
                s3Helper.ReleaseObject(storedObject);
            }
        }
        catch (Exception e)
        {
            fLastErrorMessage = e.Message;
            return isOk;
        }

        return isOk;
    }

    /// <summary>
    /// Nothing to do here, since the credentials already went into the account handle in the
    /// constructor.
    /// </summary>
    public override bool Login()
    {
        return true;
    }

    /// <summary>
    /// Checks the settings by uploading a small local test file under a fixed object name and then
    /// deleting that object; the object is deleted only when the upload succeeded.
    /// </summary>
    public override bool ConnectionParamsOK()
    {
        var testFileName = Path.Combine(DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroSystem(),
            @"WebPublish\TEST_S3_UPLOAD");
        using (var stream = new StreamWriter(testFileName, false))
        {
            stream.WriteLine("TEST");
        }

        var isOk = false;
        try
        {
            var s3Helper = Core.DelphiServiceConcentrator.Instance.DelphiObjectFactory().GetAmazonS3Helper();
            var storedObject = s3Helper.CreateNewStoredObjectForFile(fAmazonAccount, fS3Settings.GetBucket(),
                testFileName, "TEST_S3_UPLOAD", 0);
            try
            {
                double percentTransfered = 0;
                isOk = s3Helper.ExportToRepository(storedObject, fAmazonAccount, ref percentTransfered,
                    TAmazonPolicy.DuplicatePolicy_Replace);
                if (!isOk)
                {
                    fLastErrorMessage = s3Helper.GetLastConnectionError(storedObject);

                    return isOk;
                }

                s3Helper.DeleteFromRepository(storedObject, fAmazonAccount);
            }
            finally
            {
                s3Helper.ReleaseObject(storedObject);
            }
        }
        catch (Exception e)
        {
            fLastErrorMessage = e.Message;
            return isOk;
        }
        finally
        {
            // Runs on every path, including the early returns, so the local test file never
            // outlives the check.
            File.Delete(testFileName);
        }

        return isOk;
    }

    /// <summary>
    /// Always agrees, so existing objects are overwritten, in line with the replace policy used on
    /// export.
    /// </summary>
    public override bool ConfirmOverwrite(DXP.TStringList aFileNames)
    {
        return true;
    }
}
