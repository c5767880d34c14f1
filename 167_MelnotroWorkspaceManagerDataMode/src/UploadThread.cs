/*
 * Uploads a list of published files through the publisher that matches the settings type, and
 * drives a progress dialog on the UI thread. The constructor picks the publisher and stores the
 * file list. Execute logs in, uploads each file in order, stops at the first failure or cancel,
 * and may open the published index page. Dispose deletes the temporary folder and drops the
 * progress dialog. The UI callbacks read fields that Execute sets, such as the progress counter
 * and the error text.
 */
namespace Melnotro.WorkspaceManager.DataModel;

using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Threading;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Dxp.Classes.Utils;
using DialogManager.Interfaces;
using DXP;
using WS_Interfaces;
using System.Windows;

internal class UploadThread : Disposable
{
    private UploadPublisher fUploadPublisher;
    private PublishSettings fUploadSettings;
    private TStringList fFilesList;
    private string fTempDir;
    private bool fOpenAfterUpload;
    private bool fDisplayProgressbar;
    private IWSM_PublishWebProgress fProgressIndicator;
    private int fProgress;

    /// <summary>
    /// filesList is line-separated text, split into entries by TStringList.Text.
    /// </summary>
    public UploadThread(PublishSettings aPublishSettings, string filesList, string tempDir, CancellationToken? cancellationToken)
    {
        fUploadPublisher = null;

        BasicUtils.ObjectSupports(aPublishSettings, out IWSM_PublishWebSettings settings);

        if (aPublishSettings is PublishWebSettingsForFTP)
        {
            fUploadPublisher = new FTPUploadPublisher(settings);
        }
        else if (aPublishSettings is PublishWebSettingsForS3)
        {
            fUploadPublisher = new S3UploadPublisher(settings);
        }
        else if (aPublishSettings is PublishWebSettingsForFileSystem)
        {
            fUploadPublisher = new FSUploadPublisher(settings);
        }
        else if (aPublishSettings is PublishWebSettingsForWebDAV)
        {
            fUploadPublisher = new WebDAVUploadPublisher(settings);
        }
        else
        {
            // Unsupported settings leave the publisher null and the other fields unset, so Execute
            // returns at once and Dispose finds no temp folder and no progress bar to close.
            return;
        }

        fUploadSettings = aPublishSettings;
        fFilesList = new TStringList();
        fFilesList.Text = filesList;
        fTempDir = tempDir;
        fOpenAfterUpload = aPublishSettings.OpenOutput;
        fDisplayProgressbar = true;
        this.cancellationToken = cancellationToken;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (Directory.Exists(fTempDir))
            {
                Directory.Delete(fTempDir, true);
            }

            if (fDisplayProgressbar)
            {
                // Dispatcher.Invoke runs the callback on the UI thread and waits until it
                // completes.
                Application.Current.Dispatcher.Invoke(CloseProgressBar);
            }
        }
        base.Dispose(disposing);
    }

    public void Execute()
    {
        if (fUploadPublisher is null)
        {
            return;
        }

        if (fDisplayProgressbar)
        {
            Application.Current.Dispatcher.Invoke(DisplayProgressBar);
        }

        // The login result is ignored, so a failed login shows up on the first upload instead.
        fUploadPublisher.Login();

        for (int i = 0, iMax = fFilesList.Count; i < iMax; i++)
        {
            // Token cancellation throws OperationCanceledException, while the dialog's cancel
            // button ends the loop without an exception.
            cancellationToken?.ThrowIfCancellationRequested();

            if (fProgressIndicator is not null && fProgressIndicator.CancelPressed())
            {
                return;
            }

            // Progress counts the files finished before this one, so three files report 0, 1 and 2
            // on a 0 to 3 scale.
            fProgress = i;

            if (fDisplayProgressbar)
            {
                Application.Current.Dispatcher.Invoke(UpdateProgressBar);
            }

            if (!fUploadPublisher.UploadFile(fFilesList[i]))
            {
                fErrorMessage = "Unable to upload file: " + fUploadPublisher.GetLastErrorMessage();

                if (fDisplayProgressbar)
                {
                    Application.Current.Dispatcher.Invoke(DisplayErrorMessage);
                }

                // After the first failure the remaining files are skipped and the index page is
                // not opened.
                return;
            }
        }

        cancellationToken?.ThrowIfCancellationRequested();

        if (!fOpenAfterUpload)
        {
            return;
        }

        var indexUrl = fUploadPublisher.GetIndexURL();
        if (string.IsNullOrEmpty(indexUrl))
        {
            return;
        }

        // Starting the URL through the shell hands it to the default browser.
        ProcessHelper.SafeStartProcess(new ProcessStartInfo(indexUrl) { UseShellExecute = true });
    }

    private void DisplayProgressBar()
    {
        fProgressIndicator = BasicUtils.TheWorkspace.DialogManager.CreatePublishWebProgress();
        fProgressIndicator.SetProgressBounds(0, fFilesList.Count);
        fProgressIndicator.Show();
    }

    private void UpdateProgressBar()
    {
        fProgressIndicator?.UpdateProgressBar(fProgress);
    }

    /// <summary>
    /// Only drops the reference to the dialog.
    /// </summary>
    private void CloseProgressBar()
    {
        fProgressIndicator = null;
    }

    private void DisplayErrorMessage()
    {
        PublishUtils.HandleWebPublishErrorMessage(fErrorMessage);
    }

    private string fErrorMessage;
    private CancellationToken? cancellationToken;
}
