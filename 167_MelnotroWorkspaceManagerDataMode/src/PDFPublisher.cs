/*
 * Builds a single PDF through a document wrapper by appending pages drawn from metafiles, 3D model
 * pages and imported PDF files, then adds links, popups, outlines and hidden search text. Each
 * appended page stores its generated page, source document, data model and coordinate rectangles
 * in a parallel array indexed by page. Later steps use that record to turn schematic object bounds
 * into PDF rectangles. Jumps are grouped by source rectangle: a rectangle with one target gets a
 * go-to-page action, and one with several gets a JavaScript popup menu. BeginDocument opens the
 * file and registers the scripts, BeginPages and EndPages bracket each configuration's appends,
 * and EndDocument adds text-frame and note links once every page exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DelphiObjects_Interfaces;
using RT_Workspace;
using DXP;
using WS_Interfaces;
using RT_Outputs;
using RT_CommonInterfaces;
using Basic;
using Rt_Schematic;
using Rt_UnifiedDataModel;
using System.IO;
using Melnotro.WorkspaceManager.Core;

using rt_basic;
using CH = Rt_Schematic.ISch_CrossReferenceObject;


namespace Melnotro.WorkspaceManager.DataModel
{
	class PDFPublisher : Publisher
	{
		#region Fields

		/// <summary>
		/// Line separator used to join the embedded JavaScript bodies below.
		/// </summary>
		private const string CNewLine = "\r\n";

        /// <summary>
        /// Index passed to GetDeviceCaps for the device's logical pixels per inch horizontally,
        /// used when scaling metafiles onto PDF pages.
        /// </summary>
        private const int LogPixelsX = 88;
        /// <summary>
        /// GetDeviceCaps index for the vertical logical pixels per inch, the Y counterpart of
        /// LogPixelsX.
        /// </summary>
        private const int LogPixelsY = 90;

        /// <summary>
        /// Name under which the word-search script is registered; SetupActionForNode builds calls
        /// to it by this name, so the two must stay in step.
        /// </summary>
        public const string CFindWordFuncName = "_FindWord";
		/// <summary>
		/// Script body: first selects word 0 of the page, then walks the page's words and selects
		/// the first one equal to wordToFind. When no word matches, word 0 stays selected.
		/// </summary>
		public const string CFindWordFuncBody =
			"this.selectPageNthWord(pageIndex, 0, bScroll=false);" + CNewLine +
			"var numWords = this.getPageNumWords(pageIndex);" + CNewLine +
			"for (var nWord = 0; nWord < numWords; nWord++)" + CNewLine +
			"{" + CNewLine +
			"    var matchWord = this.getPageNthWord(pageIndex, nWord, true);" + CNewLine +
			"    if ( matchWord == wordToFind)" + CNewLine +
			"    {" + CNewLine +
			"        this.selectPageNthWord(pageIndex, nWord, bScroll=false);" + CNewLine +
			"        break;" + CNewLine +
			"    }" + CNewLine +
			"}";
		/// <summary>
		/// Parameter list of the word-search script; callers pass a page index and then a quoted
		/// word.
		/// </summary>
		public const string CFindWordFuncParams = "pageIndex, wordToFind";

		public const string CHighlightRectFuncName = "_HighlightRect";
		/// <summary>
		/// Script body: uses the inverted rotation matrix to map each word's quad points back to
		/// unrotated page space, takes the min and max of the even entries as left and right and of
		/// the odd entries as top and bottom, and skips words that do not overlap the given
		/// rectangle. Of the overlapping words it selects the one with the smallest sum of absolute
		/// edge differences. A later word replaces the best only when strictly closer, so ties keep
		/// the earlier word.
		/// </summary>
		public const string CHighlightRectFuncBody =
			"this.selectPageNthWord(pageIndex, 0, bScroll=false);                                                 " + CNewLine +
			"var lastDist = -1.0;                                                                                 " + CNewLine +
			"var lastIndex = -1;                                                                                  " + CNewLine +
			"var matInv = (new Matrix2D).fromRotated(this, pageIndex).invert();                                   " + CNewLine +
			"for (var i = 0; i < this.getPageNumWords(pageIndex); i++) {                                          " + CNewLine +
			"    var quads = matInv.transform(this.getPageNthWordQuads(pageIndex, i)).toString().split(\",\");      " + CNewLine +
			"    var qLeft = Math.min(Math.min(quads[0], quads[2]), Math.min(quads[4], quads[6]));                " + CNewLine +
			"    var qRight = Math.max(Math.max(quads[0], quads[2]), Math.max(quads[4], quads[6]));               " + CNewLine +
			"    var qTop = Math.min(Math.min(quads[1], quads[3]), Math.min(quads[5], quads[7]));                 " + CNewLine +
			"    var qBottom = Math.max(Math.max(quads[1], quads[3]), Math.max(quads[5], quads[7]));              " + CNewLine +
			"    if ((left >= qRight) || (right <= qLeft) || (top >= qBottom) || (bottom <= qTop)) continue;      " + CNewLine +
			"    var dist =   Math.abs(left - qLeft) + Math.abs(right - qRight)                                   " + CNewLine +
			"               + Math.abs(top - qTop) + Math.abs(bottom - qBottom);                                  " + CNewLine +
			"    if ((lastDist >= 0) && (lastDist <= dist)) continue;                                             " + CNewLine +
			"    lastDist = dist;                                                                                 " + CNewLine +
			"    lastIndex = i;                                                                                   " + CNewLine +
			"}                                                                                                    " + CNewLine +
			"if (lastIndex >= 0) this.selectPageNthWord(pageIndex, lastIndex, bScroll=false);                     ";
		/// <summary>
		/// Parameter order of the rectangle-highlight script: page index, then the rectangle edges.
		/// </summary>
		public const string CHighlightRectFuncParams = "pageIndex, left, top, right, bottom";


		/// <summary>
		/// Output configuration of the current page batch. BeginPages keeps the first one it
		/// receives, EndPages clears it, and page lookups and AppendPages read it while it is set.
		/// </summary>
		protected OutputConfiguration fOutputConfiguration;
		/// <summary>
		/// Wrapper for the PDF being written. CreateDocument creates it from the constructor, and
		/// every page, action and script is added through it.
		/// </summary>
		protected IPDFDocumentWrapper fPDFDocument;
        /// <summary>
        /// Number of pages this publisher has appended through AppendPage or AppendU3D. It is also
        /// the PDF index of the next such page and the upper bound for valid jump targets.
        /// </summary>
        protected int fPageCount;

        /// <summary>
        /// Parent outline passed to AddFirstOutline and used as the root under which TranslateNodes
        /// adds TOC entries.
        /// </summary>
        private IPDFOutlineWrapper fPDFFirstNode = null;
		private bool fIsExport;

		/// <summary>
		/// Per-page coordinate data captured when a page is appended and read later when object
		/// bounds are mapped to PDF rectangles.
		/// </summary>
		private struct PageData
		{
			public GeneratedPage GeneratedPage;
			public IDocument Document;
            public IUnifiedDataModel DataModel;
			/// <summary>
			/// Sheet extent in sheet coordinates, with Top set to the sheet height and Bottom zero,
			/// so Y grows upward.
			/// </summary>
			public TRect SheetLogicalRect;
			/// <summary>
			/// Same sheet extent as SheetLogicalRect converted to mils and truncated, paired with
			/// it to map object bounds into the window space.
			/// </summary>
			public TRect SheetPrintingRect;
			/// <summary>
			/// ViewPort of the generated page with its Y axis flipped against MaxYExtent, the last
			/// reference frame before scaling.
			/// </summary>
			public TRect FlippedViewPort;
			public TRect WindowRect;
			/// <summary>
			/// Ratio of PDF page units to source pixels: the smaller of the width and height
			/// ratios, so the content fits both ways.
			/// </summary>
			public double Scale;

			public PageData()
			{
				GeneratedPage = null;
				Document = null;
                DataModel = null;
				SheetLogicalRect = new TRect();
				SheetPrintingRect = new TRect();
				FlippedViewPort = new TRect();
				WindowRect = new TRect();
				Scale = 0.0;
			}
		}

		/// <summary>
		/// Parallel to the PDF's appended pages and grown by one element per append. Indexes into
		/// it must stay below fPageCount.
		/// </summary>
		private PageData[] fPageDatas = null;

        /// <summary>
        /// External page count captured in BeginPages. HasNewExternalPages compares against it to
        /// detect PDFs imported since then.
        /// </summary>
        private int fLastExternalPageCount;

        #endregion

        #region Constructors

        public PDFPublisher(PublishSettings aPublishSettings, String configurationName, String targetPrefix, OutputGroup aOutputGroup)
            : base(aPublishSettings, configurationName, targetPrefix, aOutputGroup)
		{
			// Creates the wrapper first, because the fields set after it and every later call rely
			// on fPDFDocument existing.
			CreateDocument(configurationName, targetPrefix, aOutputGroup);
			fPageCount = 0;
			fOutputConfiguration = null;
			fIsExport = false;
		}

		#endregion

		/// <summary>
		/// Publish settings cast to the PDF settings type; the result is null when the settings are
		/// of another type.
		/// </summary>
		public PublishPDFSettings PDFSettings
		{
			get { return fPublishSettings as PublishPDFSettings; }
		}

		public void SetIsExport(bool value)
		{
			fIsExport = value;
		}

		#region Methods

		/// <summary>
		/// Sets the output file name, creates its folder, opens the wrapper document and registers
		/// the two helper scripts so later actions can call them by name.
		/// </summary>
		public override bool BeginDocument()
		{
			if (OutputGroup != null)
			{
                // Uses the current batch's configuration if BeginPages has set one, otherwise the
                // first configuration.
                OutputConfiguration outputConfiguration = fOutputConfiguration ?? FirstConfiguration;
                String outputPath = PDFSettings.GetOutputPath(OutputGroup.CurrentConfigurationName, TargetPrefix, String.Empty, outputConfiguration, OutputGroup);

                fPDFDocument.SetFilename(outputPath);
				Directory.CreateDirectory(RtUtils.GetDirectoryName(outputPath));
			}
			else
			{
                // Resolve #SystemOutputPath
                String path = fPDFDocument.GetFilename();
                // Only the folder part goes through ResolveString, so a folder given as a special
                // string starting with '=' is expanded. The file name goes through
                // ResolveSpecialString, which may replace it from the settings and always gives it
                // a ".PDF" ending.
                String directory = ResolveString(RtUtils.GetDirectoryName(path));
                path = Path.GetFileName(path);
                path = ResolveSpecialString(path);

                fPDFDocument.SetFilename(directory + path);
				Directory.CreateDirectory(directory);
			}

			// The scripts are added after the document is begun so that they belong to the open
			// document.
			fPDFDocument.BeginDocument();

			fPDFDocument.AddJavaScript(CFindWordFuncName, CFindWordFuncBody, CFindWordFuncParams);
			fPDFDocument.AddJavaScript(CHighlightRectFuncName, CHighlightRectFuncBody, CHighlightRectFuncParams);

			return true;
		}

		/// <summary>
		/// Adds text-frame and note links, then closes the PDF.
		/// </summary>
		public override void EndDocument()
		{
            EndPdfDocument();
        }

		/// <summary>
		/// Example: "out.pdf" with no replacement from settings loses its extension
		/// case-insensitively, has bad path characters replaced with '_', and comes back as
		/// "out.PDF". A name without an extension just gets ".PDF" added.
		/// </summary>
		protected String ResolveSpecialString(String fileName)
		{
			String tempFileName = fileName.Unnull();

			UpdateFileNameWithSpecialString(ref tempFileName);

			if (tempFileName.EndsWith(".PDF", StringComparison.OrdinalIgnoreCase))
				tempFileName = tempFileName.Substring(0, tempFileName.Length - ".PDF".Length);

			return RtUtils.RemoveBadCharactersFromPath(tempFileName, '_') + ".PDF";
		}

		/// <summary>
		/// Only strings whose first character is '=' are sent to the special-string resolver,
		/// together with the configuration's outputer, the output group's job and the project
		/// adapter. Any other string is returned as given after Unnull.
		/// </summary>
		protected String ResolveString(String str)
		{
			OutputConfiguration outputConfiguration = fOutputConfiguration ?? FirstConfiguration;
			if ((!String.IsNullOrEmpty(str)) && (str[0] == '='))
			{
				BasicUtils.ObjectSupports<IOutputer>(outputConfiguration, out var outPutter);
				BasicUtils.ObjectSupports<IOutputJob>(OutputGroup, out var outputJob);

				return Melnotro.WorkspaceManager.Core.DelphiServiceConcentrator.Instance.SpecialStringsResolver().ResolveSpecialString(str, outPutter, outputJob, ((Project)PDFSettings.Project).ProjectAdapter()).Unnull();
			}
			return str.Unnull();
		}

		/// <summary>
		/// Creates the wrapper with the settings' PDF version and PDF/A compliance, then fills the
		/// metadata and adds the outline named "First". It runs from the constructor, before
		/// fOutputConfiguration is assigned, so it passes null for the configuration.
		/// </summary>
		protected void CreateDocument(String configurationName, String targetPrefix, OutputGroup aOutputGroup)
		{
			fPDFDocument = null;

            String fileName = PDFSettings.GetOutputPath(configurationName, targetPrefix, String.Empty, null, OutputGroup);
			fPDFDocument = DelphiServiceConcentrator.Instance.DelphiObjectFactory().GetPDFPublisherHelper().CreatePDFDocument(fileName, PDFSettings.PDFVersion, PDFSettings.PDFACompliance);

			if (aOutputGroup != null)
			{
				// Set the blank input string in the meta data to be the original input filename
				// (not the output PDF name) to conform to Adobes style guidelines.
				fPDFDocument.SetTitle(Path.GetFileNameWithoutExtension(aOutputGroup.Name));
			}
			else
				fPDFDocument.SetTitle(String.Empty);

			// The author comes from the portal user's full name when a client and portal exist;
			// otherwise it is left empty.
			if (GlobalVars.Client?.GetDXPPortal() != null)
				fPDFDocument.SetAuthor(GlobalVars.Client.GetDXPPortal().FullName());
			else
				fPDFDocument.SetAuthor(String.Empty);

			fPDFDocument.SetSubject(String.Empty);
			// Keywords are "Melnotro" alone for a blank configuration name, or "Melnotro;"
			// followed by the name, for example "Melnotro;Release".
			if (String.IsNullOrEmpty(configurationName.Trim()))
				fPDFDocument.SetKeywords("Melnotro");
			else
				fPDFDocument.SetKeywords("Melnotro;" + configurationName);
			fPDFDocument.SetCreator(GlobalVars.Client.GetProductName());
			fPDFDocument.AddFirstOutline("First", fPDFFirstNode, null);
		}

		/// <summary>
		/// Text-frame and note links may point at any appended page, so they are added only after
		/// all pages exist. The shared data is then cleared so a repeated call finds nothing to
		/// process, and the wrapper document is closed last.
		/// </summary>
		protected void EndPdfDocument()
		{
			AddLinksFromTextFramesAndNotes(DocumentsData);
			DocumentsData.Clear();

            fPDFDocument.EndDocument();
		}

        /// <summary>
        /// Chooses the name source from the settings: the incoming name when UseOutputNameForMulti
        /// is set, the multi-output name when each output gets its own file, or the special-string
        /// name otherwise. An empty choice leaves aFileName unchanged, and a choice starting with
        /// '=' is resolved before it is used.
        /// </summary>
        private void UpdateFileNameWithSpecialString(ref String aFileName)
        {
            string fileName;
            if (PDFSettings.UseOutputNameForMulti)
            {
                fileName = aFileName;
            }
            else if (PDFSettings.SeparateFileForEachOutput())
            {
                fileName = PDFSettings.OutputFileNameMulti;
            }
            else
            {
                fileName = PDFSettings.OutputFileNameSpecialString;
            }

            if (String.IsNullOrEmpty(fileName))
                return;

            if (fileName[0] == '=') // Is this Special String support?
            {
                aFileName = ResolveString(fileName);
                return;
            }

            // File name is a literal. Always insert it without checking file exist or not.
            aFileName = fileName;
        }

        #region Functions processing UnifiedHandle

        /// <summary>
        /// Adds links from text-frame and note reference items on each fully recorded page to the
        /// objects those references name. Each reference handle is decoded into a document id, and
        /// the id is looked up in documentsData to find the target page. Jumps are grouped by
        /// source rectangle and turned into actions by AddHierarchyLinks. An empty dictionary
        /// returns at once.
        /// </summary>
        public void AddLinksFromTextFramesAndNotes(Dictionary<string, DocumentData> documentsData)
        {
            // Clears and refills aJumpInfos with one entry per reference item whose handle
            // decodes, whose document is known, whose page index lies in [0, fPageCount) and whose
            // target object has graphical bounds. Other items are skipped silently.
            void ProcessTextFrameObject(DocumentData aSourceDocument, ITextFrame aTextFrame, List<JumpInfo> aJumpInfos)
            {
                aJumpInfos.Clear();

                for (int i = 0, cntJ = aTextFrame.DM_TextReferenceItemsCount(); i < cntJ; i++)
                {
                    ITextReferenceItem textReferenceItem = aTextFrame.DM_TextReferenceItem(i);
                    string handle = textReferenceItem.GetState_SchHandle();

                    string documnetId = null;
                    string localHandle = null;
                    if (UnifiedDataModel.DecodeHandle(handle, ref documnetId, ref localHandle) &&
                        documentsData.TryGetValue(documnetId, out DocumentData dstPageData))
                    {
                        JumpInfo jumpInfo = new JumpInfo();
                        jumpInfo.PageIndex = dstPageData.DocumentIndex;
                        if (jumpInfo.PageIndex >= 0 && jumpInfo.PageIndex < fPageCount)
                        {
                            // Target bounds come from the destination page's data model, converted
                            // with that document's viewport and Y extent.
                            if (GetDMObjectPDFRect(jumpInfo.PageIndex, handle, dstPageData, out jumpInfo.ZoomRect))
                            {
                                jumpInfo.Caption = textReferenceItem.GetState_Text();
                                // The source rectangle uses the source document's own viewport and
                                // extent, because the text frame lives on the page being
                                // processed.
                                jumpInfo.SourceRect = ConvertSchRectToPDFRect(aSourceDocument, textReferenceItem.GetState_Rect());

                                IPDFPageWrapper dstPage = fPDFDocument.GetPage(jumpInfo.PageIndex);
                                // Widens the target rectangle by the configured zoom level, within
                                // the destination page's full size, so the jump shows some context
                                // around the object.
                                jumpInfo.ZoomRect = PublishUtils.ZoomRectangle(jumpInfo.ZoomRect, fPublishSettings.ZoomLevel,
                                    new TRect { Left = 0, Top = 0, Right = dstPage.GetWidth(), Bottom = dstPage.GetHeight() });

                                aJumpInfos.Add(jumpInfo);
                            }
                        }
                    }
                }
            }

            if (documentsData.Count == 0)
                return;

            for (int i = 0, count = fPageDatas.Length; i < count; i++)
            {
                var pageData = fPageDatas[i];

                // Skips a page without full data, so pages after it still get text-frame links.
                if (pageData.GeneratedPage == null || pageData.Document == null || pageData.DataModel == null)
                    continue;

                // A read lock is held while text frames and notes are walked. The finally block
                // releases it, including when the page's document is missing from documentsData
                // and the loop continues.
                pageData.DataModel.BeginRead();

                // Fresh per page, because the keys are source rectangles on this page only.
                var jumps = new Dictionary<TRect, List<JumpInfo>>();
                // Scratch list reused for every text frame and note; ProcessTextFrameObject clears
                // it before each use.
                var tmpJumpInfos = new List<JumpInfo>();
                try
                {
                    if (!documentsData.TryGetValue(pageData.Document.DM_DocumentID(), out DocumentData sourceDocument))
                        continue;

                    for (int j = 0, cntJ = pageData.Document.DM_TextFrameCount(); j < cntJ; j++)
                    {
                        ITextFrame textFrame = pageData.Document.DM_TextFrames(j);

                        ProcessTextFrameObject(sourceDocument, textFrame, tmpJumpInfos);
                        ProcessJumpInfos(tmpJumpInfos, jumps);
                    }

                    for (int j = 0, cntJ = pageData.Document.DM_NoteCount(); j < cntJ; j++)
                    {
                        INote note = pageData.Document.DM_Notes(j);

                        ProcessTextFrameObject(sourceDocument, note, tmpJumpInfos);
                        ProcessJumpInfos(tmpJumpInfos, jumps);
                    }

                    AddHierarchyLinks(i, jumps);
                }
                finally
                {
                    tmpJumpInfos = null;
                    jumps = null;

                    pageData.DataModel.EndRead();
                }
            }
        }

        /// <summary>
        /// Looks up the object by handle in the target page's data model and maps its bounding
        /// rectangle with the viewport and Y extent from aPageData instead of the generated page.
        /// It returns false when the page has no data model or the handle does not resolve to a
        /// graphical schematic object.
        /// </summary>
        private bool GetDMObjectPDFRect(int aPageIndex, string aSchHandle, DocumentData aPageData, out TRect aRect)
        {
            aRect = new TRect();

            if (fPageDatas[aPageIndex].DataModel != null)
            {
                if (!fPageDatas[aPageIndex].DataModel.SupportsInterface(aSchHandle, out object o) ||
                    o is not ISch_GraphicalObject schGraphicalObject)
                    return false;
                Basic.TCoordRect bndRect = schGraphicalObject.BoundingRectangle();

                aRect = ConvertSchRectToPDFRect(aPageIndex, bndRect, aPageData.ViewPort, aPageData.MaxYExtent);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same lookup as the overload above, but the conversion takes the viewport and extent from
        /// the page's generated page, so fPageDatas[aPageIndex].GeneratedPage must be set.
        /// </summary>
        private bool GetDMObjectPDFRect(int aPageIndex, string aSchHandle, out TRect aRect)
        {
            aRect = new TRect();

            if (fPageDatas[aPageIndex].DataModel != null)
            {
                if (fPageDatas[aPageIndex].DataModel.SupportsInterface(aSchHandle, out object o) &&
                    o is ISch_GraphicalObject schGraphicalObject)
                {
                    Basic.TCoordRect bndRect = schGraphicalObject.BoundingRectangle();

                    aRect = ConvertSchRectToPDFRect(aPageIndex, bndRect);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// DDM objects are resolved by schematic handle in the page's data model. Any other object
        /// is cast to Connective and its schematic entity's bounding rectangle is used, and this
        /// path does not need a data model. It returns false only on the DDM path.
        /// </summary>
        private bool GetDMObjectPDFRect(int aPageIndex, IDMObject aDMObject, out TRect aRect)
        {
            aRect = new TRect();

            Basic.TCoordRect bndRect;
            if (aDMObject.DM_IsDDMObject())
            {
                string schHandle = aDMObject.DM_SchHandle();

                if (fPageDatas[aPageIndex].DataModel != null)
                {
                    if (!fPageDatas[aPageIndex].DataModel.SupportsInterface(schHandle, out object o) ||
                        o is not ISch_GraphicalObject schGraphicalObject)
                        return false;
                    bndRect = schGraphicalObject.BoundingRectangle();
                }
                else
                    return false;
            }
            else
            {
                Connective connective = aDMObject.ToClass<Connective>();
                bndRect = connective.SCHEntity.GetBoundingRectangle();
            }

            aRect = ConvertSchRectToPDFRect(aPageIndex, bndRect);
            return true;
        }

        /// <summary>
        /// Maps schematic bounds to PDF units in four steps. The bounds go from sheet coordinates
        /// to the window rectangle through the logical and printing sheet rectangles, then into the
        /// viewport, then get Y flipped against aMaxYExtent, then are made relative to the page's
        /// flipped viewport. TranslateZoomRect finally applies the page scale.
        /// </summary>
        private TRect ConvertSchRectToPDFRect(int aPageIndex, Basic.TCoordRect aRect, TRect aViewPort, int aMaxYExtent)
        {
            TRect boundingRect = PublishUtils.BoundingRectToWindowRect(aRect, fPageDatas[aPageIndex].SheetLogicalRect,
                fPageDatas[aPageIndex].SheetPrintingRect);

            TRect viewPortRect = PublishUtils.WindowRectToViewPortRect(boundingRect, fPageDatas[aPageIndex].WindowRect, aViewPort);
            TRect metaPageRect = PublishUtils.FlipYAxisRect(viewPortRect, (uint)aMaxYExtent);
            TRect flippedRect = PublishUtils.FlippedViewPortRectToMetaPageRect(metaPageRect, fPageDatas[aPageIndex].FlippedViewPort);

            return TranslateZoomRect(flippedRect, aPageIndex);
        }

        /// <summary>
        /// Copies the integer rectangle into a coordinate rectangle and converts it using the
        /// DocumentData's page index, viewport and Y extent.
        /// </summary>
        private TRect ConvertSchRectToPDFRect(DocumentData aPageData, TRect aRect)
        {
            Basic.TCoordRect rect = new Basic.TCoordRect
            {
                Left = aRect.Left,
                Right = aRect.Right,
                Top = aRect.Top,
                Bottom = aRect.Bottom
            };

            return ConvertSchRectToPDFRect(aPageData.DocumentIndex, rect, aPageData.ViewPort, aPageData.MaxYExtent);
        }

        private TRect ConvertSchRectToPDFRect(int aPageIndex, Basic.TCoordRect aRect)
        {
            return ConvertSchRectToPDFRect(aPageIndex, aRect, fPageDatas[aPageIndex].GeneratedPage.ViewPort,
                fPageDatas[aPageIndex].GeneratedPage.MaxYExtent);
        }

        /// <summary>
        /// Files each jump under its own source rectangle, so text-frame references on different
        /// spots stay separate.
        /// </summary>
        private void ProcessJumpInfos(List<JumpInfo> aJumpInfos, Dictionary<TRect, List<JumpInfo>> aJumps)
        {
            if (aJumpInfos == null)
                return;

            foreach (var jumpInfo in aJumpInfos)
            {
                AddJumpInfo(jumpInfo.SourceRect, jumpInfo, aJumps);
            }
        }

        /// <summary>
        /// Files every jump under the one given rectangle. Used for cross-reference objects whose
        /// whole body is the clickable source.
        /// </summary>
        private void ProcessJumpInfos(TRect aSrcRect, List<JumpInfo> aJumpInfos, Dictionary<TRect, List<JumpInfo>> aJumps)
        {
            if (aJumpInfos == null)
                return;

            foreach (var jumpInfo in aJumpInfos)
            {
                AddJumpInfo(aSrcRect, jumpInfo, aJumps);
            }
        }

        /// <summary>
        /// A rectangle with one target gets a direct go-to-page action, and a rectangle with
        /// several targets gets a popup menu. Each list holds at least one entry, because
        /// AddJumpInfo always adds to a newly created list.
        /// </summary>
        private void AddHierarchyLinks(int aPageIndex, Dictionary<TRect, List<JumpInfo>> aJumps)
        {
            IPDFPageWrapper sourcePage = fPDFDocument.GetPage(aPageIndex);
            foreach (var jump in aJumps)
            {
                if (jump.Value.Count == 1)
                {
                    JumpInfo jumpInfo = jump.Value[0];

                    IPDFGoToPageActionWrapper goToAction = fPDFDocument.AddGoToPageAction(jumpInfo.PageIndex, jumpInfo.ZoomRect, 0);
                    sourcePage.SetAction(goToAction, jump.Key);
                }
                else
                {
                    AddCrossRefPopUpToPDF(aPageIndex, jump.Key, jump.Value);
                }
            }
        }

        /// <summary>
        /// Scales each edge by the page's Scale, truncates, and clamps negatives to zero. Example:
        /// Scale 0.5 and (100, 200, 300, 400) give (50, 100, 150, 200). An all-zero result becomes
        /// the full page size, and an index at or past fPageCount returns an all-zero rectangle.
        /// </summary>
        private TRect TranslateZoomRect(TRect aMetaPageRect, int aPageIndex)
        {
            TRect metaPageRect = new TRect();
            if (aPageIndex < fPageCount)
            {
                metaPageRect.Left = Math.Max((int)Math.Truncate(aMetaPageRect.Left * fPageDatas[aPageIndex].Scale), 0);
                metaPageRect.Right = Math.Max((int)Math.Truncate(aMetaPageRect.Right * fPageDatas[aPageIndex].Scale), 0);
                metaPageRect.Top = Math.Max((int)Math.Truncate(aMetaPageRect.Top * fPageDatas[aPageIndex].Scale), 0);
                metaPageRect.Bottom = Math.Max((int)Math.Truncate(aMetaPageRect.Bottom * fPageDatas[aPageIndex].Scale), 0);
                if (metaPageRect.Left == 0 && metaPageRect.Right == 0 && metaPageRect.Top == 0 && metaPageRect.Bottom == 0)
                {
                    IPDFPageWrapper page = fPDFDocument.GetPage(aPageIndex);
                    metaPageRect.Right = page.GetWidth();
                    metaPageRect.Bottom = page.GetHeight();
                }
            }
            return metaPageRect;
        }

        /// <summary>
        /// Creates the list for a new source rectangle before the duplicate check. A jump whose
        /// caption matches by SameText and whose page index equals an existing entry's is dropped,
        /// so the same target is never listed twice for one rectangle.
        /// </summary>
        private void AddJumpInfo(TRect aSrcRect, JumpInfo aJumpInfo, Dictionary<TRect, List<JumpInfo>> aJumps)
        {
            List<JumpInfo> jumpInfos;
            if (!aJumps.TryGetValue(aSrcRect, out jumpInfos))
            {
                jumpInfos = new List<JumpInfo>();
                aJumps[aSrcRect] = jumpInfos;
            }

            foreach (var jump in jumpInfos)
            {
                if (jump.Caption.SameText(aJumpInfo.Caption) && jump.PageIndex == aJumpInfo.PageIndex)
                    return;
            }

            jumpInfos.Add(aJumpInfo);
        }

        #endregion

        /// <summary>
        /// Builds a script that shows a popup menu with one entry per target. The chosen entry
        /// carries "page|zoom|x,y", which the script splits on '|' and ',' to set the page, the
        /// zoom and the scroll position. The script gets a new name on every call, and its call is
        /// attached as the action on rectangle r.
        /// </summary>
        private void AddCrossRefPopUpToPDF(int aPageIndex, TRect r, List<JumpInfo> items)
		{
			int res = fPDFDocument.GetResolution();

			String jcode = "var sChoice = app.popUpMenuEx(";

			IPDFPageWrapper page = fPDFDocument.GetPage(aPageIndex);
			int h;
			for (int n = 0, cntN = items.Count; n < cntN; n++)
			{
				h = page.GetHeight();
                int pageWidth = page.GetWidth();
				// Converts the target's left edge from document resolution units to points, and
				// its top edge to a Y measured from the page bottom.
				int zl = items[n].ZoomRect.Left * 72 / res;
				int zt = h - items[n].ZoomRect.Top * 72 / res;
                // Zoom is the percentage at which the target rectangle fills the page in width or
                // height, whichever is larger. Example: page width 842 and a target 600 units wide
                // at resolution 600 give 72 points, so 84200 / 72 = 1169.
                int iZoomWidth = pageWidth * 100 / (items[n].ZoomRect.Width() * 72 / res);
				int iZoomHeight = h * 100 / (items[n].ZoomRect.Height() * 72 / res);
				int zoom = Math.Max(iZoomWidth, iZoomHeight); // 45192
				// Example: 1169 gives Truncate(1.169) = 1, 1 / 7 + 1.3 ≈ 1.443, and round(1169 /
				// 1.443) = 810. The divisor grows by 1/7 for each full thousand.
				if (zoom > 1000)
                    zoom = (int)Math.Round(zoom / (Math.Truncate(zoom / 1000.0) / 7 + 1.3));  // knock down the zoom factor to something more reasonable. 45806

				jcode += String.Format(" {{cName:\"{0}\", cReturn:\"{1}|{2}|{3},{4}\"}},",
					EscapeJScriptString(items[n].Caption.Unnull()), items[n].PageIndex, zoom, zl, zt);
			}
			// Drops the trailing comma after the last menu entry, then closes the popUpMenuEx
			// call.
			jcode = jcode.Substring(0, jcode.Length - 1) + ");";
			jcode += "if (sChoice) {var nDelimPos = sChoice.indexOf(\"|\");var nPage = parseInt(sChoice.substr(0, nDelimPos));sChoice = sChoice.substr(nDelimPos + 1);nDelimPos = sChoice.indexOf(\"|\");var nZoom = parseInt(sChoice.substr(0, nDelimPos));sChoice = sChoice.substr(nDelimPos + 1);var nX = parseInt(sChoice);nDelimPos = sChoice.indexOf(\",\");sChoice = sChoice.substr(nDelimPos + 1);var nY = parseInt(sChoice);this.pageNum = nPage;this.zoom = nZoom;this.scroll(nX, nY);}";
			// A dash-free GUID gives each popup script a unique name, so several popups on one
			// document do not replace one another.
			String pName = RtUtils.GenerateNewGuidDelphiLikeString().Replace("-", String.Empty);
			pName = pName.Substring(1, pName.Length - 2); // Remove("{}");
			String jsName = "ShowCrossRefProps_" + pName;

			IPDFJavaScriptWrapper js = fPDFDocument.AddJavaScript(jsName, jcode, String.Empty);
			IPDFJavaScriptActionWrapper jsAction = fPDFDocument.AddJavaScriptAction(js.GetName().Unnull() + "();");

			page.SetAction(jsAction, r);
		}

		/// <summary>
		/// All pages go into one PDF, so there is exactly one output file.
		/// </summary>
		public override int GeneratedFileCount()
		{
			return 1;
		}

		/// <summary>
		/// Returns the single PDF path whatever index is asked for.
		/// </summary>
		public override string GetGeneratedFile(int i)
		{
			return fPDFDocument.GetFilename();
		}


		/// <summary>
		/// Opens the PDF only if it was written to disk.
		/// </summary>
		public override void DisplayDocument()
		{
			if (File.Exists(fPDFDocument.GetFilename()))
			{
				DelphiServiceConcentrator.Instance.DelphiObjectFactory().GetPDFPublisherHelper().OpenPDFFile(fPDFDocument.GetFilename(), 1);
			}
		}

		protected override String GetFormatName()
		{
			return "PDF";
		}

		/// <summary>
		/// Keeps the first configuration seen until EndPages clears it, and records the external
		/// page count so imports made during this batch can be detected.
		/// </summary>
		public override void BeginPages(OutputConfiguration aOutputConfiguration)
		{
			if (fOutputConfiguration == null)
			{
				fOutputConfiguration = aOutputConfiguration;
			}
			fLastExternalPageCount = fPDFDocument.GetExternalPageCount();
		}

		public override void EndPages()
		{
			fOutputConfiguration = null;
		}

        /// <summary>
        /// Adds one PDF page, plays the metafile onto it, and records the page's coordinate data
        /// for later links. When the output configuration covers pageNumber (1-based), the data
        /// comes from the generated page, its document and its data model; otherwise only a
        /// metafile-based scale is kept. fPageCount goes up by one in both cases.
        /// </summary>
        public override bool AppendPage(IMetafile aMetaFile, int pageNumber,
            int pageCount, string subtitle, TPublisherPageFlags flags)
        {
            // Pixel factor is the PDF resolution over the device's horizontal DPI. Example: 600
            // over 96 gives 6.25, so a 5000-unit page and an 800-pixel metafile give 5000 / (800 ×
            // 6.25) = 1.
            double CalculatePageScaleX(IPDFPageWrapper aPage)
            {
                double pixelScaleFactor = (double)aPage.GetOwner().GetResolution() /
                                          WindowsAPI.GetDeviceCaps(aPage.GetOwner().GetUsedDC(), LogPixelsX);
                return aPage.GetWidth() / (aMetaFile.GetWidth() * pixelScaleFactor);
            }

            double CalculatePageScaleY(IPDFPageWrapper aPage)
            {
                double pixelScaleFactor = (double)aPage.GetOwner().GetResolution() /
                                          WindowsAPI.GetDeviceCaps(aPage.GetOwner().GetUsedDC(), LogPixelsY);
                return aPage.GetHeight() / (aMetaFile.GetHeight() * pixelScaleFactor);
            }

            ResizePageDatas(fPageCount + 1);

            // On the first append, a page that already exists in the document is reused; every
            // later append, or an empty document, gets a new page.
            if (fPageCount > 0 || fPDFDocument.GetPageCount() == 0)
            {
                fPDFDocument.NewPage();
            }

            IPDFPageWrapper page = fPDFDocument.GetPage(fPageCount);

            page.SetPageSize_MetaMM(aMetaFile.GetMMWidth(), aMetaFile.GetMMHeight());
            // Taller-than-wide metafiles are portrait; square or wider ones are landscape.
            if (aMetaFile.GetMMHeight() > aMetaFile.GetMMWidth())
                page.SetOrientation(TPDFPageOrientation.poPortrait);
            else
                page.SetOrientation(TPDFPageOrientation.poLandscape);

            double scaleX = CalculatePageScaleX(page);
            double scaleY = CalculatePageScaleY(page);
            bool useTransparency = EDP.GlobalVars.ProductFeatures.GetSchematicFeatures().UseBitmapTransparencyForPdfExport();
            page.PlayMetaFile(aMetaFile, 0.0, 0.0, scaleX, scaleY, useTransparency);

            // pageNumber is 1-based, hence the minus one when reading the generated page.
            if (fOutputConfiguration != null && pageNumber <= fOutputConfiguration.PageCount())
            {
                fPageDatas[fPageCount].GeneratedPage = fOutputConfiguration.GetPage(pageNumber - 1);
                fPageDatas[fPageCount].Document = GetDocumentFromUniqueKey(fPageDatas[fPageCount].GeneratedPage.UniqueKey);
                if (fPageDatas[fPageCount].Document != null)
                {
                    fPageDatas[fPageCount].DataModel = fPageDatas[fPageCount].Document.DM_Project().DM_DataModel();
                    var dataModel = fPageDatas[fPageCount].DataModel;

                    if (dataModel != null)
                    {
                        // The read lock covers reading the sheet size from the schematic document;
                        // finally releases it even if a step throws.
                        dataModel.BeginRead();
                        try
                        {
                            if (dataModel.SupportsDocumentInterface(fPageDatas[fPageCount].Document.DM_DocumentID(), out object o) &&
                                o is ISch_Document schDocument)
                            {
                                fPageDatas[fPageCount].SheetLogicalRect = new TRect
                                {
                                    Left = 0,
                                    Top = schDocument.GetState_SheetSizeY(),
                                    Right = schDocument.GetState_SheetSizeX(),
                                    Bottom = 0
                                };

                                fPageDatas[fPageCount].SheetPrintingRect = new TRect
                                {
                                    Left = 0,
                                    Top = (int)Math.Truncate(EDP.RtSchUtils.CoordToMils(fPageDatas[fPageCount].SheetLogicalRect.Top)),
                                    Right = (int)Math.Truncate(EDP.RtSchUtils.CoordToMils(fPageDatas[fPageCount].SheetLogicalRect.Right)),
                                    Bottom = 0
                                };

                                fPageDatas[fPageCount].WindowRect = new TRect
                                {
                                    Left = 0,
                                    Top = (int)fPageDatas[fPageCount].GeneratedPage.WindowHeight,
                                    Right = (int)fPageDatas[fPageCount].GeneratedPage.WindowWidth,
                                    Bottom = 0
                                };

                                fPageDatas[fPageCount].FlippedViewPort = PublishUtils.FlipYAxisRect(fPageDatas[fPageCount].GeneratedPage.ViewPort,
                                    (uint)fPageDatas[fPageCount].GeneratedPage.MaxYExtent);
                            }
                        }
                        finally
                        {
                            fPageDatas[fPageCount].DataModel.EndRead();
                        }
                    }
                }

                // Example: page 1000×700 and printing size 2000×1000 give min(0.5, 0.7) = 0.5, so
                // both dimensions fit. This reads GeneratedPage even when no document was found,
                // so the generated page must exist here.
                fPageDatas[fPageCount].Scale = Math.Min(
                    (double)page.GetWidth() / fPageDatas[fPageCount].GeneratedPage.InputValues.Pixel_PrintingWidth,
                    (double)page.GetHeight() / fPageDatas[fPageCount].GeneratedPage.InputValues.Pixel_PrintingHeight);
            }
            else
            {
                fPageDatas[fPageCount].GeneratedPage = null;
                fPageDatas[fPageCount].Document = null;
                fPageDatas[fPageCount].DataModel = null;

                fPageDatas[fPageCount].Scale = Math.Min((double)page.GetWidth() / aMetaFile.GetWidth(),
                                                        (double)page.GetHeight() / aMetaFile.GetHeight());
            }

            fPageCount++;

            return true;
        }

        /// <summary>
        /// After the base class appends the batch, the batch is taken to be the last PageCount()
        /// pages of the PDF, and interactivity is added to each of them. fOutputConfiguration must
        /// still be set, so this runs before EndPages.
        /// </summary>
        public override bool AppendPages(ConnectiveList aPageList)
        {
            bool result = base.AppendPages(aPageList);
            if (!result)
                return result;

            // Example: 12 PDF pages and 5 configuration pages put the batch at indexes 7 to 11.
            int startPageNumber = fPDFDocument.GetPageCount() - fOutputConfiguration.PageCount();

            for (int i = 0, cnt = fOutputConfiguration.PageCount(); i < cnt; i++)
            {
                AddInteractivity(startPageNumber + i, startPageNumber + i);
            }

            return result;
        }

		/// <summary>
		/// Outline entries use page indexes relative to the added pages, so an offset moves them to
		/// absolute PDF pages.
		/// </summary>
		public override void AppendTOC(ITOCNode aTOCRootNode, int aAddedPageCount)
		{
			base.AppendTOC(aTOCRootNode, aAddedPageCount);

			int pageIndexOffset;
			// When no pages were added but PDFs were imported since BeginPages, entries point into
			// the imported pages, which start after the external count recorded then. Otherwise
			// the offset is the first added page; for example 10 pages with 4 added gives 6.
			if (aAddedPageCount == 0 && HasNewExternalPages())
				pageIndexOffset = fLastExternalPageCount;
			else
				pageIndexOffset = fPageCount - aAddedPageCount;

			TranslateNodes(aTOCRootNode, fPDFFirstNode, pageIndexOffset);
		}

		/// <summary>
		/// Adds a page holding a 3D model, with orientation taken from the configuration's page
		/// pixel size and a scale of 1. It reads fOutputConfiguration, so BeginPages must have
		/// supplied a configuration.
		/// </summary>
		public override bool AppendU3D(IU3DModelPage modelPage)
		{
			ResizePageDatas(fPageCount + 1);

			if (fPageCount > 0 || fPDFDocument.GetPageCount() == 0)
			{
				fPDFDocument.NewPage();
			}

			IPDFPageWrapper page = fPDFDocument.GetPage(fPageCount);

            if (fOutputConfiguration.InputValues.Pixel_PageWidth > fOutputConfiguration.InputValues.Pixel_PageHeight)
                page.SetOrientation(TPDFPageOrientation.poLandscape);
            else
                page.SetOrientation(TPDFPageOrientation.poPortrait);

			fPageDatas[fPageCount].Scale = 1;

			page.SetModel(modelPage);

			fPageCount++;

			return true;
		}

		/// <summary>
		/// Before anything has been appended, a lone existing page is removed so the imported
		/// object does not follow an empty page. A missing file is ignored, and the result is
		/// always true.
		/// </summary>
		public override bool AppendPDFObject(string objFile)
		{
			if (fPageCount == 0 && fPDFDocument.GetPageCount() == 1)
				fPDFDocument.DeletePage(0);

			if (File.Exists(objFile))
			{
				fPDFDocument.AddExternalObjectFromFile(objFile);
			}
			return true;
		}

		public override bool IsExport()
		{
			return fIsExport;
		}

        /// <summary>
        /// Returns an empty string when no supported document has the key.
        /// </summary>
        public override string GetDocumentIdFromUniqueKey(string uniqueKey)
        {
            IDocument document = GetDocumentFromUniqueKey(uniqueKey);
            if (document != null)
                return document.DM_DocumentID();

            return string.Empty;
        }

        /// <summary>
        /// Adds links to one page in a fixed order: URL regions of the generated page, component
        /// parameter popups, sheet symbol jumps, then cross-reference or net item jumps, then
        /// schematic hyperlinks. Pages without a generated page get nothing, and pages without a
        /// document or data model get only the URL regions. The local functions below share
        /// pageData, jumps and both indexes.
        /// </summary>
        private void AddInteractivity(int aPageIndex, int pdfPageIndex)
        {
            Dictionary<TRect, List<JumpInfo>> jumps;

            if (aPageIndex >= fPageCount)
                return;

            PageData pageData = fPageDatas[aPageIndex];
            if (pageData.GeneratedPage == null)
                return;

            AddHyperlinks(pageData.GeneratedPage);

            if ((pageData.Document == null) || (pageData.DataModel == null))
                return;

            // All data-model reads below happen under one read lock, which finally releases.
            pageData.DataModel.BeginRead();
            try
            {
                if (PDFSettings.ShowComponentParameters)
                {
                    AddComponentParameters();
                }

                jumps = new Dictionary<TRect, List<JumpInfo>>();
                // Sheet symbol jumps are turned into actions before the dictionary is cleared, so
                // they are not added again with the net item jumps.
                ProcessSheetSymbols();
                AddHierarchyLinks(aPageIndex, jumps);

                jumps.Clear();
                // Automatic cross-references are used only when the product feature is on and the
                // project's setting returns 1; otherwise jumps go from each net item to its linked
                // object.
                if (EDP.GlobalVars.ProductFeatures.GetSchematicFeatures().UseAutomaticCrossReferences())
                {
                    IProjectProperties projectProperties = pageData.Document.DM_Project() as IProjectProperties;
                    if ((projectProperties != null) && (projectProperties.DM_GetAutoCrossReferences() == 1))
                    {
                        AddCrossReferences();
                    }
                    else
                    {
                        ProcessNetItems();
                    }
                }
                else
                {
                    ProcessNetItems();
                }
                AddHierarchyLinks(aPageIndex, jumps);

                if (pageData.DataModel.SupportsDocumentInterface(pageData.Document.DM_DocumentID(), out object o) &&
                    o is ISch_Document schDocument)
                {
                    ProcessHyperlinks(schDocument, aPageIndex);
                }
            }
            finally
            {
                pageData.DataModel.EndRead();
            }

            #region Local methods

            // For each sub-part with graphical bounds, gathers the component's parameters for the
            // current project variant and attaches them as a popup on the part's rectangle.
            void AddComponentParameters()
            {
                IProjectVariant variant = ((Project)PDFSettings.Project).VariantManager.DM_CurrentProjectVariant();

                for (int i = 0, count = pageData.Document.DM_ComponentCount(); i < count; i++)
                {
                    IComponent pComponent = pageData.Document.DM_Components(i);
                    IComponentVariation pComponentVariation = VariantsUtils.FindComponentVariantByFlatUniqueId(variant, pComponent);
                    int cnt = pComponent.DM_SubPartCount();
                    for (int j = 0; j < cnt; j++)
                    {
                        IPart part = pComponent.DM_SubParts(j);
                        if (GetDMObjectPDFRect(pdfPageIndex, part, out TRect r))
                        {
                            TStringList parameters = new DXP.TStringList();
                            GetComponentParameters(part, pComponentVariation, parameters);
                            AddComponentParametersToPDF(pdfPageIndex, r, parameters);
                        }
                    }
                }
            }

            // Each port, cross-sheet connector and sheet entry may list several targets;
            // ProcessCrossRefObject refills the shared jumpInfos list, and all targets are filed
            // under that object's rectangle.
            void AddCrossReferences()
            {
                var jumpInfos = new List<JumpInfo>();

                // Port
                int cntI = pageData.Document.DM_PortCount();
                for (int i = 0; i < cntI; i++)
                {
                    INetItem port = pageData.Document.DM_Ports(i);
                    ProcessCrossRefObject(aPageIndex, port, out TRect sourceRect, jumpInfos);
                    ProcessJumpInfos(sourceRect, jumpInfos, jumps);
                }

                // Cross-Sheet Connector
                cntI = pageData.Document.DM_CrossSheetConnectorCount();
                for (int i = 0; i < cntI; i++)
                {
                    ICrossSheet crossSheetConnector = pageData.Document.DM_CrossSheetConnectors(i);
                    ProcessCrossRefObject(aPageIndex, crossSheetConnector, out TRect sourceRect, jumpInfos);
                    ProcessJumpInfos(sourceRect, jumpInfos, jumps);
                }

                // Sheet Entry
                int cntJ = pageData.Document.DM_SheetSymbolCount();
                for (int i = 0; i < cntJ; i++)
                {
                    ISheetSymbol sheetSymbol = pageData.Document.DM_SheetSymbols(i);
                    int cntK = sheetSymbol.DM_SheetEntryCount();
                    for (int j = 0; j < cntK; j++)
                    {
                        INetItem sheetEntry = sheetSymbol.DM_SheetEntries(j);
                        ProcessCrossRefObject(aPageIndex, sheetEntry, out TRect sourceRect, jumpInfos);
                        ProcessJumpInfos(sourceRect, jumpInfos, jumps);
                    }
                }
            }

            // Links each sheet symbol that has a child sheet to the full first page of its first
            // child sheet.
            void ProcessSheetSymbols()
            {
                for (int i = 0, cntI = pageData.Document.DM_SheetSymbolCount(); i < cntI; i++)
                {
                    ISheetSymbol sheetSymbol = pageData.Document.DM_SheetSymbols(i);
                    if (ProcessSheetSymbol(aPageIndex, sheetSymbol, out TRect sourceRect, out JumpInfo jumpInfo))
                    {
                        AddJumpInfo(sourceRect, jumpInfo, jumps);
                    }
                }
            }

            // Adds one jump per sheet entry, port and cross-sheet connector to its linked object.
            // Inferred items and items inferred from harnesses are skipped.
            void ProcessNetItems()
            {
                for (int i = 0, cntI = pageData.Document.DM_SheetSymbolCount(); i < cntI; i++)
                {
                    ISheetSymbol sheetSymbol = pageData.Document.DM_SheetSymbols(i);

                    int cntI2 = sheetSymbol.DM_SheetEntryCount();
                    for (int j = 0; j < cntI2; j++)
                    {
                        INetItem sheetEntry = sheetSymbol.DM_SheetEntries(j);
                        if (sheetEntry.DM_IsInferredObject() || sheetEntry.DM_IsInferredFromHarness())
                            continue;

                        if (ProcessNetItem(aPageIndex, sheetEntry, out TRect sourceRect, out JumpInfo jumpInfo))
                        {
                            AddJumpInfo(sourceRect, jumpInfo, jumps);
                        }
                    }
                }

                for (int i = 0, cntI = pageData.Document.DM_PortCount(); i < cntI; i++)
                {
                    INetItem port = pageData.Document.DM_Ports(i);
                    if (port.DM_IsInferredObject() || port.DM_IsInferredFromHarness())
                        continue;

                    if (ProcessNetItem(aPageIndex, port, out TRect sourceRect, out JumpInfo jumpInfo))
                    {
                        AddJumpInfo(sourceRect, jumpInfo, jumps);
                    }
                }

                for (int i = 0, cntI = pageData.Document.DM_CrossSheetConnectorCount(); i < cntI; i++)
                {
                    ICrossSheet crossSheetConnector = pageData.Document.DM_CrossSheetConnectors(i);
                    if (crossSheetConnector.DM_IsInferredObject() || crossSheetConnector.DM_IsInferredFromHarness())
                        continue;

                    if (ProcessNetItem(aPageIndex, crossSheetConnector, out TRect sourceRect, out JumpInfo jumpInfo))
                    {
                        AddJumpInfo(sourceRect, jumpInfo, jumps);
                    }
                }
            }

            // Region coordinates are in the generated page's pixels and are scaled to the PDF
            // page. Example: page width 1000 over 2000 pixels gives 0.5, so a left edge of 400
            // becomes 200. A null hyperlink list adds nothing.
            void AddHyperlinks(GeneratedPage aGeneratedPage)
            {
                ILocatedHyperlinkList hyperlinks = aGeneratedPage.Hyperlinks;
                if (hyperlinks == null)
                    return;

                IPDFPageWrapper page = fPDFDocument.GetPage(pdfPageIndex);
                (double scaleX, double scaleY) = ((double)page.GetWidth() / aGeneratedPage.InputValues.Pixel_PageWidth, (double)page.GetHeight() / aGeneratedPage.InputValues.Pixel_PageHeight);
                for (int j = 0, cntJ = hyperlinks.GetCount(); j < cntJ; j++)
                {
                    ILocatedHyperlink locatedLink = hyperlinks.GetLocatedHyperlinkByIndex(j);
                    IRectangleD region = locatedLink.GetRegion();

                    TRect location = new TRect
                    {
                        Left = (int)Math.Round(region.GetLeft() * scaleX),
                        Top = (int)Math.Round(region.GetTop() * scaleY),
                        Right = (int)Math.Round(region.GetRight() * scaleX),
                        Bottom = (int)Math.Round(region.GetBottom() * scaleY)
                    };

                    page.SetHyperLink(locatedLink.GetHyperlink().GetURL(), location);
                }
            }
            
            #endregion
        }

        /// <summary>
        /// True once more external pages exist than when BeginPages ran.
        /// </summary>
        private bool HasNewExternalPages()
        {
            return fLastExternalPageCount < fPDFDocument.GetExternalPageCount();
        }

        /// <summary>
        /// Adds one outline per child TOC node depth-first, each with its go-to action. For
        /// non-group nodes it also writes the highlight key as invisible text over the highlight
        /// rectangle, so the word-search script called by the node's action can find and select it.
        /// The duplicate-key dictionary is local to each call, so only siblings are filtered, and
        /// the filter applies after the node's children were already added.
        /// </summary>
        private void TranslateNodes(ITOCNode aTOCNode, IPDFOutlineWrapper aOutlineNode, int pageIndexOffset)
        {
            Dictionary<string, bool> listOfTOCEntries = new Dictionary<string, bool>();

            for (int i = 0, cnt = aTOCNode.GetState_ChildCount(); i < cnt; i++)
            {
                ITOCNode tocNode = aTOCNode.GetState_Children(i);
                IPDFOutlineWrapper outline = fPDFDocument.AddChildOutline(tocNode.GetState_DisplayName(), aOutlineNode, SetupActionForNode(tocNode, pageIndexOffset));
                TranslateNodes(tocNode, outline, pageIndexOffset);

                //Build the Highlighted hidden key texts for all TOC entries
                if (tocNode.GetState_Kind() != TTOCObjectKind.tocGroup && !String.IsNullOrEmpty(tocNode.GetState_HighlightKey()) && !HasNewExternalPages()) // Exclude imported PDFs. TT7933
                {
                    // filter the duplicated headings. SSF 46388
                    if (listOfTOCEntries.ContainsKey(tocNode.GetState_HighlightKey()))
                        continue;
                    else
                        listOfTOCEntries.Add(tocNode.GetState_HighlightKey(), true);

                    // The highlight page and rectangle use the same offset as the outline action.
                    IPDFPageWrapper page = fPDFDocument.GetPage(tocNode.GetState_PageIndex() + pageIndexOffset);

                    TRect highlightTRect = TranslateZoomRect(tocNode.GetState_HighlightRectangle(), tocNode.GetState_PageIndex() + pageIndexOffset);
                    if (highlightTRect.Bottom == highlightTRect.Top)
                        highlightTRect.Bottom += 1; // Top is zero, Bottom needs to be at least something above Top.

                    // Font size equals the rectangle height so the hidden text is as tall as the
                    // area it covers.
                    page.SetActiveFont("Courier", new TFontStyles(), highlightTRect.Bottom - highlightTRect.Top);
                    // Text rendering mode 3 draws neither fill nor stroke, so the text can be
                    // searched and selected but is not seen.
                    page.SetTextRenderingMode(3);
                    // Stretches or squeezes the text so its width matches the rectangle; for
                    // example, 200 units of rectangle and a 400-unit text width give 50 percent.
                    double horizontalScale = (highlightTRect.Right - highlightTRect.Left) / (double)page.GetTextWidth(tocNode.GetState_HighlightKey()) * 100;
                    page.SetHorizontalScaling(horizontalScale);
                    page.TextOut(tocNode.GetState_HighlightKey() + " ", highlightTRect.Left, highlightTRect.Top, 0.01); // Display mode 0, Horizontal, left to right. Slight negative horizontal scaling to assure any tailing space doesn't get cut off. Back to positive

                    // Restores normal scaling so later text on the page is not distorted.
                    page.SetHorizontalScaling(100.0);
                }
            }
        }

        /// <summary>
        /// Searches the focused project's logical documents first, then its physical ones, and
        /// returns the first document of a supported kind whose schematic unique key matches; null
        /// if none does.
        /// </summary>
        private IDocument GetDocumentFromUniqueKey(String uniqueKey)
		{
            IProject project = EDP.GlobalVars.EDPWorkspace.DM_FocusedProject();
            int logicalDocCnt = project.DM_LogicalDocumentCount();
			for (int i = 0; i < logicalDocCnt; i++)
			{
                IDocument doc = null;
				if (MatchesUniqueKey(project.DM_LogicalDocuments(i), ref doc, uniqueKey))
				{
					return doc;
				}
			}

            int physicalDocCnt = project.DM_PhysicalDocumentCount();
			for (int i = 0; i < physicalDocCnt; i++)
			{
                IDocument doc = null;
				if (MatchesUniqueKey(project.DM_PhysicalDocuments(i), ref doc, uniqueKey))
				{
					return doc;
				}
			}
			return null;
		}

		private void GetComponentParameters(IPart aPart, IComponentVariation compVariant, DXP.TStringList aParams)
		{
            VariantsUtils.ProcessAllVariantParameters(aPart, compVariant, new VariantParameterCallback(PDFSettings, aParams));
        }

		/// <summary>
		/// Builds a popup of quoted, escaped parameter lines. When the chosen line contains ": "
		/// followed by an http, https or ftp URL, the URL after ": " is launched; when it is
		/// followed by a path starting with '/' or two backslashes, that path is opened. An empty
		/// list adds nothing.
		/// </summary>
		private void AddComponentParametersToPDF(int aPageIndex, TRect r, TStringList aParams)
		{
			if (aParams.Count == 0)
				return;

			String newQuotedString = String.Empty;
			for (int i = 0, cnt = aParams.Count; i < cnt; i++)
			{
				if (!String.IsNullOrEmpty(newQuotedString))
					newQuotedString += ",";

				newQuotedString = newQuotedString + "\"" + EscapeJScriptString(aParams[i]) + "\"";
			}

			String jcode = String.Format("var sChoice = app.popUpMenu({0}); if (sChoice) {{var nUrlPos = sChoice.search(/:\\s((http|https|ftp):\\/\\/).+/); if (nUrlPos !== -1) {{app.launchURL(sChoice.substr(nUrlPos+2), true);}} else {{var nPathPos = sChoice.search(/:\\s((\\/)|(\\\\\\\\)).+/); if (nPathPos !== -1) app.openDoc(sChoice.substr(nPathPos+2));}};}};", newQuotedString);

			String pName = RtUtils.GenerateNewGuidDelphiLikeString().Replace("-", String.Empty);
			pName = pName.Substring(1, pName.Length - 2); // Remove("{}");
			String jsName = "ShowCompProps_" + pName;

			IPDFJavaScriptWrapper js = fPDFDocument.AddJavaScript(jsName, jcode, String.Empty);
			IPDFJavaScriptActionWrapper jsAction = fPDFDocument.AddJavaScriptAction(js.GetName().Unnull() + "();");

			fPDFDocument.GetPage(aPageIndex).SetAction(jsAction, r);
		}

        /// <summary>
        /// Clears aJumpInfos, then refills it with the targets listed in the object's
        /// cross-reference info. It returns with the list empty for inferred items, objects without
        /// cross-reference info, or objects whose rectangle cannot be found. Entries whose document
        /// or target bounds cannot be resolved are skipped one by one.
        /// </summary>
        private void ProcessCrossRefObject(int aPageIndex, INetItem aNetItem, out TRect aSrcRect, List<JumpInfo> aJumpInfos)
        {
            aSrcRect = new TRect();
            aJumpInfos.Clear();

            if (aNetItem.DM_IsInferredObject() || aNetItem.DM_IsInferredFromHarness())
                return;

            CH crossReferenceObject = GetCrossReferenceObject(aPageIndex, aNetItem);
            if (crossReferenceObject == null || String.IsNullOrEmpty(crossReferenceObject.GetState_CrossRefObjectsInfo()))
                return;

			if (!GetDMObjectPDFRect(aPageIndex, aNetItem, out aSrcRect))
                return;

            var crossRefObjectsInfo = new DXP.TStringList();
            // Entries are split only on '|'; with StrictDelimiter, spaces inside an entry do not
            // split it.
            crossRefObjectsInfo.Delimiter = '|';
            crossRefObjectsInfo.StrictDelimiter = true;
            string objectsInfoStr = crossReferenceObject.GetState_CrossRefObjectsInfo();
            crossRefObjectsInfo.DelimitedText = objectsInfoStr;
			if (crossRefObjectsInfo.Count == 0)
			{
				return;
			}

			for (int j = 0, cntJ = crossRefObjectsInfo.Count; j < cntJ; j++)
			{
                // check for '~@', which separates the caption from the handle
				int index = crossRefObjectsInfo[j].IndexOf("~@");
                string itemCaption;
				if (index >= 0)
				{
                    // Example: "A~@B" gives handle "A" and caption "B"; an entry without "~@"
                    // serves as both handle and caption.
                    objectsInfoStr = crossRefObjectsInfo[j].Substring(0, index);
					itemCaption = crossRefObjectsInfo[j].Substring(index + 2, crossRefObjectsInfo[j].Length - (index + 2));
				}
				else
				{
                    objectsInfoStr = crossRefObjectsInfo[j];
                    itemCaption = crossRefObjectsInfo[j];
                }

                IDocument destinationDocument = GetDocumentFromSchHandle(objectsInfoStr);
                if (destinationDocument == null)
                    continue;

                JumpInfo jumpInfo = new JumpInfo();
                jumpInfo.Caption = itemCaption;
                jumpInfo.PageIndex = GetPageIndexFromDocument(destinationDocument);
                if (jumpInfo.PageIndex >= 0 && jumpInfo.PageIndex < fPageCount)
                {
                    if (!GetDMObjectPDFRect(jumpInfo.PageIndex, objectsInfoStr, out jumpInfo.ZoomRect))
                        continue;

                    IPDFPageWrapper destinationPage = fPDFDocument.GetPage(jumpInfo.PageIndex);
                    jumpInfo.ZoomRect = PublishUtils.ZoomRectangle(jumpInfo.ZoomRect, fPublishSettings.ZoomLevel,
                        new TRect { Left = 0, Top = 0, Right = destinationPage.GetWidth(), Bottom = destinationPage.GetHeight() });

                    aJumpInfos.Add(jumpInfo);
                }
            }
		}

        /// <summary>
        /// Takes the symbol's own rectangle as the source and the full first page of its first
        /// child sheet as the target. It returns false when the symbol has no bounds, no child
        /// sheet, or a child page outside [0, fPageCount).
        /// </summary>
        private bool ProcessSheetSymbol(int aPageIndex, ISheetSymbol aSheetSymbol, out TRect aSrcRect, out JumpInfo aJumpInfo)
        {
            aJumpInfo = new JumpInfo();

			if (!GetDMObjectPDFRect(aPageIndex, aSheetSymbol, out TRect sourceRect))
                {
                    aSrcRect = new TRect();
                    return false;
                }

            if (aSheetSymbol.DM_ChildSheetCount() == 0)
            {
                aSrcRect = new TRect();
                return false;
            }

            aSrcRect = sourceRect;

            aJumpInfo.PageIndex = GetPageIndexFromDocument(aSheetSymbol.DM_ChildSheet(0));
            aJumpInfo.Caption = aSheetSymbol.DM_ChildSheet(0).DM_LongDescriptorString();

            if (aJumpInfo.PageIndex < 0 || aJumpInfo.PageIndex >= fPageCount)
            {
                return false;
            }

            IPDFPageWrapper page = fPDFDocument.GetPage(aJumpInfo.PageIndex);
            aJumpInfo.ZoomRect = new TRect
            {
                Left = 0,
                Top = 0,
                Right = page.GetWidth(),
                Bottom = page.GetHeight()
            };

            return true;
        }

        /// <summary>
        /// Jumps from the item to its link object's bounds on the owning document's page, widened
        /// by the zoom level. It returns false when either object's bounds are missing, no link
        /// object exists, or the target page is out of range.
        /// </summary>
        private bool ProcessNetItem(int aPageIndex, INetItem aNetItem, out TRect aSrcRect, out JumpInfo aJumpInfo)
        {
            aJumpInfo = new JumpInfo();

            if (!GetDMObjectPDFRect(aPageIndex, aNetItem, out TRect sourceRect))
            {
                    aSrcRect = new TRect();
                    return false;
                }

            INetItem linkObject = GetLinkObject(aNetItem);
            if (linkObject == null)
            {
                aSrcRect = new TRect();
                return false;
            }
            aSrcRect = sourceRect;

            aJumpInfo.Caption = linkObject.DM_LongDescriptorString();
            aJumpInfo.PageIndex = GetPageIndexFromDocument(linkObject.DM_OwnerDocument());
            if (aJumpInfo.PageIndex < 0 || aJumpInfo.PageIndex >= fPageCount)
            {
                return false;
            }

            if (!GetDMObjectPDFRect(aJumpInfo.PageIndex, linkObject, out aJumpInfo.ZoomRect))
                return false;

            IPDFPageWrapper page = fPDFDocument.GetPage(aJumpInfo.PageIndex);
            aJumpInfo.ZoomRect = PublishUtils.ZoomRectangle(aJumpInfo.ZoomRect, fPublishSettings.ZoomLevel,
                new TRect { Left = 0, Top = 0, Right = page.GetWidth(), Bottom = page.GetHeight() });

            return true;
        }

        /// <summary>
        /// Walks only the first level of the sheet, filtered to hyperlink and designator objects,
        /// and adds a link for each hyperlink with a non-empty URL. The iterator is destroyed in
        /// finally because the sheet created it.
        /// </summary>
        private void ProcessHyperlinks(ISch_Document aSchDocument, int aPageIndex)
        {
            ISch_Iterator iterator = aSchDocument.SchIterator_Create();
            try
            {
                IPDFPageWrapper page = fPDFDocument.GetPage(aPageIndex);

                iterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);

                // Designators pass the filter but are ignored by the type check in the loop.
                TObjectSet set = new TObjectSet(TObjectId.eHyperlink, TObjectId.eDesignator);
                iterator.AddFilter_ObjectSet(ref set);

                ISch_BasicContainer basicContainer = iterator.FirstSchObject();
                while (basicContainer != null)
                {
                    if ((basicContainer is ISch_Hyperlink hyperlink) && (!string.IsNullOrEmpty(hyperlink.GetState_Url())))
                    {
                        TRect rect = ConvertSchRectToPDFRect(aPageIndex, hyperlink.BoundingRectangle());
                        page.SetHyperLink(hyperlink.GetState_Url(), rect);
                    }
                    basicContainer = iterator.NextSchObject();
                }
            }
            finally
            {
                aSchDocument.SchIterator_Destroy(ref iterator);
            }
        }

        /// <summary>
        /// Group nodes get no action. With new imported pages, the action targets an external page
        /// and uses the raw bounding rectangle; otherwise it goes to a page with the scaled
        /// rectangle. A node with a highlight key gets a follow-up script that searches for that
        /// key.
        /// </summary>
        private IPDFGoToPageActionWrapper SetupActionForNode(ITOCNode aTOCNode, int pageIndexOffset)
		{
            IPDFGoToPageActionWrapper action = null;

			// CAMV to PDFV needs to propagate the highlight string to PDF V
			if (aTOCNode.GetState_Kind() != TTOCObjectKind.tocGroup)
			{
				int pageIndex = aTOCNode.GetState_PageIndex() + pageIndexOffset;
				// The word-search call uses this index, shifted by the external page count
				// recorded at BeginPages, while the go-to action uses pageIndex.
				int pageIndexActual = pageIndex + fLastExternalPageCount;

				if (HasNewExternalPages())
					action = fPDFDocument.AddGoToExternalPageAction(pageIndex, aTOCNode.GetState_BoundingRectangle(), 0);
				else
				{
					TRect flippedZoomRect = TranslateZoomRect(aTOCNode.GetState_BoundingRectangle(), pageIndex);
					action = fPDFDocument.AddGoToPageAction(pageIndex, flippedZoomRect, 0);
				}

				//I can't pass a TRect by reference to DLL. Pass page index and string.
				if (!String.IsNullOrEmpty(aTOCNode.GetState_HighlightKey()))
				{
					IPDFJavaScriptActionWrapper jsAction = fPDFDocument.AddJavaScriptAction(CFindWordFuncName + "(" + pageIndexActual + ", \"" + EscapeJScriptString(aTOCNode.GetState_HighlightKey()) + "\");");
					action.SetNextAction(jsAction);
				}
			}

			return action;
		}

		/// <summary>
		/// Only schematic, harness wiring diagram and harness layout drawing documents are matched
		/// when looking documents up.
		/// </summary>
		private bool IsSupportedDocumentKind(String documentKind)
		{
			return (documentKind.SameText("SCH") || documentKind.SameText("HarnessWiringDiagram") || documentKind.SameText("HarnessLayoutDrawing"));
		}

		// http://msdn.microsoft.com/en-us/library/h21280bw.aspx
		private static string EscapeJScriptString(String s)
		{
			// Backslashes are escaped before quotes, so the backslash added in front of each quote
			// is not doubled.
			String ret = s.Replace("\\", "\\\\").Replace("\"", "\\\"");
			for (int i = ret.Length - 1; i >= 0; --i)
			{
				if (ret[i] > 127)
				{
					short charCode = (short)ret[i];
					ret = ret.Remove(i, 1).Insert(i, "\\u" + charCode.ToString("X4").ToUpper());
				}
			}
			return ret;
		}

		/// <summary>
		/// Only DDM objects on a page with a data model can have a cross-reference object; any
		/// other case returns null.
		/// </summary>
		private CH GetCrossReferenceObject(int aPageIndex, INetItem aNetItem)
		{
            if (aNetItem.DM_IsDDMObject())
            {
                string schHandle = aNetItem.DM_SchHandle();

                if (fPageDatas[aPageIndex].DataModel != null)
                {
                    if (!fPageDatas[aPageIndex].DataModel.SupportsInterface(schHandle, out object o) ||
                        o is not CH c)
                        return null;
                    return c;
                }
            }

            return null;
        }

		/// <summary>
		/// Decodes the handle to a document id, then searches logical and then physical documents
		/// of the focused project for a supported document with that id. It returns null when
		/// decoding fails or nothing matches.
		/// </summary>
		private IDocument GetDocumentFromSchHandle(String schHandle)
		{
            String documentID = null;
            String localHandle = null;
            IDocument result = null;

            if (!UnifiedDataModel.DecodeHandle(schHandle, ref documentID, ref localHandle))
                return result;

            IProject project = EDP.GlobalVars.EDPWorkspace.DM_FocusedProject();
            int logicalDocCnt = project.DM_LogicalDocumentCount();
            for (int i = 0; i < logicalDocCnt; i++)
            {
                if (MatchesDocumentId(project.DM_LogicalDocuments(i), ref result, documentID))
                    return result;
            }

            int physicalDocCnt = project.DM_PhysicalDocumentCount();
            for (int i = 0; i < physicalDocCnt; i++)
            {
                if (MatchesDocumentId(project.DM_PhysicalDocuments(i), ref result, documentID))
                    return result;
            }
            return result;
		}

		/// <summary>
		/// Converts a document into an absolute PDF page index by finding its unique key among the
		/// current configuration's pages; -1 when no page matches. It needs fOutputConfiguration to
		/// be set.
		/// </summary>
		private int GetPageIndexFromDocument(IDocument aDocument)
		{
			int startPageNumber = fPDFDocument.GetPageCount() - fOutputConfiguration.PageCount();

			int result = -1;
			if (aDocument == null)
				return result;

			String compareKey = Melnotro.WorkspaceManager.Core.RtOutputsUtils.GetSchUniqueKey(aDocument);

			int cntI = fOutputConfiguration.PageCount();
            for (int i = 0; i < cntI; i++)
			{
				if (fOutputConfiguration.GetPage(i).UniqueKey.SameText(compareKey))
				{
					result = i;
					break;
				}
			}

			// A key with '?' is also compared with its prefix, and a hit there replaces the exact
			// match; for "K?1" the second search looks for a page keyed exactly "K".
			int pos = compareKey.IndexOf("?");
			if (pos >= 0)
			{
				compareKey = compareKey.Substring(0, pos);

				cntI = fOutputConfiguration.PageCount();
				for (int i = 0; i < cntI; i++)
				{
					if (fOutputConfiguration.GetPage(i).UniqueKey.SameText(compareKey))
					{
						result = i;
						break;
					}
				}
			}
			else // In this case, the uniqueKey we have doesn't come from a instance. Try to find its instance.
			{
				// A key without '?', such as "K", is matched against the part before '?' in each
				// page key, such as "K?2".
				for (int i = 0, cntI2 = fOutputConfiguration.PageCount(); i < cntI2; i++)
				{
					String uniqueKey = fOutputConfiguration.GetPage(i).UniqueKey;
					int postion = uniqueKey.IndexOf("?");
					if (postion >= 0)
					{
						uniqueKey = uniqueKey.Substring(0, postion);
						if (uniqueKey.SameText(compareKey))
						{
							result = i;
							break;
						}
					}
				}
			}

			// Both searches return an index within the output configuration; adding the start
			// offset turns it into an absolute PDF page index, while a miss stays -1.
			if (result < 0)
				return result;
			return result + startPageNumber;
		}

		/// <summary>
		/// Uses the item's own link object when it has one; otherwise asks the owning project's
		/// flattened document for it. It returns null when the item, its document, project or
		/// flattened document is missing.
		/// </summary>
		private INetItem GetLinkObject(INetItem aNetItem)
		{
			if (aNetItem == null)
				return null;

			INetItem linkObject = aNetItem.DM_LinkObject();
			if (linkObject != null)
				return linkObject;

			IDocument ownerDocument = aNetItem.DM_OwnerDocument();
			if (ownerDocument == null)
				return null;

			IProject ownerProject = ownerDocument.DM_Project();
			if (ownerProject == null)
				return null;

			IDocument docFlattened = ownerProject.DM_DocumentFlattened();
			if (docFlattened == null)
				return null;

			return DMObjectHelper.GetLinkObject(docFlattened, aNetItem);
		}

		/// <summary>
		/// Array.Resize keeps existing entries. New entries start as default values, with null
		/// references and zero Scale, because array elements never run the struct's parameterless
		/// constructor.
		/// </summary>
		private void ResizePageDatas(int length)
		{
			Array.Resize(ref fPageDatas, length);
		}

        /// <summary>
        /// Matches only when the unique key compares equal by SameText and the document kind is
        /// supported; on a match, foundDoc is set.
        /// </summary>
        private bool MatchesUniqueKey(IDocument doc, ref IDocument foundDoc, String uniqueKey)
		{
			if (Melnotro.WorkspaceManager.Core.RtOutputsUtils.GetSchUniqueKey(doc).SameText(uniqueKey) && IsSupportedDocumentKind(doc.DM_DocumentKind()))
			{
				foundDoc = doc;
				return true;
			}
			return false;
		}

        /// <summary>
        /// Same as MatchesUniqueKey, but compares document ids.
        /// </summary>
        private bool MatchesDocumentId(IDocument doc, ref IDocument foundDoc, String documentID)
		{
			if ((doc.DM_DocumentID().SameText(documentID)) && IsSupportedDocumentKind(doc.DM_DocumentKind()))
			{
				foundDoc = doc;
				return true;
			}
			return false;
		}

        /// <summary>
        /// One jump target: the clickable source rectangle, the menu caption, the absolute target
        /// page and the rectangle to show there. Being a struct, it is copied into lists and
        /// dictionary values.
        /// </summary>
        private struct JumpInfo
		{
			public TRect SourceRect;
			public String Caption;
			public int PageIndex;
			public TRect ZoomRect;
		}
		#endregion
	}
}
