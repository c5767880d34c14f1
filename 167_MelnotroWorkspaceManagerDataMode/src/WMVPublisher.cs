using System;
using Melnotro.WorkspaceManager.Core;
using DelphiObjects_Interfaces;
using DXP;
using WS_Interfaces;
using RT_Workspace;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class WMVPublisher : VideoPublisher
    {
        private IVideoPublisherWriter fWmvWriter;

        /// <summary>
        /// The writer is created once per publisher and receives this publisher as its owner.
        /// </summary>
        public WMVPublisher(PublishSettings aPublishSettings, string configurationName, string targetPrefix, OutputGroup aOutputGroup)
        : base(aPublishSettings, configurationName, targetPrefix, aOutputGroup)
        {

            fWmvWriter = DelphiServiceConcentrator.Instance.DelphiObjectFactory().CreateWmvPublisherWriter(this);
        }

        protected override String GetFormatName()
        {
            return "WMV";
        }

        // IDE calls this method to begin appending a new
        // video source file as a page. The physical file
        // format is extension-specific
        //
        // Argument subtitle: the Source::DisplayName
        // contained by the Source that contributed
        // this metafile. The Source is the one that
        // IDE passed to AppendSource.
        // Argument flags: a way to tell publishers about special semantics of 
        // the page. Used by MP4 publisher to decide if there is a need to scale
        // rect coordinates.
        public override bool AppendPage(IMetafile aMetaFile, int pageNumber, int pageCount, string subtitle, TPublisherPageFlags flags)
        {
            return fWmvWriter.AppendPage(aMetaFile, flags);
        }

        // The file format-specific file extension
        protected override String FileExtension()
        {
            return ".WMV";
        }

        // Construct output file name
        protected override bool BeginFile(OutputConfiguration aOutputConfiguration)
        {
            Boolean result;

            result = false;

            if (base.BeginFile(aOutputConfiguration))
            {
                if (fWmvWriter.BeginFile(fOutputFileName))
                {
                    result = true;
                }
            }
            return result;
        }

        // The file format-specific method to
        // begin writing the current output file
        // to disk.
        protected override void EndFile()
        {
            // The base finishes before the writer closes its file.
            base.EndFile();
            fWmvWriter.EndFile();
        }

        // Begin writing an output file that spans
        // multiple configured document Source instances 
        // and multiple pages
        public override bool BeginDocument()
        {
            bool result = fWmvWriter.BeginDocument();

            if (!result)
                return result;

            return base.BeginDocument();
        }
    }
}
