/*
 * Publishes pages as an AVI video by pairing each document, file and page step with a call on a
 * writer that the Delphi object factory creates for this publisher. Pages go straight to the
 * writer, and only the page image and flags are passed, so the page number, count and subtitle are
 * not used here.
 */
using DelphiObjects_Interfaces;
using RT_Workspace;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    class AVIPublisher : VideoPublisher
    {
        IVideoPublisherWriter aAviWriter;

        public AVIPublisher(PublishSettings aPublishSettings, string configurationName, string targetPrefix, OutputGroup aOutputGroup) : base(aPublishSettings, configurationName, targetPrefix, aOutputGroup)
        {
            aAviWriter = DelphiServiceConcentrator.Instance.DelphiObjectFactory().CreateAviPublisherWriter(this);
        }

        protected override string GetFormatName()
        {
            return "AVI";
        }

        public override bool AppendPage(IMetafile aMetaFile, int pageNumber, int pageCount, string subtitle, TPublisherPageFlags flags)
        {
            return aAviWriter.AppendPage(aMetaFile, flags);
        }

        protected override string FileExtension()
        {
            return ".AVI";
        }

        public override bool BeginDocument()
        {
            aAviWriter.BeginDocument();
            return base.BeginDocument();
        }

        /// <summary>
        /// The writer opens fOutputFileName only after the base step succeeds, so the base call has
        /// to come first.
        /// </summary>
        protected override bool BeginFile(OutputConfiguration aOutputConfiguration)
        {
            bool lResult = base.BeginFile(aOutputConfiguration);
            if (lResult)
                lResult = aAviWriter.BeginFile(fOutputFileName);
            return lResult;
        }

        protected override void EndFile()
        {
            base.EndFile();
            aAviWriter.EndFile();
        }
    }
}
