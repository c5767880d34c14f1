/*
 * Publishes pages as one PDF file each in a temporary folder, builds a collapsible HTML tree as a
 * table of contents linking to them, and hands all files to a background upload at the end.
 * BeginDocument opens TOC.html and registers fixed support files, AppendPage writes numbered PDFs,
 * AppendTOC and AppendTOC_HTML append list items for TOC nodes, and EndDocument closes the TOC and
 * starts the upload. fFilesList collects every path to upload and fPageCount numbers the PDFs.
 * BeginDocument must run before the other calls, since they write to tocFile and TempFolder.
 */
using Melnotro.DotNetSupport;
using Melnotro.WorkspaceManager.Core;
using DelphiObjects_Interfaces;
using DXP;
using static DXP.Types;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using RT_Outputs;
using RT_Workspace;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// This publisher generates an individual PDF file for each page, alongside
    /// a table of contents expressed as an HTML web page.
    /// </summary>
    internal class WebPublisher : Publisher
    {
        /// <summary>
        /// Index passed to GetDeviceCaps for the device's horizontal pixels per logical inch
        /// (LOGPIXELSX).
        /// </summary>
        private const int LogPixelsX = 88;

        /// <summary>
        /// Count of PDF pages written so far; also the number used to name the next PDF.
        /// </summary>
        private int fPageCount;
        private StreamWriter tocFile;
        public string TempFolder { get; private set; }
        /// <summary>
        /// Every file the upload sends, in the order added: support files, the TOC, each page PDF
        /// and any loaded HTML files.
        /// </summary>
        private TStringList fFilesList;

        public WebPublisher(PublishSettings aPublishSettings, String configurationName, String targetPrefix, OutputGroup aOutputGroup)
            : base(aPublishSettings, configurationName, targetPrefix, aOutputGroup)
        {
            fFilesList = new TStringList();
        }

        public override Boolean BeginDocument()
        {
            // Page numbering restarts at 0, so the first page of this document is written as
            // 0.pdf.
            fPageCount = 0;
            // Static support files are read from the system folder, while the TOC and generated
            // PDFs go into the application data folder.
            String webFolder = Path.Combine(GlobalVars.ClientAPI.SpecialFolder_MelnotroSystem(), "WebPublish");
            TempFolder = Path.Combine(GlobalVars.ClientAPI.SpecialFolder_MelnotroApplicationData(), "WebPublish");
            Directory.CreateDirectory(this.TempFolder);
            String tocFileName = Path.Combine(this.TempFolder, "TOC.html");
            // false overwrites any TOC.html left from an earlier run rather than appending to it.
            this.tocFile = new StreamWriter(tocFileName, false);
            this.tocFile.WriteLine("<html><body>");
            this.tocFile.WriteLine("<script type=\"text/javascript\" src=\"simpletreemenu.js\" ></script>");
            this.tocFile.WriteLine("<link rel=\"stylesheet\" type=\"text/css\" href=\"simpletree.css\" />");
            this.tocFile.WriteLine("<ul id=\"treemenu1\" class=\"treeview\" style=\"padding-left: 0px;margin-left:0px;\">");
            fFilesList.Add(Path.Combine(webFolder, "index.html"));
            fFilesList.Add(Path.Combine(webFolder, "banner.html"));
            fFilesList.Add(tocFileName);
            fFilesList.Add(Path.Combine(webFolder, "simpletreemenu.js"));
            fFilesList.Add(Path.Combine(webFolder, "simpletree.css"));
            fFilesList.Add(Path.Combine(webFolder, "closed.gif"));
            fFilesList.Add(Path.Combine(webFolder, "open.gif"));
            fFilesList.Add(Path.Combine(webFolder, "list.gif"));
            fFilesList.Add(Path.Combine(webFolder, "BOMDOC.gif"));
            fFilesList.Add(Path.Combine(webFolder, "SCHDOC.gif"));
            fFilesList.Add(Path.Combine(webFolder, "PCBDOC.gif"));
            fFilesList.Add(Path.Combine(webFolder, "Folder.gif"));
            fFilesList.Add(Path.Combine(webFolder, "header_logo.gif"));
            return true;
        }
        public override void EndDocument()
        {
            // Closes the list and script markup opened in BeginDocument; the TOC must be complete
            // and closed here because it is one of the files uploaded.
            this.tocFile.WriteLine("</ul>");
            this.tocFile.WriteLine("<script type=\"text/javascript\">");
            this.tocFile.WriteLine("ddtreemenu.createTree(\"treemenu1\", true, 4);");
            this.tocFile.WriteLine("</script>");
            this.tocFile.WriteLine("</body></html>");
            this.tocFile.Close();

            IWSM_PublishWebSettings webSettings;
            BasicUtils.ObjectSupports<IWSM_PublishWebSettings>(fPublishSettings, out webSettings);

            UploadPublisher fServer;
            // The uploader class is picked from the concrete settings type; any other settings
            // type ends the method without uploading.
            if (fPublishSettings is PublishWebSettingsForFTP)
            {
                fServer = new FTPUploadPublisher(webSettings);
            }
            else if (fPublishSettings is PublishWebSettingsForS3)
            {
                fServer = new S3UploadPublisher(webSettings);
            }
            else if (fPublishSettings is PublishWebSettingsForFileSystem)
            {
                fServer = new FSUploadPublisher(webSettings);
            }
            else if (fPublishSettings is PublishWebSettingsForWebDAV)
            {
                fServer = new WebDAVUploadPublisher(webSettings);
            }
            else return;

            // A failed login reports the server's last error and stops before any upload.
            if (!fServer.Login())
            {
                PublishUtils.HandleWebPublishErrorMessage("Unable to connect to server: " + fServer.GetLastErrorMessage());
                fServer = null;
                return;
            }

            // When overwrite prompting is on and the user declines, the output is not opened and
            // nothing is uploaded.
            if (fPublishSettings.PromptOverwrite && !fServer.ConfirmOverwrite(fFilesList))
            {
                fPublishSettings.OpenOutput = false;
                fServer = null;
                return;
            }

            //finished comparing environments.
            fServer = null;
            //set upload information
            var lTempFolder = this.TempFolder;
            // Values are copied into locals so the background task works from the temp folder path
            // and the Text form of the file list rather than this publisher's fields.
            var lFilesList = fFilesList.Text;
            PublishWebSettings lWebSettings = null;
            if (fPublishSettings is PublishWebSettingsForFTP)
            {
                lWebSettings = new PublishWebSettingsForFTP(fPublishSettings.Project, fPublishSettings.OwnerOutputMedium);
            }
            else if (fPublishSettings is PublishWebSettingsForS3)
            {
                lWebSettings = new PublishWebSettingsForS3(fPublishSettings.Project, fPublishSettings.OwnerOutputMedium);
            }
            else if (fPublishSettings is PublishWebSettingsForFileSystem)
            {
                lWebSettings = new PublishWebSettingsForFileSystem(fPublishSettings.Project, fPublishSettings.OwnerOutputMedium);
            }
            else if (fPublishSettings is PublishWebSettingsForWebDAV)
            {
                lWebSettings = new PublishWebSettingsForWebDAV(fPublishSettings.Project, fPublishSettings.OwnerOutputMedium);
            }
            else return;
            // The upload uses a clone of the settings built on a fresh settings object of the same
            // concrete type.
            var lPublishSettings = (PublishSettings)fPublishSettings.Clone(lWebSettings);
            // The token source cancels itself 120000 ms, two minutes, after it is created.
            var cts = new CancellationTokenSource(120000);

            var task = new Task(() =>
            {
                using (var uploader = new UploadThread(lPublishSettings, lFilesList, lTempFolder, cts.Token))
                {
                    uploader.Execute();
                }
            }, cts.Token, TaskCreationOptions.LongRunning);

            // Runs once the task finishes in any state; it disposes the token source and, if the
            // task ended canceled, shows the timeout message through the WPF dispatcher on the UI
            // thread.
            var continuation = task.ContinueWith(t =>
            {
                cts.Dispose();
                if (t.IsCanceled)
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        Utils.ShowInfo("Publish to web upload terminated after 2 minutes of inactivity", String.Empty);
                    });
                }
            });

            // The task is started without waiting, so EndDocument returns while the upload runs in
            // the background.
            task.Start();
        }

        // IDE retrieves the number of files that
        // this publisher generated
        public override int GeneratedFileCount()
        {
            // Reports no generated files to the IDE.
            return 0;
        }

        // IDE uses this to get the name
        // (including path) of the file created
        // at the specified index.
        public override String GetGeneratedFile(int i)
        {
            return String.Empty;
        }

        public override void DisplayDocument()
        {

        }

        protected override String GetFormatName()
        {
            return "Web";
        }

        /// <summary>
        /// Adds an HTML file to the upload list; AppendTOC_HTML links its nodes to whichever file
        /// was added last, so this must be called first.
        /// </summary>
        public void LoadHTMLDocument(String htmlFileName)
        {
            this.fFilesList.Add(htmlFileName);
        }

        public override void AppendTOC(ITOCNode aTOCRootNode, Int32 aAddedPageCount)
        {
            base.AppendTOC(aTOCRootNode, aAddedPageCount);

            // The offset turns node page indices, counted within the batch just added, into
            // overall PDF numbers: with 5 pages already written and 3 added, fPageCount is 8, the
            // offset is 5, and page index 0 links to 5.pdf.
            TranslateNodes(aTOCRootNode, fPageCount - aAddedPageCount, 0, false);
        }
        public void AppendTOC_HTML(ITOCNode aTOCRootNode, Int32 aAddedPageCount)
        {
            // Links every written node in this tree to the last entry of fFilesList instead of to
            // a PDF.
            TranslateNodes(aTOCRootNode, fPageCount - aAddedPageCount, 0, true);
        }
        public override void BeginPages(OutputConfiguration aOutputConfiguration)
        {
        }

        public override void EndPages()
        {
        }

        public override Boolean AppendPage(IMetafile aMetaFile, int pageNumber, int pageCount, string subtitle, TPublisherPageFlags flags)
        {
            // Named from fPageCount before it is incremented, so pages become 0.pdf, 1.pdf and so
            // on, matching the links TranslateNodes writes.
            string pdfFileName = Path.Combine(this.TempFolder,
                this.fPageCount.ToString() + ".pdf");
            var pdfDocument = DelphiServiceConcentrator.Instance.DelphiObjectFactory().GetPDFPublisherHelper()
                .CreatePDFDocument(pdfFileName, TPDFVersion.pdfVerDefault, TPDFACompliance.pdfaDisabled);
            pdfDocument.SetTitle(subtitle);

            if (GlobalVars.Client?.GetDXPPortal() != null)
                pdfDocument.SetAuthor(GlobalVars.Client?.GetDXPPortal().FullName());
            else
                pdfDocument.SetAuthor(String.Empty);
            pdfDocument.SetSubject(String.Empty);
            pdfDocument.SetKeywords("Melnotro");
            pdfDocument.SetCreator(GlobalVars.Client.GetProductName());
            pdfDocument.BeginDocument();
            pdfDocument.GetPage(0).SetPageSize_MetaMM(aMetaFile.GetMMWidth(), aMetaFile.GetMMHeight());
            // Portrait only when taller than wide; a square page is treated as landscape.
            if (aMetaFile.GetMMHeight() > aMetaFile.GetMMWidth())
                pdfDocument.GetPage(0).SetOrientation(TPDFPageOrientation.poPortrait);
            else
                pdfDocument.GetPage(0).SetOrientation(TPDFPageOrientation.poLandscape);

            double scale = this.CalculatePageScale(aMetaFile.GetWidth(),
                aMetaFile.GetHeight(), pdfDocument.GetPage(0));
            pdfDocument.GetPage(0).PlayMetaFile(aMetaFile, 0, 0, scale, scale, false);
            pdfDocument.EndDocument();
            // The PDF path joins the upload list only after the document has been ended.
            fFilesList.Add(pdfDocument.GetFilename());
            pdfDocument = null;
            this.fPageCount++;
            return true;
        }

        private int TranslateNodes(ITOCNode aTOCNode, Int32 aPageIndexOffset, Int32 depth, bool aIsHTMLFile)
        {
            // Components and document-internal items get no list item of their own, but their
            // children are still visited.
            bool isActualNode = false;
            if (aTOCNode.GetState_Kind() != TTOCObjectKind.tok_DocInternalItem)
            {
                if (!aTOCNode.GetState_IsComponent())
                {
                    isActualNode = true;
                }
            }

            bool hasChildren = false;
            // A node counts as having children only if its first child is not a component; this
            // picks the closed or list icon and decides whether a nested ul is written.
            if (aTOCNode.GetState_ChildCount() > 0 && aTOCNode.GetState_Kind() != TTOCObjectKind.tok_DocInternalItem)
            {
                if (!aTOCNode.GetState_Children(0).GetState_IsComponent())
                {
                    hasChildren = true;
                }
            }

            // t holds depth + 1 spaces of indentation for the item's lines.
            string t = String.Empty;
            for (int j = 0; j <= depth; j++)
                t = t + " ";
            if (isActualNode)
            {
                if (depth == 0)
                {
                    this.tocFile.WriteLine(t + "<li style=\"padding-left: 0px\">");
                }
                else
                {
                    this.tocFile.WriteLine(t + "<li>");
                }

                if (hasChildren)
                {
                    this.tocFile.WriteLine("<img src=\"closed.gif\"/>");
                }
                else
                {
                    this.tocFile.WriteLine("<img src=\"list.gif\"/>");
                }

                String nodeText;
                if (String.IsNullOrEmpty(aTOCNode.GetState_DisplayName()))
                {
                    nodeText = "Untitled";
                }
                else
                {
                    nodeText = aTOCNode.GetState_DisplayName();
                }

                string link;
                if (aTOCNode.GetState_Kind() == TTOCObjectKind.tok_Doc_MixedSignalSim)
                {
                    link = "BOMDOC.gif";
                }
                else if (aTOCNode.GetState_Kind() == TTOCObjectKind.tocPCB)
                {
                    link = "PCBDOC.gif";
                }
                else if (aTOCNode.GetState_Kind() == TTOCObjectKind.tocSch)
                {
                    link = "SCHDOC.gif";
                }
                else
                {
                    link = "Folder.gif";
                }

                this.tocFile.WriteLine("<img src=\"" + link + "\">");
                if (!aIsHTMLFile)
                {
                    this.tocFile.WriteLine("<a href=\"" + (aTOCNode.GetState_PageIndex() + aPageIndexOffset) + ".pdf\" target=\"documentview\">" + nodeText +
                          "</a>");
                }
                else
                {
                    // In HTML mode the link target is the file name of the last entry in
                    // fFilesList.
                    var htmlName = Path.GetFileName(fFilesList[fFilesList.Count - 1]);
                    this.tocFile.WriteLine("<a href=\"" + htmlName + "\" target=\"documentview\">" + nodeText +
                                          "</a>");
                }
                if (aTOCNode.GetState_IsComponent())
                {
                    this.tocFile.WriteLine(" - Component");
                }

                // Children of a written item are indented one level deeper.
                depth++;
            }

            if (hasChildren & isActualNode)
            {
                this.tocFile.WriteLine(t + "<ul>");
            }
            for (int j = 0, cnt = aTOCNode.GetState_ChildCount(); j < cnt; j++)
            {
                // Each child's returned depth is fed to the next child, so it shapes the
                // indentation and the depth-0 padding style of later siblings.
                depth = this.TranslateNodes(aTOCNode.GetState_Children(j), aPageIndexOffset, depth, aIsHTMLFile);
            }
            if (hasChildren & isActualNode)
                this.tocFile.WriteLine(t + "</ul>");
            if (isActualNode)
                this.tocFile.WriteLine(t + "</li>");
            return depth;
        }
        /// <summary>
        /// Returns one scale factor that fits the metafile inside the page while keeping its aspect
        /// ratio: e.g. a 1000 by 1000 metafile on an 800 by 600 page with resolution scale 1 gives
        /// min(0.8, 0.6) = 0.6.
        /// </summary>
        private double CalculatePageScale(int aMetaFileWidth, int aMetaFileHeight, IPDFPageWrapper aPage)
        {
            double resolutionScale, result;

            resolutionScale = this.GetPDFScale(aPage.GetOwner());
            result = Math.Min(aPage.GetWidth() / (aMetaFileWidth * resolutionScale),
                aPage.GetHeight() / (aMetaFileHeight * resolutionScale));
            return result;
        }

        /// <summary>
        /// Ratio of the PDF document's resolution to the horizontal pixels per inch of the device
        /// context it uses.
        /// </summary>
        private double GetPDFScale(IPDFDocumentWrapper aPDFDocument)
        {
            return aPDFDocument.GetResolution() / (double)WindowsAPI.GetDeviceCaps(aPDFDocument.GetUsedDC(), LogPixelsX);
        }
    }
}
