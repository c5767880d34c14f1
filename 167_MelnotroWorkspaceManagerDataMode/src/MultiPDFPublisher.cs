/*
 * Publishes PDF output as one file per output configuration rather than one shared document: each
 * BeginPages/EndPages pair creates, fills and closes a PDF and records its path. Because of that,
 * BeginDocument and EndDocument do nothing, and DisplayDocument opens every recorded file that
 * still exists at its first page. fOutputConfiguration is set in BeginPages only when empty and is
 * cleared in EndPages, marking which configuration is in progress.
 */
using Melnotro.WorkspaceManager.Core;
using DXP;
using System;
using System.IO;

namespace Melnotro.WorkspaceManager.DataModel
{
    class MultiPDFPublisher : PDFPublisher
    {
        private TStringList fGeneratedFiles;

        public MultiPDFPublisher(PublishSettings aPublishSettings, String configurationName, String targetPrefix, OutputGroup aOutputGroup) : base(aPublishSettings, configurationName, targetPrefix, aOutputGroup)
        {
            fGeneratedFiles = new TStringList();
        }

        public override int GeneratedFileCount()
        {
            return fGeneratedFiles.Count;
        }

        public override String GetGeneratedFile(int i)
        {
            return fGeneratedFiles[i];
        }

        public override void BeginPages(OutputConfiguration aOutputConfiguration)
        {
            if (fOutputConfiguration == null)
            {
                fOutputConfiguration = aOutputConfiguration;
            }

            CreateDocument(fCurrentConfigurationName, TargetPrefix, OutputGroup);
            // The file name is the target prefix plus the configuration's view name, with special
            // strings resolved. It is placed under the resolved output path, and forward slashes
            // are turned into backslashes.
            String fOutputPath = PDFSettings.GetOutputPath(fCurrentConfigurationName, TargetPrefix, String.Empty, aOutputConfiguration, OutputGroup);
            string aFileName = TargetPrefix + aOutputConfiguration.ViewName;
            aFileName = ResolveSpecialString(aFileName);
            aFileName = Path.Combine(ResolveString(fOutputPath), aFileName);
            aFileName = aFileName.Replace(@"/", @"\");

            try
            {
                // An IOException while creating the folder is ignored, and the document is still
                // given the name.
                Directory.CreateDirectory(DXP.RtUtils.GetDirectoryName(aFileName));
            }
            catch (IOException)
            {
            }

            fPDFDocument.SetFilename(aFileName);

            fPageCount = 0;
            fPDFDocument.BeginDocument();

            // The find-word and highlight scripts are added to every file, after BeginDocument.
            fPDFDocument.AddJavaScript(CFindWordFuncName, CFindWordFuncBody, CFindWordFuncParams);
            fPDFDocument.AddJavaScript(CHighlightRectFuncName, CHighlightRectFuncBody, CHighlightRectFuncParams);
        }

        public override void EndPages()
        {
            EndPdfDocument();
            fGeneratedFiles.Add(fPDFDocument.GetFilename());
            fOutputConfiguration = null;
        }

        public override bool BeginDocument()
        {
            return true;
        }

        public override void EndDocument()
        {
        }

        public override void DisplayDocument()
        {
            for (int i = 0, count = fGeneratedFiles.Count; i < count; i++)
            {
                if (File.Exists(fGeneratedFiles[i]))
                {
                    Melnotro.WorkspaceManager.Core.DelphiServiceConcentrator.Instance.DelphiObjectFactory().
                        GetPDFPublisherHelper().OpenPDFFile((fGeneratedFiles[i]), 1);
                }
            }
        }
    }
}
