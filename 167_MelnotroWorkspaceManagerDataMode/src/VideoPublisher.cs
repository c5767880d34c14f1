/*
 * Base for publishers that write pages to video files, either one file for the whole document or
 * one file per output configuration. When MultiFile is off, BeginDocument opens the single file
 * and EndDocument finishes it. When it is on, each BeginPages and EndPages pair does this instead.
 * Each finished file name is added to the generated files list, and every frame size is forced to
 * even dimensions.
 */
namespace Melnotro.WorkspaceManager.DataModel;

using System.IO;
using DelphiObjects_Interfaces;
using DXP;
using RT_Outputs;
using WS_Interfaces;

internal abstract class VideoPublisher : MultimediaPublisher, IVideoPublisher
{
    protected string fOutputFileName;

    protected abstract string FileExtension();

    public VideoPublisher(PublishSettings aPublishSettings, string configurationName, string targetPrefix,
        OutputGroup aOutputGroup)
        : base(aPublishSettings, configurationName, targetPrefix, aOutputGroup)
    {
        fOutputFileName = string.Empty;
    }

    public override bool BeginDocument()
    {
        // In multi-file mode nothing is opened here, so the result is true without touching the
        // disk.
        return PublishMultimediaSettings.MultiFile || BeginFile(null);
    }

    public override void EndDocument()
    {
        if (!PublishMultimediaSettings.MultiFile)
        {
            EndFile();
        }
    }

    public override void BeginPages(OutputConfiguration aOutputConfiguration)
    {
        if (PublishMultimediaSettings.MultiFile)
        {
            BeginFile(aOutputConfiguration);
        }
    }

    public override void EndPages()
    {
        if (PublishMultimediaSettings.MultiFile)
        {
            EndFile();
        }
    }

    protected virtual bool BeginFile(OutputConfiguration aOutputConfiguration)
    {
        fOutputFileName = GenerateOutputFileName(aOutputConfiguration);

        string folder = System.IO.Path.GetDirectoryName(fOutputFileName);
        // CreateDirectory does nothing if the folder already exists; the check that follows
        // catches a folder that still does not exist.
        Directory.CreateDirectory(folder);
        if (!Directory.Exists(folder))
        {
            Utils.ShowError("Can't create folder " + folder, "");
            return false;
        }

        // Each new file starts again at its first page.
        fFirstPage = true;
        return true;
    }

    protected virtual void EndFile()
    {
        fGeneratedFiles.Add(fOutputFileName);
    }

    protected override void GetOutputDimensions(int imageWidth, int imageHeight, out int targetWidth,
        out int targetHeight, out int x, out int y, out int w, out int h)
    {
        base.GetOutputDimensions(imageWidth, imageHeight, out targetWidth, out targetHeight, out x, out y, out w, out h);
        // Clearing the lowest bit rounds down to an even number, e.g. 1921 becomes 1920 and 1080
        // stays 1080.
        targetWidth &= -2;
        targetHeight &= -2;
    }

    private string GenerateOutputFileName(OutputConfiguration aOutputConfiguration)
    {
        if (PublishMultimediaSettings.MultiFile)
        {
            // In multi-file mode the file is named after the configuration's view name, with bad
            // path characters replaced by '_', and any extension is replaced, e.g. view "Sheet1"
            // with ".avi" gives Sheet1.avi in the output path.
            string path = PublishMultimediaSettings.GetOutputPath(fCurrentConfigurationName, string.Empty,
                string.Empty, aOutputConfiguration, OutputGroup);
            string fileName = null;
            if (aOutputConfiguration is not null)
            {
                fileName = Path.Combine(path, DXP.RtUtils.RemoveBadCharactersFromPath(aOutputConfiguration.ViewName, '_'));
            }

            if (!string.IsNullOrEmpty(FileExtension()))
            {
                fileName = Path.ChangeExtension(fileName, FileExtension());
            }

            return fileName;
        }

        // Single-file mode takes the output path built with the target prefix as the file name.
        return PublishMultimediaSettings.GetOutputPath(fCurrentConfigurationName, TargetPrefix, string.Empty,
            aOutputConfiguration, OutputGroup);
    }

    /// <summary>
    /// Video output adds no table-of-contents entries.
    /// </summary>
    public override void AppendTOC(ITOCNode aTOCRootNode, int aPageIndexOffset)
    {}

    public bool GetFirstPage()
    {
        return fFirstPage;
    }

    void IVideoPublisher.GetOutputDimensions(int argImageWidth, int argImageHeight, out int argTargetWidth,
        out int argTargetHeight,
        out int argx, out int argy, out int argW, out int argH)
    {
        // Forwards to the virtual method, so the even rounding also applies to callers that use
        // the interface.
        GetOutputDimensions(argImageWidth, argImageHeight, out argTargetWidth, out argTargetHeight, out argx, out argy,
            out argW, out argH);
    }

    public void SetFirstPage(bool argValue)
    {
        fFirstPage = argValue;
    }

    public IWSM_PublishMultimediaSettings Settings()
    {
        BasicUtils.ObjectSupports(PublishMultimediaSettings, out IWSM_PublishMultimediaSettings settings);
        return settings;
    }
}
