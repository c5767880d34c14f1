/*
 * Publishes pages as a video through an FFmpeg-backed writer from the Delphi object factory,
 * taking the file extension from the writer and reporting failures to the user. BeginFile runs
 * three checks in order: the writer must accept the configured media format, the base must set up
 * the file, and then the writer must open fOutputFileName. Where the writer fails, an error is
 * shown, and every failure returns false.
 */
using DelphiObjects_Interfaces;
using RT_Workspace;
using Melnotro.WorkspaceManager.Core;
using RT_Root;
using System;
using Melnotro.Edp.Classes.Utils;

namespace Melnotro.WorkspaceManager.DataModel
{
    class FFmpegPublisher : VideoPublisher
    {
        IFFmpegPublisherWriter aFFmpegWriter;

        public FFmpegPublisher(PublishSettings aPublishSettings, string configurationName, string targetPrefix, OutputGroup aOutputGroup) : base(aPublishSettings, configurationName, targetPrefix, aOutputGroup)
        {
            aFFmpegWriter = DelphiServiceConcentrator.Instance.DelphiObjectFactory().CreateFFmpegPublisherWriter(this);
        }

        protected override string GetFormatName()
        {
            return "FFmpeg";
        }

        public override bool AppendPage(IMetafile aMetaFile, int pageNumber, int pageCount, string subtitle, TPublisherPageFlags flags)
        {
            return aFFmpegWriter.AppendPage(aMetaFile, flags);
        }

        protected override string FileExtension()
        {
            // The writer reports a comma-separated list and only the first entry is used, e.g.
            // "mp4,m4v" gives ".mp4".
            string lFileExtensions = aFFmpegWriter.GetFileExtensions();
            int lCommaIndex = lFileExtensions.IndexOf(",");
            if (lCommaIndex >= 0)
            {
                return "." + lFileExtensions.Substring(0, lCommaIndex);
            }
            else
            {
                return "." + lFileExtensions; // contains a single file extension name i.e., mp4
            }
        }

        public override bool BeginDocument()
        {
            aFFmpegWriter.BeginDocument();
            return base.BeginDocument();
        }

        protected override bool BeginFile(OutputConfiguration aOutputConfiguration)
        {
            // The format check comes before base setup, so base setup is never reached when
            // PublishMultimediaSettings.MediaFormat is not found.
            if (!aFFmpegWriter.PrepareBeginFile())
            {
                DXP.Utils.ShowError("Can't find output format '" + PublishMultimediaSettings.MediaFormat + "'", "");
                return false;
            }

            if (!base.BeginFile(aOutputConfiguration))
            {
                return false;
            }

            if (!aFFmpegWriter.BeginFile(fOutputFileName))
            {
                DXP.Utils.ShowError("avformat_alloc_context failed!", "");
                return false;
            }

            return true;
        }

        protected override void EndFile()
        {
            base.EndFile();
            aFFmpegWriter.EndFile();
        }
    }
}
