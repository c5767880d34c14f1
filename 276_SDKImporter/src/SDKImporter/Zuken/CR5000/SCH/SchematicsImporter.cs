/*
 * Converts one parsed schematic document into host SCH documents and a single schematic library.
 * ImportScheme walks every page of every cell in every library twice: the first pass
 * (PrepareLibrary) groups unrecognised instances by designator into ComponentList, and the second
 * (ImportPage) builds one SchDoc per page from instances, port implementations, nets, comment
 * graphics, page size and template. While pages are built, CreateComponent puts one replica per
 * component name into libraryComponents, and ImportLibrary then writes all of them into the
 * SchLib. That is why Run must call ImportScheme before ImportLibrary. Every source coordinate
 * goes through MelnotroCoord, which divides by 1000 and treats the result as millimetres.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using CRLib;
using CRLib.SCH;
using DXP;
using EDP;
using PCB;
using SCH;
using SDKImporter;
using SDKImporter.Common;
using SDKImporter.Common.Geometry;
using SDKImporter.LogReport;
using Document = CRLib.Document;
using TObjectSet = global::SCH.TObjectSet;
using CoordRect = CRLib.CoordRect;
using TObjectId = Rt_Schematic.TObjectId;
using TUnit = Rt_Schematic.TUnit;

namespace SDKImporter.Zuken.CR5000.SCH
{
	partial class SchematicsImporter : DocumentImporter
	{
		#region Fields and Properties

		/// <summary>
		/// Returned by the DocKind override. ImportPage sets it to "SCH" and ImportLibrary to
		/// "SCHLIB" just before each calls CreateDocument, so it always holds the kind of the
		/// document being created last.
		/// </summary>
		private string docKind;

		// Schematic entity owner : 1 for top level component.
		private const int OwnerId = 1;

		private CRLib.SCH.SCHDocument Document
		{
			// A hard cast, so an importer built over any other document type fails on its first
			// access with InvalidCastException.
			get { return (CRLib.SCH.SCHDocument)base.Document; }
		}

		/// <summary>
		/// Keyed by instance designator. PrepareGraphicalObject fills it during the first pass,
		/// gathering every instance that shares a designator as the parts of one component.
		/// CreateComponent reads it in the second pass to decide how many parts to build.
		/// </summary>
		public Dictionary<string, CRLib.SCH.SCHComponent> ComponentList { get; private set; }
		/// <summary>
		/// Keyed by component name and holding replicas made by AddComponentToLibrary. Only the
		/// first component seen under a name is kept, and ImportLibrary adds all entries to the
		/// library document.
		/// </summary>
		private Dictionary<string, ISch_Component> libraryComponents = new Dictionary<string, ISch_Component>();

		#endregion Fields and Properties

		#region Constructors

		public SchematicsImporter(Project project, Document document, ImporterOptions options)
			: base(project, document, options)
		{
			ComponentList = new Dictionary<string, CRLib.SCH.SCHComponent>();
		}

		#endregion Constructors

		#region Methods

		protected override string FileFormat
		{
			// Constant label for the source format, reported through the base importer.
			get { return "SCH Binary Files"; }
		}

		protected override string DocKind
		{
			get { return docKind; }
		}

		/// <summary>
		/// Wraps the whole import with analytics tracking. Notification 47 is broadcast before the
		/// work and 48 in the finally block, so the second is sent whether the import succeeds or
		/// not.
		/// </summary>
		public override void Run(IHandler_Status importStatus)
		{
            global::DXP.GlobalVars.AnalyticsMonitor.TrackFeatureStart("Importers", "ZukenCR5000.SCH.ImportDuration");

			try
			{
				// Base run comes first; everything below relies on the project and document it
				// prepares.
				base.Run(importStatus);

				if (Project.WSMProject != null)
				{
					global::DXP.DocumentNotification dDocAlreadyOpenNote = new global::DXP.DocumentNotification(
						47,
						global::EDP.IProjectHelper.DM_ServerDocument(Project.WSMProject));
					GlobalVars.Client.BroadcastNotification(dDocAlreadyOpenNote);
				}

				StartProgress(string.Format("Importing {0} ...", Document.SrcFileName));

				// The page count includes both passes of ImportScheme, and the library import must
				// follow because libraryComponents is only filled while pages are imported.
				int pageCount = ImportScheme();
				ImportLibrary();

				StopProgress(string.Format("Imported {0}", Document.SrcFileName));

                // Stop, page count and success are recorded only when ImportScheme and
                // ImportLibrary finished without throwing.
                global::DXP.GlobalVars.AnalyticsMonitor.TrackFeatureStop("Importers", "ZukenCR5000.SCH.ImportDuration");
                global::DXP.GlobalVars.AnalyticsMonitor.TrackFeatureValue("Importers", "ZukenCR5000.Project.Count.Files.SCH", pageCount);
                global::DXP.GlobalVars.AnalyticsMonitor.TrackFeatureBoolean("Importers", "ZukenCR5000.SCH.Success", true);
			}
			catch
			{
                // Any exception lands here and is not rethrown: the duration is cancelled, success
                // is recorded as false, and Run returns normally to its caller.
                global::DXP.GlobalVars.AnalyticsMonitor.TrackFeatureCancel("Importers", "ZukenCR5000.SCH.ImportDuration");
                global::DXP.GlobalVars.AnalyticsMonitor.TrackFeatureBoolean("Importers", "ZukenCR5000.SCH.Success", false);
			}
			finally
			{
				if (Project.WSMProject != null)
				{
					global::DXP.DocumentNotification dDocOnNote = new global::DXP.DocumentNotification(
						48,
						global::EDP.IProjectHelper.DM_ServerDocument(Project.WSMProject));
					GlobalVars.Client.BroadcastNotification(dDocOnNote);
				}
			}             
		}

		/// <summary>
		/// Both loops visit the same pages in the same order, and each adds one to pageCount per
		/// page, so a document with three pages returns 6.
		/// </summary>
		private int ImportScheme()
        {
			int pageCount = 0;

			foreach (var library in Document.Libraries.Values)
			{
				foreach (var cell in library.Cells.Values)
				{
					foreach (var page in cell.View.Pages)
					{
						PrepareLibrary(page);
						pageCount++;
					}
				}
			}

			//собираем компоненты, состоящие из более одного инстанса на разных страницах
			var instanceNameList = new List<string>();
			foreach (var comp in ComponentList.Values)
			{
				if(comp.PartsCount > 1)
				{
					for(var id = 1; id <= comp.PartsCount; id++)
                    { 
						instanceNameList.Add(comp.GetInstanceByPartId(id).Designator);
					}
				}
			}

			// The import pass must start only after the prepare pass has seen every page.
			// CreateComponent looks up the full part list in ComponentList, and a part placed on a
			// later page would otherwise be missing when an earlier page is imported.
			foreach (var library in Document.Libraries.Values)
			{
				foreach (var cell in library.Cells.Values)
				{
					foreach (var page in cell.View.Pages)
					{
						ImportPage(page);
						pageCount++;
					}
				}
			}

			return pageCount;
		}

		#region Create Schematic Library

		/// <summary>
		/// Each page gets its own log section. Only ImporterException is caught and logged there;
		/// any other exception travels up to the catch in Run and ends the whole import.
		/// </summary>
		private void PrepareLibrary(SCHPage page)
		{
			ILogSection logSection = Document.AddLogSection(string.Format("Prepare library - {0}", GetDestFileName(page.UniqueName)));

			try
			{
				PrepareInstanсes(page.Instances, logSection);
			}
			catch (ImporterException ex)
			{
				LogSectionHelper.AddError(logSection, string.Format("Document importing critical error\n File : {0}\n {1}", Document.SrcFileName, ex.Message));
			}
		}

		#endregion Create Schematic Library

		private void ImportPage(SCHPage page)
		{
			// Set before CreateDocument so DocKind reports "SCH" for page documents, after
			// ImportLibrary or an earlier template may have changed it.
			docKind = "SCH";
			ILogSection logSection = Document.AddLogSection(string.Format("Import Document - {0}", GetDestFileName(page.UniqueName)));

			try
			{
				// Create and add schematics as a document into project.
				IServerDocument importedTemplate = ImportTemplate(page, logSection);
				// The template is imported first so its document exists before SetTemplate is
				// applied at the end. The page document is saved once empty and registered with
				// the project when one is open.
				IServerDocument document = CreateDocument(page.UniqueName);
				SaveDocument(document);
				if (Project.WSMProject != null)
				{
					Project.WSMProject.DM_AddSourceDocument(document.GetFileName());
				}

				document.Focus();
				// Looked up by the same destination path that CreateDocument received, so the
				// names must stay in step.
				ISch_Document schDocument = ISch_ServerInterfaceHelper.GetSchDocumentByPath(GlobalVars.SCHServer, GetDestFileName(page.UniqueName));
				// View updates stay locked while objects are added. The finally block refreshes
				// properties and unlocks even if an import step throws.
				schDocument.LockViewUpdate();
				try
				{
					// Instances go in before ports, nets and comment graphics. SetDocumentSize
					// runs after all objects are added, so its MoveByXY shift for a negative page
					// origin happens with them already in place.
					ImportInstanсes(schDocument, page.Instances, logSection);
					ImportPortImplementations(schDocument, page.PortImplementations, logSection);
					ImportNets(schDocument, page.Nets);
					ImportCommentGraphics(schDocument, page.CommentGraphics, OwnerId);
					SetDocumentSize(schDocument, page.PageSize);
					if (importedTemplate != null)
					{
						SetTemplate(document, importedTemplate);
					}
				}
				finally
				{
					schDocument.UpdateDocumentProperties();
					schDocument.UnLockViewUpdate();
				}
				// Saved a second time with its contents and then closed. An ImporterException from
				// any step skips both and is only logged.
				SaveDocument(document);
				GlobalVars.Client.CloseDocument(document);
			}
			catch (ImporterException ex)
			{
				LogSectionHelper.AddError(logSection, string.Format("Document importing critical error\n File : {0}\n {1}", Document.SrcFileName, ex.Message));
			}
		}

		/// <summary>
		/// Builds the parameter string "FileName=&lt;template path&gt;|Silent=True" and sends it as
		/// the SCH:ChangeCurrentTemplate command to the document's graphical editor view.
		/// </summary>
		private void SetTemplate(IServerDocument document, IServerDocument template)
		{
			var docView = document.GetViewByName("SchGraphicalEditor");
			Dictionary<string, string> parameters = new Dictionary<string, string>();
			parameters["FileName"] = template.GetFileName();
			parameters["Silent"] = "True";
			string parString = String.Join(
				"|",
				parameters.Select(x => x.Key + "=" + x.Value).ToArray());

			global::DXP.Utils.MessageRouterSendCommandToModule("SCH:ChangeCurrentTemplate", parString, docView);
		}

		/// <summary>
		/// Makes a .SCHDOT file in the output directory named "&lt;template cell&gt;_&lt;template
		/// instance name&gt;". If a document with that path is already open, it is returned as is,
		/// so pages sharing a template create it only once. Returns null with a warning when the
		/// page has no template, and with an error when the document cannot be created.
		/// </summary>
		private IServerDocument ImportTemplate(SCHPage page, ILogSection logSection)
		{
			// Reading template for the specified page
			var template = page.TemplateInstance;
			if (template == null)
			{
				LogSectionHelper.AddWarning(logSection, string.Format("Cannot find template for {0}.", page));
				return null;
			}
			string templateFileName = template.View.Cell.Name + "_" + template.Name;
			string targetFileName = Path.Combine(Project.OutputDir, templateFileName) + ".SCHDOT";

			var existTemplate = GlobalVars.Client.GetDocumentByPath(targetFileName);
			if (existTemplate != null)
			{
				return existTemplate;
			}

			var document = GlobalVars.Client.OpenNewDocument("SCH", targetFileName, targetFileName, false);
			if (document == null)
			{
				LogSectionHelper.AddError(logSection, string.Format("Cannot create document of kind {0} from '{1}'.", DocKind, targetFileName));
				return null;
			}

			document.SetFileName(targetFileName);
			// The file is created on disk and the new document saved before it is opened as an SCH
			// document by path for drawing.
			ImporterUtils.CreateDocumentFile(targetFileName);
			SaveDocument(document);

			ISch_Document schDocument = ISch_ServerInterfaceHelper.GetSchDocumentByPath(GlobalVars.SCHServer, targetFileName);
			schDocument.LockViewUpdate();
			try
			{
				// The template instance goes through the same dispatch as ordinary page instances
				// and gets the same page size as the page that uses it.
				ImportInstance(schDocument, template, logSection);
				SetDocumentSize(schDocument, page.PageSize);
			}
			finally
			{
				schDocument.UnLockViewUpdate();
			}
			SaveDocument(document);
			GlobalVars.Client.CloseDocument(document);

			return document;
		}

		/// <summary>
		/// For each net, wires come from the net figure (marked as bus or not) and are added before
		/// its optional label. PrimitiveProcessed then advances progress by the net's tag. A null
		/// list fails the Condition.Check before anything is drawn.
		/// </summary>
		private void ImportNets(ISch_Document document, SCHNetList nets)
		{
			Condition.Check(nets != null, "Nets is undefined.");
			foreach (SCHNet net in nets)
			{
				// Create wires
				List<ISch_Wire> schWires = new List<ISch_Wire>();
				CreateWires(net.Figure, schWires, net.IsBus());

				foreach (ISch_Wire wire in schWires)
				{
					document.AddSchObject(wire);
				}
                              
                // Create Net Label
                ISch_NetLabel schLabel = CreateNetLabel(net);
                if (schLabel != null)
				{
					document.AddSchObject(schLabel);
				}
				PrimitiveProcessed(net);
			}
		}

		/// <summary>
		/// Returns null when the net has no rename display or an empty rename, and also when no
		/// join point is found for the label. The text goes through NegateString first, then bus or
		/// net normalisation, so "%D%(0:7)" on an 8-wire bus becomes "D\[0..7]".
		/// </summary>
		private ISch_NetLabel CreateNetLabel( SCHNet net )
        {
			if (net.RenameDisplay == null || String.IsNullOrEmpty(net.Rename))
            {
				return null;
			}

			ISch_NetLabel schNetLabel = (ISch_NetLabel)SchematicsUtils.CreateSCHObject(TObjectId.eNetLabel);

			string netText = NegateString(net.Rename);

			if (net.IsBus())
            {
				netText = NormalizeBusName(netText, net.Array.Value);
			}
			else
			{
				netText = NormalizeNetName(netText);
			}

			schNetLabel.SetState_Text(netText);

			// A deep copy is moved onto the nearest join point, so the net's own rename display
			// keeps its original origin.
			StringDisplay display = net.RenameDisplay.DeepCopy();
			// Look for a wire with the starting point
			display.Origin = net.FindNearestJoinPoint(net.RenameDisplay.Origin);

			if (!display.Origin.IsEmpty())
			{
				SetDisplayOfLabel(schNetLabel, display);
				return schNetLabel;
			}

			return null;
		}

		// Compute angle between vectors p2 -> p1 and p2 -> p3
		double VertexAngle(double x1, double y1, double x2, double y2, double x3, double y3)
		{
			x1 = x1 - x2;   // vector p2 -> p1
			x3 = x3 - x2;   // vector p2 -> p3
			y1 = y1 - y2;
			y3 = y3 - y2;

			double scalMul = (x1 * x1 + y1 * y1) * (x3 * x3 + y3 * y3);
			if (scalMul.Equals(0.0))
				return 0.0;

			return Math.Acos((x1 * x3 + y1 * y3) / Math.Sqrt(scalMul)) * 180.0 / Math.PI;
		}

		/// <summary>
		/// Despite the name, returns true only for an oblique corner. Angles above 90 fold to 180
		/// minus the angle, so 135 gives 45 and true, while 90, 180 (folded to 0) and 0 give false.
		/// Convert.ToInt32 rounds first, so 89.6 counts as 90.
		/// </summary>
		private bool HaveRightAngle(Pt p1, Pt p2, Pt p3)
		{
			int angle = Convert.ToInt32(VertexAngle(p1.X, p1.Y, p2.X, p2.Y, p3.X, p3.Y));
			if (angle > 90)
            {
				angle = Math.Abs(angle - 180);
			}

			if ((angle > 0) && (angle != 90))
			{
				return true;
			}

			return false;
		}


		/// <summary>
		/// Works on a copy, so the caller's list is never modified. Each oblique corner p1-p2-p3 is
		/// replaced by a moved middle point plus an inserted corner point, offset by 2000 source
		/// units (2 mm after MelnotroCoord). The loop bound is re-read on every pass because the list
		/// grows.
		/// </summary>
		private PtList FixupBusCorners(PtList source)
		{
			PtList destination = new PtList();
			destination.AddRange(source);
			for (int i = 0; i < destination.Count - 2; ++i)
			{
				Pt p1 = destination[i];
				Pt p2 = destination[i + 1];
				Pt p3 = destination[i + 2];
				if (HaveRightAngle(p1, p2, p3))
				{
					Pt cornerLeft = new Pt(0, 0);
					// 1. Mark the points
					Pt p1p = p1;
					Pt p2p = p2;
					Pt p3p = p3;
					// In every branch p2 is moved onto the horizontal or vertical line through p1,
					// and the inserted corner shares X or Y with p3. The segments p1→p2 and
					// corner→p3 therefore come out axis-aligned, with the 2000-unit offsets
					// forming the short link between them.
					if (p1p.Y <= p2p.Y)
					{
						if (p3p.X > p1p.X)
						{
							if (p2p.X > p1p.X)
							{
								if (p2p.Y != p1p.Y)
								{
									cornerLeft.Y = p2p.Y;
									cornerLeft.X = p3p.X;
									p2p.Y = p1p.Y;
									p2p.X = p3p.X - 2000;
								}
								else
								{
									p2p.Y = p1p.Y;
									p2p.X = p3p.X - 2000;
									cornerLeft.Y = p1p.Y + 2000;
									cornerLeft.X = p3p.X;
								}
							}
							else
							{
								p2p.X = p1p.X;
								p2p.Y = p3p.Y - 2000;
								cornerLeft.X = p1p.X + 2000;
								cornerLeft.Y = p3p.Y;
							}
						}
						else if (p2p.X < p1p.X)
						{
							p2p.Y = p1p.Y;
							p2p.X = p3p.X + 2000;
							cornerLeft.Y = p1p.Y + 2000;
							cornerLeft.X = p3p.X;
						}
						else
						{
							p2p.X = p1p.X;
							p2p.Y = p3p.Y - 2000;
							cornerLeft.X = p1p.X + 2000;
							cornerLeft.Y = p3p.Y;
						}
					}
					else if (p1p.Y > p2p.Y)
					{
						if (p3p.X > p1p.X)
						{
							if (p2p.X > p1p.X)
							{
								p2p.Y = p1p.Y;
								p2p.X = p3p.X - 2000;
								cornerLeft.Y = p1p.Y - 2000;
								cornerLeft.X = p3p.X;
							}
							else
							{
								p2p.X = p1p.X;
								p2p.Y = p3p.Y + 2000;
								cornerLeft.X = p1p.X + 2000;
								cornerLeft.Y = p3p.Y;
							}
						}
						else if (p2p.X < p1p.X)
						{
							p2p.Y = p1p.Y;
							p2p.X = p3p.X + 2000;
							cornerLeft.Y = p1p.Y - 2000;
							cornerLeft.X = p3p.X;
						}
						else
						{
							p2p.X = p1p.X;
							p2p.Y = p3p.Y + 2000;
							cornerLeft.X = p1p.X - 2000;
							cornerLeft.Y = p3p.Y;
						}
					}

					// Replace mid point with new one
					destination[i + 1] = p2p;
					destination.Insert(i + 2, cornerLeft);
					++i;
				}
			}
			return destination;
		}

		/// Import all between pages connections (ports).
		private void ImportPortImplementations(ISch_Document document, SCHPortImplementationList portImplementations, ILogSection logSection)
		{
			Condition.Check(portImplementations != null, "Port implementations is undefined.");
			// Port implementations without an instance are skipped. Each remaining instance is
			// placed through ImportInstance, so it becomes whatever that dispatch makes of it:
			// sheet symbol, known object or component.
			foreach (SCHPortImplementation portImpl in portImplementations)
			{
				if (portImpl.Instance == null)
				{
					continue;
				}
				ImportInstance(document, portImpl.Instance, logSection);
			}
		}

		private void ImportInstanсes(ISch_Document document, SCHInstanceList instances, ILogSection logSection)
		{
			Condition.Check(document != null, "Document is undefined.");
			Condition.Check(instances != null, "Instances is undefined.");
			foreach (SCHInstance instance in instances)
			{
				// Null entries are skipped here, whereas PrepareInstanсes passes them on and
				// PrepareInstance's first check rejects them.
				if (instance == null)
				{
					continue;
				}
				ImportInstance(document, instance, logSection);
			}
		}

		private void PrepareInstanсes(SCHInstanceList instances, ILogSection logSection)
		{
			Condition.Check(instances != null, "Instances is undefined.");
			foreach (SCHInstance instance in instances)
			{
				PrepareInstance(instance, logSection);
			}
		}

		/// <summary>
		/// Mirrors the dispatch of ImportInstance: any view with a symbol and at least one page
		/// becomes a sheet symbol later, so it is never registered as a component part. Only
		/// instances that ImportInstance would send to CreateGraphicalObject reach
		/// PrepareGraphicalObject.
		/// </summary>
		private void PrepareInstance(SCHInstance instance, ILogSection logSection)
		{
			Condition.Check(instance != null, "Instance is undefined.");
			Condition.Check(instance.View != null, "Instance view is undefined.");
			Condition.Check(instance.View.Cell != null, "Instance cell is undefined.");
			Condition.Check(instance.Transform != null, "Instance transform is undefined.");

			if (instance.View.Symbol != null && instance.View.Pages.Count == 1)
			{
				return;
			}

			if (instance.View.Symbol != null && instance.View.Pages.Count > 1)
			{
				return;
			}

			PrepareGraphicalObject(instance, logSection);
		}

		private void ImportInstance(ISch_Document document, SCHInstance instance, ILogSection logSection)
		{
			Condition.Check(instance != null, "Instance is undefined.");
			Condition.Check(instance.View != null, "Instance view is undefined.");
			Condition.Check(instance.View.Cell != null, "Instance cell is undefined.");
			Condition.Check(instance.Transform != null, "Instance transform is undefined.");
			Condition.Check(document != null, "Document is undefined.");

			ISch_GraphicalObject schSymbol = null;
			// A view with a symbol and exactly one page becomes a sheet symbol pointing at that
			// page. With several pages, an intermediate sheet is built. Everything else, including
			// a symbol whose view has no pages, goes through CreateGraphicalObject.
			if (instance.View.Symbol != null && instance.View.Pages.Count == 1)
			{
				SCHPage contentPage = instance.View.Pages.Single();
				schSymbol = CreateSheetSymbol(instance, contentPage);
			}
			else if (instance.View.Symbol != null && instance.View.Pages.Count > 1)
			{
				schSymbol = CreateSheetSymbolsOnNewPage(instance, instance.View.Pages, logSection);
			}
			else
			{
				schSymbol = CreateGraphicalObject(instance, logSection);
			}

			if (schSymbol != null)
			{
				// Each placed object gets a fresh unique ID from the target document before being
				// added. A null result is only logged as a warning.
				var sid = document.GenerateUniqueID();
				schSymbol.SetState_UniqueId(sid);
				document.AddSchObject(schSymbol);
			}
			else
			{
				LogSectionHelper.AddWarning(logSection, "Cannot import instance: {0}", instance);
			}
		}

		/// <summary>
		/// For a view spread over several pages, builds an intermediate document named after the
		/// instance designator. It holds one sheet symbol per content page laid out on a grid, and
		/// the method returns a sheet symbol on the current page pointing at that intermediate
		/// document. If a document with that path is already open, it is reused without being
		/// rebuilt.
		/// </summary>
		private ISch_SheetSymbol CreateSheetSymbolsOnNewPage(SCHInstance instance, SCHPageList contents, ILogSection logSection)
		{
			SCHPage firstContentPage = contents.First();

			// створення документу з розміченою сторінкою
			CRLib.SCH.SCHPage sheet = new CRLib.SCH.SCHPage(0, instance.View);
			// The page object only carries the name: after Name is set to the designator, its
			// UniqueName gives the intermediate file path here and the sheet file name in
			// CreateSheetSymbol.
			sheet.Name = GetDesignatorOfInstance(instance);

			IServerDocument newDoc = GlobalVars.Client.GetDocumentByPath(GetDestFileName(sheet.UniqueName));
			if (newDoc == null)
			{
				newDoc = CreateDocument(sheet.UniqueName);
				SaveDocument(newDoc);
				if (Project.WSMProject != null)
				{
					Project.WSMProject.DM_AddSourceDocument(newDoc.GetFileName());
				}

				newDoc.Focus();
				ISch_Document newSchDoc = ISch_ServerInterfaceHelper.GetSchDocumentByPath(GlobalVars.SCHServer, GetDestFileName(sheet.UniqueName));
				newSchDoc.LockViewUpdate();
				try
				{
					// розрахувати размір сітки для сторінок вигляду вмісту
					int columns, rows;
					double minWidth;
					double minHeight;
					double margin;
					// Grid size and cell dimensions are derived from the first content page's size
					// and the number of content pages.
					CalculateGridDimension(firstContentPage.PageSize, contents.Count, out columns, out rows, out minWidth, out minHeight, out margin);

					int i = 0;
					// разместить сетку с сторінкамю вмісту
					foreach (var val in contents)
					{
						i++;
						//расчитаем положение нового листика
						int yIndex = ((i - 1) / columns) + 1; // .. .. .. \
						int xIndex = ((i - 1) % columns) + 1; // .. .. .. | 2 rows - 3 columns
													//		 4  5  6 /

						CRLib.SCH.PageSize newPageSize = new CRLib.SCH.PageSize();
						// Each cell is minWidth by minHeight, shrunk by margin on every side. For
						// a 300000-wide page in 3 columns, minWidth is 100000 and margin 20000, so
						// column 2 spans X 120000 to 180000, a width of 60000.
						newPageSize.Pt1 = new Pt((xIndex - 1) * minWidth + margin, (yIndex - 1) * minHeight + margin);
						newPageSize.Pt2 = new Pt(xIndex * minWidth - margin, yIndex * minHeight - margin);

						// точку на плане схемы считаем в левом верхнем углу
						CRLib.SCH.Pt locationPoint = new Pt((xIndex - 1) * minWidth + margin, yIndex * minHeight - margin);

						ISch_SheetSymbol instanceSymbol = (ISch_SheetSymbol)SchematicsUtils.CreateSCHObject(TObjectId.eSheetSymbol);
						instanceSymbol.SetState_OwnerPartId(OwnerId);
						// The sheet file name is the content page's UniqueName plus ".SchDoc" and
						// is hidden; the visible sheet name is the bare UniqueName.
						string contentPageUniqueName = val.UniqueName + ".SchDoc";
						instanceSymbol.SetState_SymbolType(TSheetSymbolType.eSheetSymbolType_Normal);
						instanceSymbol.SetState_SourceLibraryName(contentPageUniqueName);

						ISch_SheetFileName sheetFileName = instanceSymbol.GetState_SchSheetFileName();
						sheetFileName.SetState_Text(contentPageUniqueName);
						sheetFileName.SetState_IsHidden(true);

						instanceSymbol.SetState_XSize(MelnotroCoord(newPageSize.GetWidth()));
						instanceSymbol.SetState_YSize(MelnotroCoord(newPageSize.GetHeight()));

						rt_basic.TLocation locationPoint_Melnotro = new rt_basic.TLocation();
						locationPoint_Melnotro.X = MelnotroCoord(locationPoint.X);
						locationPoint_Melnotro.Y = MelnotroCoord(locationPoint.Y);
						instanceSymbol.MoveToXY(locationPoint_Melnotro.X, locationPoint_Melnotro.Y);
						instanceSymbol.GetState_SchSheetName().SetState_Text(val.UniqueName);

						// розмістити порти (type=40)
						var pinsOnPage = val.PortImplementations
							.Select(portImpl => instance.PortInstances.FindByName(portImpl.Name))
							.Where(portInt => portInt != null);

						int o = 1;
						// Entries are spaced evenly down the symbol at height/(n+1). A 60000-high
						// cell with two pins puts them at 20000 and 40000. o advances even when an
						// entry is null, so its slot stays empty.
						var distance = (double)newPageSize.GetHeight() / (pinsOnPage.Count() + 1);
						foreach (var portPin in pinsOnPage)
						{
							ISch_SheetEntry schSheetEntry = CreateSheetEntry(portPin);
							if (schSheetEntry != null)
							{
								instanceSymbol.AddSchObject(schSheetEntry);
								// Set after the entry is added and overrides the distance
								// SetPositionOfSheetEntry wrote in CreateSheetEntry.
								schSheetEntry.SetState_DistanceFromTop(MelnotroCoord(distance * o));
							}
							o++;
						}
						newSchDoc.AddSchObject(instanceSymbol);
					}

					// The intermediate sheet takes the first content page's size. Its template is
					// looked up by the template cell name alone and applied only when a document
					// with that path is already open; otherwise no template is set.
					SetDocumentSize(newSchDoc, firstContentPage.PageSize);
					if (firstContentPage.TemplateInstance != null)
					{
						string templateFileName = firstContentPage.TemplateInstance.View.Cell.Name;
						string targetFileName = Path.Combine(Project.OutputDir, templateFileName) + ".SCHDOT";

						IServerDocument template = GlobalVars.Client.GetDocumentByPath(targetFileName);
						if (template != null)
						{
							SetTemplate(newDoc, template);
						}
					}
				}
				finally
				{
					newSchDoc.UpdateDocumentProperties();
					newSchDoc.UnLockViewUpdate();
				}
				SaveDocument(newDoc);
			}

			// Built outside the if, so a reused intermediate document still gets a fresh sheet
			// symbol on the calling page.
			return CreateSheetSymbol(instance, sheet);
		}

		/// <summary>
		/// Picks a fixed grid by page count: up to 6 pages give 3×2, up to 12 give 4×3, up to 20
		/// give 5×4 and up to 48 give 8×6. Above that the columns and rows are 3 and 2 times the
		/// rounded square root of pagesCount/6, computed with integer division, so 150 pages give
		/// 25, a scale of 5 and a 15×10 grid. The margin is a fifth of the cell width and is used
		/// on both axes.
		/// </summary>
		private void CalculateGridDimension(PageSize pageSize, int pagesCount, out int countByX, out int countByY, out double minWidth, out double minHeight, out double margin)
        {
			// розрахувати ширину одного блоку за відому стандартну ширину
			if (pagesCount <= 6)
			{
				countByX = 3;
				countByY = 2;
			}
			else if (pagesCount <= 12)
			{
				countByX = 4;
				countByY = 3;
			}
			else if (pagesCount <= 20)
			{
				countByX = 5;
				countByY = 4;
			}
			else if (pagesCount <= 48)
			{
				countByX = 8;
				countByY = 6;
			}
			else
			{
				var scale = Convert.ToInt32(Math.Sqrt(pagesCount / 6));
				countByX = 3 * scale;
				countByY = 2 * scale;
			}
			minWidth = pageSize.GetWidth() / countByX;
			minHeight = pageSize.GetHeight() / countByY;
			margin = minWidth / 5;
		}

		/// <summary>
		/// Known objects take priority. When CreateKnownObject recognised the instance but could
		/// not place it (handled true, result null), the method returns null instead of falling
		/// back to a component.
		/// </summary>
		private ISch_GraphicalObject CreateGraphicalObject(SCHInstance instance, ILogSection logSection)
		{
			bool handled;
			ISch_GraphicalObject schObject = CreateKnownObject(instance, logSection, out handled);
			if (schObject != null)
			{
				return schObject;
			}
			if (!handled)
			{
				return CreateComponent(instance);
			}
			return null;
		}

		/// <summary>
		/// Runs the same recognition as the import pass and throws the result away, so any
		/// placement warnings are logged in the prepare section too. Only unrecognised instances
		/// with a non-empty designator are collected, and every instance sharing a designator
		/// becomes one more part of the same SCHComponent.
		/// </summary>
		private void PrepareGraphicalObject(SCHInstance instance, ILogSection logSection)
		{
			bool handled;
			ISch_GraphicalObject schObject = CreateKnownObject(instance, logSection, out handled);
			if (schObject != null)
			{
				return;
			}
			if (!handled)
			{
				SCHComponent comp = null;
				if (!String.IsNullOrEmpty(instance.Designator))
				{
					if (!ComponentList.TryGetValue(instance.Designator, out comp))
					{
						comp = new SCHComponent(instance.Designator);
						ComponentList.Add(instance.Designator, comp);
                    }

					comp.AddInstance(instance);
				}
			}
		}

		/// <summary>
		/// The sheet file reference (page UniqueName + ".SchDoc") is hidden and the sheet name
		/// shows the instance designator. One sheet entry is added per port instance, then size,
		/// position and orientation come from the view's symbol.
		/// </summary>
		private ISch_SheetSymbol CreateSheetSymbol(SCHInstance instance, SCHPage page)
		{
			ISch_SheetSymbol schSheetSymbol = (ISch_SheetSymbol)SchematicsUtils.CreateSCHObject(TObjectId.eSheetSymbol);
			schSheetSymbol.SetState_OwnerPartId(OwnerId);
			string sheet_UniqueName = page.UniqueName + ".SchDoc";
			schSheetSymbol.SetState_SymbolType(TSheetSymbolType.eSheetSymbolType_Normal);
			schSheetSymbol.SetState_SourceLibraryName(sheet_UniqueName);
			ISch_SheetFileName schSheetFilename = schSheetSymbol.GetState_SchSheetFileName();
			schSheetFilename.SetState_Text(sheet_UniqueName);
			schSheetFilename.SetState_IsHidden(true);
			schSheetSymbol.GetState_SchSheetName().SetState_Text(GetDesignatorOfInstance(instance));

			foreach (SCHPortInstance portInstance in instance.PortInstances.Values)
			{
				ISch_SheetEntry schSheetEntry = CreateSheetEntry(portInstance);
				if (schSheetEntry != null)
				{
					schSheetSymbol.AddSchObject(schSheetEntry);
				}
			}

			SetSizeAndPositionOfSheetSymbol(schSheetSymbol, instance);

			return schSheetSymbol;
		}

		/// <summary>
		/// Position and direction come from the port implementation when there is one. The name
		/// comes from the "pinLabel" property. If that property is missing, the name stays null,
		/// because both NormalizeBusName and NegateString return null unchanged.
		/// </summary>
		private ISch_SheetEntry CreateSheetEntry(SCHPortInstance portInstance)
		{
			ISch_SheetEntry schSheetEntry = (ISch_SheetEntry)SchematicsUtils.CreateSCHObject(TObjectId.eSheetEntry);
			schSheetEntry.SetState_OwnerPartId(OwnerId);

			// get position
			SCHPortImplementation portImpl = portInstance.PortImplementation;
			if (portImpl != null)
			{
				SetPositionOfSheetEntry(schSheetEntry, portImpl);

				SCHPort port = portImpl.Port;
				if (port != null)
				{
					switch (port.Direction)
					{
						case SchPortDirection.UNKNOWN:
							ISch_SheetEntryHelper.SetState_IOType(schSheetEntry, TPortIO.ePortUnspecified);
							break;
						case SchPortDirection.INOUT:
							ISch_SheetEntryHelper.SetState_IOType(schSheetEntry, TPortIO.ePortBidirectional);
							break;
						case SchPortDirection.INPUT:
							ISch_SheetEntryHelper.SetState_IOType(schSheetEntry, TPortIO.ePortInput);
							break;
						case SchPortDirection.OUTPUT:
							ISch_SheetEntryHelper.SetState_IOType(schSheetEntry, TPortIO.ePortOutput);
							break;
						default:
							// Any direction outside the four listed values throws, and the
							// exception is not caught locally.
							throw new ArgumentOutOfRangeException();
					}
				}
			}

			string portName = null;
			SCHProperty pinLabel = portInstance.Properties.FindByName("pinLabel");
			if (pinLabel != null)
			{
				portName = pinLabel.Value;
			}

            // Bus ports get the "name[min..max]" form before NegateString, so overbar backslashes
            // are added to the normalised text.
            if (portImpl != null && portImpl.Port.IsBusPort())
            {
				portName = NormalizeBusName(portName, portInstance.PortImplementation.Port.Array.Value);
			}

			portName = NegateString(portName);

			schSheetEntry.SetState_Name(portName);

			return schSheetEntry;
		}

		/// <summary>
		/// The side is chosen by exact coordinate match of the connect point with a symbol edge,
		/// tested in this order: Pt1.X gives left, Pt2.X right, Pt1.Y bottom and Pt2.Y top. A point
		/// on none of them keeps the left side with distance 0. Only the Y of topRight (that is,
		/// Pt2.Y) is used, so with Pt2.Y 5000 and a left-edge pin at Y 3000 the distance is 2000.
		/// </summary>
		private void SetPositionOfSheetEntry(ISch_SheetEntry schSheetEntry, SCHPortImplementation portImpl)
		{
			CRLib.SCH.PageSize portPageSize = portImpl.View.Symbol.PageSize;
			Pt topLeft = portPageSize.Pt1;
			Pt bottomRight = portPageSize.Pt2;
			Pt topRight = new Pt(topLeft.X, bottomRight.Y);
			Pt connectLocation = portImpl.ConnectLocation;
			TLeftRightSide side = TLeftRightSide.eLeftSide;
			double distance = 0;
			if (connectLocation.X == topLeft.X)
			{
				side = TLeftRightSide.eLeftSide;
				distance = topRight.Y - connectLocation.Y;
			}
			else if (connectLocation.X == bottomRight.X)
			{
				side = TLeftRightSide.eRightSide;
				distance = topRight.Y - connectLocation.Y;
			}
			else if (connectLocation.Y == topLeft.Y)
			{
				side = TLeftRightSide.eBottomSide;
				distance = bottomRight.X - connectLocation.X;
			}
			else if (connectLocation.Y == bottomRight.Y)
			{
				side = TLeftRightSide.eTopSide;
				distance = bottomRight.X - connectLocation.X;
			}

			ISch_SheetEntryHelper.SetState_Side(schSheetEntry, side);
			schSheetEntry.SetState_DistanceFromTop(MelnotroCoord(distance));
		}

		/// <summary>
		/// Size is the symbol page's width and height. The position starts at the instance origin
		/// and is shifted by the page's smallest X when it is negative and its largest Y when it is
		/// positive. Origin (10000,20000) with a page from (-3000,-1000) to (4000,6000) lands at
		/// (7000,26000).
		/// </summary>
		private void SetSizeAndPositionOfSheetSymbol(ISch_SheetSymbol schSheetSymbol, SCHInstance instance)
		{
			SCHSymbol schSymbol = instance.View.Symbol;
			// szize
            schSheetSymbol.SetState_XSize(MelnotroCoord(schSymbol.PageSize.GetWidth()));
            schSheetSymbol.SetState_YSize(MelnotroCoord(schSymbol.PageSize.GetHeight()));

			// position, symmerty & orientation
			// get the symmetry and orientation of the instance
			
			var x = instance.Transform.Origin.X;
			var y = instance.Transform.Origin.Y;
			var x1 = Math.Min(schSymbol.PageSize.Pt1.X, schSymbol.PageSize.Pt2.X);
			var y1 = Math.Max(schSymbol.PageSize.Pt1.Y, schSymbol.PageSize.Pt2.Y);

			// Captured before the shift, so rotation and mirroring below pivot on the unshifted
			// instance origin.
			rt_basic.TLocation location = new rt_basic.TLocation();
			location.X = MelnotroCoord(x);
			location.Y = MelnotroCoord(y);
			if (x1 < 0)
			{
				x += x1;
			}
			if (y1 > 0)
			{
				y += y1;
			}
			schSheetSymbol.MoveToXY(MelnotroCoord(x), MelnotroCoord(y));

			//mirror and rotate
			switch (instance.Transform.Orientation)
			{
				case SchOrientation.R0:
					ISch_GraphicalObjectHelper.RotateBy90(schSheetSymbol, location, TRotationBy90.eRotate0);
					break;
				case SchOrientation.R90:
					ISch_GraphicalObjectHelper.RotateBy90(schSheetSymbol, location, TRotationBy90.eRotate90);
                    break;
				case SchOrientation.R180:
					ISch_GraphicalObjectHelper.RotateBy90(schSheetSymbol, location, TRotationBy90.eRotate180);
					break;
				case SchOrientation.R270:
					ISch_GraphicalObjectHelper.RotateBy90(schSheetSymbol, location, TRotationBy90.eRotate270);
					break;
				// Mirrored orientations are built as a rotation followed by a mirror about the
				// same origin: MX is 180 plus mirror, MXR90 is 90 plus mirror, MYR90 is 270 plus
				// mirror, and MY is a mirror alone. UNKNOWN leaves the symbol as placed.
				case SchOrientation.MX:
					ISch_GraphicalObjectHelper.RotateBy90(schSheetSymbol, location, TRotationBy90.eRotate180);
                    schSheetSymbol.Mirror(location);
					break;
				case SchOrientation.MY:
					schSheetSymbol.Mirror(location);
					break;
				case SchOrientation.MXR90:
					ISch_GraphicalObjectHelper.RotateBy90(schSheetSymbol, location, TRotationBy90.eRotate90);
                    schSheetSymbol.Mirror(location);
					break;
				case SchOrientation.MYR90:
					ISch_GraphicalObjectHelper.RotateBy90(schSheetSymbol, location, TRotationBy90.eRotate270);
                    schSheetSymbol.Mirror(location);
					break;
				case SchOrientation.UNKNOWN:
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// The component name is the instance's ComponentName when the designator is in
		/// ComponentList, otherwise the view's cell name. An empty result falls back to the
		/// "cdbName" property. A multi-part component gets every part's symbol and pins, each with
		/// part ID i, and shows the part this instance belongs to, so each instance on the page
		/// carries the full part set.
		/// </summary>
		private ISch_Component CreateComponent(SCHInstance instance)
		{
			// додаємо в бібліотеку компонент з тою назвою і графікою,
			// але тільки якщо такого ще немає
			SCHComponent comp = null;
			if (!String.IsNullOrEmpty(instance.Designator))
			{
				ComponentList.TryGetValue(instance.Designator, out comp);
			}
			// Single-part components and instances without a designator take the else branch with
			// one part.
			bool multipart = (comp != null ? comp.PartsCount : 0) > 1;

			ISch_Component schLibComp = (ISch_Component)SchematicsUtils.CreateSCHObject(TObjectId.eSchComponent);
			schLibComp.SetState_OwnerPartId(OwnerId);
			string compName = (comp != null ? instance.ComponentName : instance.View.Cell.Name);
            if ((compName == "") && ((instance.Properties.FindByName("cdbName")) != null))
            {
				compName = instance.Properties.FindByName("cdbName").Value;
			}
			schLibComp.SetState_DesignItemId(compName);
			schLibComp.SetState_SymbolReference(compName);
			// если несколько Part, разделим их
			if(multipart)
            {
				int cnt = comp.PartsCount;
				schLibComp.SetState_PartCountNoPart0(cnt);
				for (int i = 1; i <= comp.PartsCount; i++)
				{
					SCHInstance fromInstance = comp.GetInstanceByPartId(i);
					ImportSymbolAndPorts(schLibComp, fromInstance, i);
				}
				int currPart = comp.GetPartId(instance);
				schLibComp.SetState_CurrentPartID(currPart);
			}
			else
			{
				schLibComp.SetState_PartCountNoPart0(1);
				ImportSymbolAndPorts(schLibComp, instance, 1);
			}
			// The library copy is taken before orientation, properties and designator are applied,
			// so it keeps the unrotated symbol. Only the first component with a given name is
			// stored.
			AddComponentToLibrary(schLibComp, compName);

			// Apply Orientation and Mirror
			SetDisplayOfGraphicalObject(schLibComp, instance.Transform);

			//Import properties
			foreach (SCHProperty prop in instance.Properties.Values)
			{
				ImportProperty(schLibComp, prop);
			}

			// Designator and comment
			UpdateDesignatorAndComment(schLibComp, instance);

			// Size, graphics and primitive accessibility are refreshed last, after every child
			// object has been added.
			schLibComp.SetState_xSizeySize();
			schLibComp.GraphicallyInvalidate();
			schLibComp.UpdatePrimitivesAccessibility();

			return schLibComp;
		}

		/// <summary>
		/// Moves the object to the converted origin and then orients it about that same point. A
		/// null additional rotation is treated as eRotate0.
		/// </summary>
		private void SetDisplayOfGraphicalObject(ISch_GraphicalObject obj, Transform display, TRotationBy90? additionalRotation = null)
		{
			rt_basic.TLocation location = new rt_basic.TLocation();
			location.X = MelnotroCoord(display.Origin.X);
			location.Y = MelnotroCoord(display.Origin.Y);
			obj.MoveToXY(location.X, location.Y);
			if (additionalRotation == null)
			{
				additionalRotation = TRotationBy90.eRotate0;
			}
			SetOrienationOfGraphicalObject(obj, display.Orientation, location, additionalRotation.Value, display.Symmetric);
		}

		/// <summary>
		/// Bus entries have their endpoints edited directly, power objects combine their own
		/// orientation with the extra rotation and the symmetry axis, and all other objects are
		/// rotated and mirrored generically.
		/// </summary>
		private void SetOrienationOfGraphicalObject(ISch_GraphicalObject obj, SchOrientation orientation, rt_basic.TLocation origin, TRotationBy90 additionalRotation = TRotationBy90.eRotate0, SCHSymmetricAxis symmetric = SCHSymmetricAxis.sxNone)
		{
			switch (ISch_BasicContainerHelper.GetState_ObjectId(obj))
			{
				case TObjectId.eBusEntry:
					ISch_BusEntry busEntry = (ISch_BusEntry)obj;
					switch (orientation)
					{
						// For bus entries, R0 copies the corner into the location. MX reflects the
						// corner's Y about the origin, so origin Y 1000 and corner Y 1500 give
						// 500. MY reflects the location's X. R180 shifts both ends by (origin.X −
						// location.X, origin.Y − corner.Y). Orientations not listed leave the
						// entry as set.
						case SchOrientation.R0:
							rt_basic.TLocation corner = ISch_LineHelper.GetState_Corner(busEntry);
							busEntry.SetState_Location(corner);
							break;
						case SchOrientation.MX:
							rt_basic.TLocation corner1 = ISch_LineHelper.GetState_Corner(busEntry);
							corner1.Y = origin.Y + (origin.Y - corner1.Y);
							busEntry.SetState_Corner(corner1);
							break;
						case SchOrientation.MXR90:
							busEntry.Mirror(origin);
							ISch_GraphicalObjectHelper.RotateBy90(busEntry, origin, TRotationBy90.eRotate270);
							break;
						case SchOrientation.MY:
							rt_basic.TLocation location = ISch_GraphicalObjectHelper.GetState_Location(busEntry);
							location.X = origin.X + (origin.X - location.X);
							busEntry.SetState_Location(location);
							break;
						case SchOrientation.MYR90:
							busEntry.Mirror(origin);
							ISch_GraphicalObjectHelper.RotateBy90(busEntry, origin, TRotationBy90.eRotate90);
							break;
						case SchOrientation.R180:
							rt_basic.TLocation corner2 = ISch_LineHelper.GetState_Corner(busEntry);
							rt_basic.TLocation setLocation = ISch_GraphicalObjectHelper.GetState_Location(busEntry);
							int deltaY = origin.Y - corner2.Y;
							int deltaX = origin.X - setLocation.X;
							corner2.X += deltaX;
							corner2.Y += deltaY;
							setLocation.X += deltaX;
							setLocation.Y += deltaY;
							busEntry.SetState_Corner(corner2);
							busEntry.SetState_Location(setLocation);
							break;
						default:
							break;
					}
					break;
				case TObjectId.ePowerObject:
					// For power objects, when the symmetry axis written by GetOffsetFromOrigin
					// matches the orientation, only the extra rotation is applied and the
					// orientation's own turn is dropped. For MY and MYR90 without a match, the
					// extra rotation is first subtracted from 180 before being combined.
					switch (orientation)
					{
						case SchOrientation.UNKNOWN:
							break;
						case SchOrientation.R0:
							ISch_GraphicalObjectHelper.RotateBy90(obj, origin,
								ImporterUtils.CombineRotations(TRotationBy90.eRotate0, additionalRotation));
							break;
						case SchOrientation.R90:
							if (symmetric == SCHSymmetricAxis.sxXAxis)
							{
								ISch_GraphicalObjectHelper.RotateBy90(obj, origin, additionalRotation);
							}
							else
							{
								ISch_GraphicalObjectHelper.RotateBy90(obj, origin,
									ImporterUtils.CombineRotations(TRotationBy90.eRotate90, additionalRotation));
							}
							break;
						case SchOrientation.R180:
							if (symmetric == SCHSymmetricAxis.sxYAxis)
							{
								ISch_GraphicalObjectHelper.RotateBy90(obj, origin, additionalRotation);
							}
							else
							{
								ISch_GraphicalObjectHelper.RotateBy90(obj, origin,
									ImporterUtils.CombineRotations(TRotationBy90.eRotate180, additionalRotation));
							}
							break;
						case SchOrientation.R270:
							if (symmetric == SCHSymmetricAxis.sxXAxis)
							{
								ISch_GraphicalObjectHelper.RotateBy90(obj, origin, additionalRotation);
							}
							else
							{
								ISch_GraphicalObjectHelper.RotateBy90(obj, origin,
									ImporterUtils.CombineRotations(TRotationBy90.eRotate270, additionalRotation));
							}
							break;
						case SchOrientation.MX:
							if (symmetric == SCHSymmetricAxis.sxXAxis)
							{
								ISch_GraphicalObjectHelper.RotateBy90(obj, origin, additionalRotation);
							}
							else
							{
								ISch_GraphicalObjectHelper.RotateBy90(obj, origin,
									ImporterUtils.CombineRotations(TRotationBy90.eRotate180, additionalRotation));
							}
							break;
						case SchOrientation.MY:
							if (symmetric == SCHSymmetricAxis.sxYAxis)
							{
								ISch_GraphicalObjectHelper.RotateBy90(obj, origin, additionalRotation);
							}
							else
							{
								additionalRotation =
									ImporterUtils.SubtractRotation(TRotationBy90.eRotate180, additionalRotation);
								ISch_GraphicalObjectHelper.RotateBy90(obj, origin,
									ImporterUtils.CombineRotations(TRotationBy90.eRotate0, additionalRotation));
							}
							break;
						case SchOrientation.MXR90:
							if (symmetric == SCHSymmetricAxis.sxXAxis)
							{
								ISch_GraphicalObjectHelper.RotateBy90(obj, origin, additionalRotation);
							}
							else
							{
								ISch_GraphicalObjectHelper.RotateBy90(obj, origin,
									ImporterUtils.CombineRotations(TRotationBy90.eRotate90, additionalRotation));
							}
							break;
						case SchOrientation.MYR90:
							if (symmetric == SCHSymmetricAxis.sxYAxis)
							{
								ISch_GraphicalObjectHelper.RotateBy90(obj, origin, additionalRotation);
							}
							else
							{
								additionalRotation =
									ImporterUtils.SubtractRotation(TRotationBy90.eRotate180, additionalRotation);
								ISch_GraphicalObjectHelper.RotateBy90(obj, origin,
									ImporterUtils.CombineRotations(TRotationBy90.eRotate90, additionalRotation));
							}
							break;
						default:
							throw new ArgumentOutOfRangeException();
					}
					break;
				default:
					// The generic branch applies the same rotation-then-mirror mapping as sheet
					// symbols, and throws for orientation values outside the enum cases listed.
					switch (orientation)
					{
						case SchOrientation.UNKNOWN:
							break;
						case SchOrientation.R0:
							ISch_GraphicalObjectHelper.RotateBy90(obj, origin, TRotationBy90.eRotate0);
							break;
						case SchOrientation.R90:
							ISch_GraphicalObjectHelper.RotateBy90(obj, origin, TRotationBy90.eRotate90);
							break;
						case SchOrientation.R180:
							ISch_GraphicalObjectHelper.RotateBy90(obj, origin, TRotationBy90.eRotate180);
							break;
						case SchOrientation.R270:
							ISch_GraphicalObjectHelper.RotateBy90(obj, origin, TRotationBy90.eRotate270);
							break;
						case SchOrientation.MX:
							ISch_GraphicalObjectHelper.RotateBy90(obj, origin, TRotationBy90.eRotate180);
							obj.Mirror(origin);
							break;
						case SchOrientation.MY:
							obj.Mirror(origin);
							break;
						case SchOrientation.MXR90:
							ISch_GraphicalObjectHelper.RotateBy90(obj, origin, TRotationBy90.eRotate90);
							obj.Mirror(origin);
							break;
						case SchOrientation.MYR90:
							ISch_GraphicalObjectHelper.RotateBy90(obj, origin, TRotationBy90.eRotate270);
							obj.Mirror(origin);
							break;
						default:
							throw new ArgumentOutOfRangeException();
					}
					break;
			}
		}

		/// <summary>
		/// Keeps only the rotation part: MX and MY map to 0, and MXR90 and MYR90 to 90. Converting
		/// back through Rotation2SchOrientation therefore loses mirroring, so MX returns as R0.
		/// </summary>
		public TRotationBy90 SchOrientation2Rotation(SchOrientation orientation)
		{
			switch (orientation)
			{
				case SchOrientation.UNKNOWN:
					return TRotationBy90.eRotate0;
				case SchOrientation.R0:
					return TRotationBy90.eRotate0;
				case SchOrientation.R90:
					return TRotationBy90.eRotate90;
				case SchOrientation.R180:
					return TRotationBy90.eRotate180;
				case SchOrientation.R270:
					return TRotationBy90.eRotate270;
				case SchOrientation.MX:
					return TRotationBy90.eRotate0;
				case SchOrientation.MY:
					return TRotationBy90.eRotate0;
				case SchOrientation.MXR90:
					return TRotationBy90.eRotate90;
				case SchOrientation.MYR90:
					return TRotationBy90.eRotate90;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Inverse for pure rotations only; the result is never a mirrored orientation.
		/// </summary>
		public SchOrientation Rotation2SchOrientation(TRotationBy90 orientation)
		{
			switch (orientation)
			{
				case TRotationBy90.eRotate0:
					return SchOrientation.R0;
				case TRotationBy90.eRotate90:
					return SchOrientation.R90;
				case TRotationBy90.eRotate180:
					return SchOrientation.R180;
				case TRotationBy90.eRotate270:
					return SchOrientation.R270;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Rotation is applied about a zero location before the real location is set, and mirrored
		/// orientations also set IsMirrored. Every justified case sets its justification and jumps
		/// to the UNKNOWN case. That case sets location, colour and a Courier New font sized by
		/// CalcFontSize, so UNKNOWN alone keeps the label's default justification.
		/// </summary>
		private void SetDisplayOfLabel(ISch_Label schLabel, StringDisplay display)
		{
			rt_basic.TLocation location = new rt_basic.TLocation();
			switch (display.Orientation)
			{
				case SchOrientation.UNKNOWN:
					ISch_GraphicalObjectHelper.RotateBy90(
						schLabel,
						location,
						TRotationBy90.eRotate0);
					break;
				case SchOrientation.R0:
					ISch_GraphicalObjectHelper.RotateBy90(
						schLabel,
						location,
						TRotationBy90.eRotate0);
					break;
				case SchOrientation.R90:
					ISch_GraphicalObjectHelper.RotateBy90(
						schLabel,
						location,
						TRotationBy90.eRotate90);
					break;
				case SchOrientation.R180:
					ISch_GraphicalObjectHelper.RotateBy90(
						schLabel,
						location,
						TRotationBy90.eRotate180);
					break;
				case SchOrientation.R270:
					ISch_GraphicalObjectHelper.RotateBy90(
						schLabel,
						location,
						TRotationBy90.eRotate270);
					break;
				case SchOrientation.MX:
					ISch_GraphicalObjectHelper.RotateBy90(
						schLabel,
						location,
						TRotationBy90.eRotate180);
					schLabel.SetState_IsMirrored(true);
					break;
				case SchOrientation.MY:
					schLabel.SetState_IsMirrored(true);
					break;
				case SchOrientation.MXR90:
					ISch_GraphicalObjectHelper.RotateBy90(
						schLabel,
						location,
						TRotationBy90.eRotate90);
					schLabel.SetState_IsMirrored(true);
					break;
				case SchOrientation.MYR90:
					ISch_GraphicalObjectHelper.RotateBy90(
						schLabel,
						location,
						TRotationBy90.eRotate270);
					schLabel.SetState_IsMirrored(true);
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}

			// Set Label justification
			switch (display.Justify)
			{
				case SchTextJustify.LOWERCENTER:
					ISch_LabelHelper.SetState_Justification(schLabel, TTextJustification.eJustify_BottomCenter);
					goto case SchTextJustify.UNKNOWN;
				case SchTextJustify.LOWERRIGHT:
					ISch_LabelHelper.SetState_Justification(schLabel, TTextJustification.eJustify_BottomRight);
					goto case SchTextJustify.UNKNOWN;
				case SchTextJustify.LOWERLEFT:
					ISch_LabelHelper.SetState_Justification(schLabel, TTextJustification.eJustify_BottomLeft);
					goto case SchTextJustify.UNKNOWN;
				case SchTextJustify.CENTERLEFT:
					ISch_LabelHelper.SetState_Justification(schLabel, TTextJustification.eJustify_CenterLeft);
					goto case SchTextJustify.UNKNOWN;
				case SchTextJustify.CENTERRIGHT:
					ISch_LabelHelper.SetState_Justification(schLabel, TTextJustification.eJustify_CenterRight);
					goto case SchTextJustify.UNKNOWN;
				case SchTextJustify.CENTERCENTER:
					ISch_LabelHelper.SetState_Justification(schLabel, TTextJustification.eJustify_Center);
					goto case SchTextJustify.UNKNOWN;
				case SchTextJustify.UPPERLEFT:
					ISch_LabelHelper.SetState_Justification(schLabel, TTextJustification.eJustify_TopLeft);
					goto case SchTextJustify.UNKNOWN;
				case SchTextJustify.UPPERRIGHT:
					ISch_LabelHelper.SetState_Justification(schLabel, TTextJustification.eJustify_TopRight);
					goto case SchTextJustify.UNKNOWN;
				case SchTextJustify.UPPERCENTER:
					ISch_LabelHelper.SetState_Justification(schLabel, TTextJustification.eJustify_TopCenter);
					goto case SchTextJustify.UNKNOWN;
				case SchTextJustify.UNKNOWN:
					location.X = MelnotroCoord(display.Origin.X);
					location.Y = MelnotroCoord(display.Origin.Y);
					schLabel.SetState_Location(location);
					if (display.FigureGroup.Color != null)
					{
						schLabel.SetState_Color((uint)display.FigureGroup.Color.Value);
					}

					int fsize = CalcFontSize(display.FigureGroup.TextHeight);
					int lblfont = GlobalVars.SCHServer.GetState_FontManager().GetFontID(fsize, 0, false, false, false, false, "Courier New");
					schLabel.SetState_FontId(lblfont);
					break;
				default:
					// Other justification values throw, so a caller with an unlisted value gets no
					// location or font.
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Returns the first parameter whose name matches exactly, including case. The iterator is
		/// destroyed in finally, which also runs on the early return. If nothing matches, a new
		/// empty string parameter is created and added to the container.
		/// </summary>
		private ISch_Parameter GetOrCreateParameter(ISch_BasicContainer container, string paramName)
		{
			ISch_Iterator iter = container.SchIterator_Create();
			try
			{
				ISch_IteratorHelper.AddFilter_ObjectSet(iter, new TObjectSet { TObjectId.eParameter });
				for (ISch_BasicContainer schObject = iter.FirstSchObject();
					schObject != null;
					schObject = iter.NextSchObject())
				{

					ISch_Parameter param = (ISch_Parameter)schObject;
					if (param.GetState_Name() == paramName)
					{
						return param;
					}
				}
			}
			finally
			{
				container.SchIterator_Destroy(ref iter);
			}

			ISch_Parameter newParam = CreateParameter(paramName, "");
			container.AddSchObject(newParam);
			return newParam;
		}

		/// <summary>
		/// Every parameter made here is a string type with owner part ID OwnerId.
		/// </summary>
		private ISch_Parameter CreateParameter(string paramName, string paramValue)
		{
			ISch_Parameter newParam = (ISch_Parameter)SchematicsUtils.CreateSCHObject(TObjectId.eParameter);
			newParam.SetState_ParamType(TParameterType.eParameterType_String);
			newParam.SetState_Name(paramName);
			newParam.SetState_Text(paramValue);
			newParam.SetState_OwnerPartId(OwnerId);
			return newParam;
		}

		/// <summary>
		/// Checks recognisers in a fixed order: power object, port, probe, then bus entry for a
		/// RIPPER cell. The first to match returns. The result is null with handled false when
		/// nothing matches, and null with handled true when a match was found but its position
		/// could not be computed.
		/// </summary>
		private ISch_GraphicalObject CreateKnownObject(SCHInstance instance,
			ILogSection logSection, out bool handled)
		{
			handled = false;
			if (Options.RecognizePowerPorts)
			{
				// A power port matches on the cell name, the component name or the DEVICE property
				// value, each tested through Options.IsPowerPort.
				if (Options.IsPowerPort(instance.View.Cell.Name) ||
						Options.IsPowerPort(instance.ComponentName) ||
						(instance.Properties.FindByName("DEVICE") != null && Options.IsPowerPort(instance.Properties.FindByName("DEVICE").Value)))
				{
					ISch_PowerObject schObject = (ISch_PowerObject)SchematicsUtils.CreateSCHObject(TObjectId.ePowerObject);

					if (instance.Properties.FindByName("DEVICE") != null)
					{
						string deviceValue = instance.Properties.FindByName("DEVICE").Value;
						// Ground style is chosen when the text contains "gnd" or "ground" in any
						// case, so "DGND" gives a ground symbol. DEVICE takes precedence; without
						// it, the cell and component names are tested. Anything else gets the
						// circle style.
						if (deviceValue.ToLower().Contains("gnd") ||
							deviceValue.ToLower().Contains("ground"))
						{
							ISch_PowerObjectHelper.SetState_Style(schObject, TPowerObjectStyle.ePowerGndPower);
						}
						else
						{
							ISch_PowerObjectHelper.SetState_Style(schObject, TPowerObjectStyle.ePowerCircle);
						}
					}
					else
						if (instance.View.Cell.Name.ToLower().Contains("gnd") ||
							instance.View.Cell.Name.ToLower().Contains("ground") ||
							instance.ComponentName.ToLower().Contains("gnd") ||
							instance.ComponentName.ToLower().Contains("ground"))
					{
						ISch_PowerObjectHelper.SetState_Style(schObject, TPowerObjectStyle.ePowerGndPower);
					}
					else
					{
						ISch_PowerObjectHelper.SetState_Style(schObject, TPowerObjectStyle.ePowerCircle);
					}

					schObject.SetState_ShowNetName(true);
					if (!SetDisplayOfKnownObject(schObject, instance))
					{
						LogSectionHelper.AddWarning(logSection,
							"Cannot create VCC Power Object because correct position of {0} cannot be calculated.", instance);
						handled = true;
						return null;
					}

					return schObject;
				}
			}

			// Ports are also gated by RecognizePowerPorts. They need a parent port and either an
			// off-page connector of the same name on the parent view or a componentType property
			// equal to "256".
			if (Options.RecognizePowerPorts && instance.ParentPort != null)
			{
				string portName = instance.ParentPort.Name;
				SCHOffPageConnector port = instance.ParentPort.ParentPage.ParentView.OffPageConectors.FindByName(portName);
				SCHProperty propType = instance.Properties.FindByName("componentType");
				if (port != null ||
						(propType != null && propType.Value == "256")
					)
				{
					ISch_Port schObject = (ISch_Port)SchematicsUtils.CreateSCHObject(TObjectId.ePort);

					if (!SetDisplayOfPort(schObject, instance))
					{
						LogSectionHelper.AddWarning(logSection,
							"Cannot create Port because correct position of {0} cannot be calculated.", instance);
						handled = true;
						return null;
					}
					schObject.SetState_AutoSize(false);
					// The IO type comes from the port direction when there is one. Otherwise it
					// comes from SmbList entries whose part name matches the cell name in any
					// case, and each match is applied in turn, so the last one wins. Without
					// either, it comes from geometry.
					if (instance.ParentPort.Port != null)
					{
						switch (instance.ParentPort.Port.Direction)
						{
							case SchPortDirection.UNKNOWN:
								ISch_PortHelper.SetState_IOType(schObject, TPortIO.ePortUnspecified);
								break;
							case SchPortDirection.INOUT:
								ISch_PortHelper.SetState_IOType(schObject, TPortIO.ePortBidirectional);
								break;
							case SchPortDirection.INPUT:
								ISch_PortHelper.SetState_IOType(schObject, TPortIO.ePortInput);
								break;
							case SchPortDirection.OUTPUT:
								ISch_PortHelper.SetState_IOType(schObject, TPortIO.ePortOutput);
								break;
							default:
								throw new ArgumentOutOfRangeException();
						}
					}
					else if (Document.SmbList.Count > 0)
					{
						foreach (ZukenFileData v in Document.SmbList)
						{
							if (v.PartName().Equals(instance.View.Cell.Name, StringComparison.OrdinalIgnoreCase))
							{
								switch (v.PinIO())
								{
									case "BIDIRECT":
										ISch_PortHelper.SetState_IOType(schObject, TPortIO.ePortBidirectional);
										break;
									case "INPUT":
										ISch_PortHelper.SetState_IOType(schObject, TPortIO.ePortInput);
										break;
									case "OUTPUT":
										ISch_PortHelper.SetState_IOType(schObject, TPortIO.ePortOutput);
										break;
									default:
										ISch_PortHelper.SetState_IOType(schObject, TPortIO.ePortUnspecified);
										break;
								}
							}
						}
					}
					else if (instance.ParentPort != null)
					{
						// The symbol's figure centre is compared with the connect point. With
						// origin X 1000 and figures spanning −200 to 600, the centre is 1200,
						// which is right of a connect X of 1000, so the port is an output. Left
						// gives an input, and equal stays bidirectional.
						var cdrt = instance.View.Symbol.Figures.Rect();
						double centralX = instance.Transform.Origin.X + (cdrt.Left + cdrt.Right) / 2d;

						ISch_PortHelper.SetState_IOType(schObject, TPortIO.ePortBidirectional);
						if (centralX > instance.ParentPort.ConnectLocation.X)
						{
							ISch_PortHelper.SetState_IOType(schObject, TPortIO.ePortOutput);
						}
						else if (centralX < instance.ParentPort.ConnectLocation.X)
						{
							ISch_PortHelper.SetState_IOType(schObject, TPortIO.ePortInput);
						}
					}
					return schObject;
				}
			}

			if (Options.RecognizeProbes)
			{
				if (Options.IsProbe(instance.View.Cell.Name) ||
					Options.IsProbe(instance.ComponentName))
				{
					ISch_Probe schObject = (ISch_Probe)SchematicsUtils.CreateSCHObject(TObjectId.eProbe);
					// The probe is named after the instance, and its ProbeValueDisplay parameter
					// shows the designator using the instance's designator display.
					schObject.SetState_Name(instance.Name);
					if (!SetDisplayOfKnownObject(schObject, instance))
					{
						LogSectionHelper.AddWarning(logSection,
							"Cannot create Probe Object because correct position of {0} cannot be calculated.", instance);
						handled = true;
						return null;
					}

					ISch_Parameter nameParam = GetOrCreateParameter(schObject, "ProbeValueDisplay");
					nameParam.SetState_Text(GetDesignatorOfInstance(instance));
					SetDisplayOfParameter(nameParam, instance.DesignatorDisplay);
					return schObject;
				}
			}

			// Bus entries are recognised by cell type alone, whatever the options say.
			if (instance.View.Cell.CellType == SchCellType.RIPPER)
			{
				ISch_BusEntry busEntry = (ISch_BusEntry)SchematicsUtils.CreateSCHObject(TObjectId.eBusEntry);

				if (!SetDisplayOfBusEntry(busEntry, instance))
				{
					LogSectionHelper.AddWarning(logSection,
						"Cannot create Bus Entry because correct position of {0} cannot be calculated.", instance);
					handled = true;
					return null;
				}
				return busEntry;
			}

			return null;
		}

		/// <summary>
		/// The entry runs from origin + WIRE_END connect point to origin + BUNDLE connect point. It
		/// is then oriented about the instance origin through the bus-entry branch of
		/// SetOrienationOfGraphicalObject. Returns false when either named pin is missing.
		/// </summary>
		private bool SetDisplayOfBusEntry(ISch_BusEntry schBusEntry, SCHInstance instance)
		{
			schBusEntry.SetState_OwnerPartId(OwnerId);

			// set default style
			schBusEntry.SetState_LineStyle(TLineStyle.eLineStyleSolid);

			SCHFigure mark = instance.View.Symbol.Figures.FirstOrDefault();
			if (mark.FigureGroup.Color != null)
			{
				schBusEntry.SetState_Color((uint)mark.FigureGroup.Color.Value);
			}


			// get the symmetry and orientation of the instance
			TRotationBy90 rotation;
			Pt start;
			Pt end;

			if (GetOffsetFromOriginForBusEntry(instance, out rotation, out start, out end))
			{
				rt_basic.TLocation location = new rt_basic.TLocation();
				location.X = MelnotroCoord(instance.Transform.Origin.X + start.X);
				location.Y = MelnotroCoord(instance.Transform.Origin.Y + start.Y);
				schBusEntry.SetState_Location(location);

				rt_basic.TLocation corner = new rt_basic.TLocation();
				corner.X = MelnotroCoord(instance.Transform.Origin.X + end.X);
				corner.Y = MelnotroCoord(instance.Transform.Origin.Y + end.Y);
				schBusEntry.SetState_Corner(corner);

				rt_basic.TLocation origin = new rt_basic.TLocation();
				origin.X = MelnotroCoord(instance.Transform.Origin.X);
				origin.Y = MelnotroCoord(instance.Transform.Origin.Y);
				SetOrienationOfGraphicalObject(schBusEntry, instance.Transform.Orientation, origin);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns false with zero points when WIRE_END or BUNDLE is missing; otherwise start and
		/// end are the two connect locations in symbol coordinates. For the rotation, figures
		/// inside the symbol page (or all figures when it has no page size) are tested against the
		/// WIRE_END point. Later matching pairs override earlier ones, in the order 0, 90, 180,
		/// 270.
		/// </summary>
		private bool GetOffsetFromOriginForBusEntry(SCHInstance instance, out TRotationBy90 initialRotation, out Pt start, out Pt end)
		{
			initialRotation = TRotationBy90.eRotate0;
			Pt endpoints = null;
			SCHPortImplementation wireEndPin = instance.View.Symbol.PortImplementations.FindByName("WIRE_END");
			SCHPortImplementation bundlePin = instance.View.Symbol.PortImplementations.FindByName("BUNDLE");
			if(wireEndPin == null || bundlePin == null)
            {
				start = new Pt(0, 0);
				end = new Pt(0, 0);
				return false;
            }

			start = new Pt(wireEndPin.ConnectLocation.X, wireEndPin.ConnectLocation.Y);
			end = new Pt(bundlePin.ConnectLocation.X, bundlePin.ConnectLocation.Y);

			endpoints = start;

			bool posRight = false, posLeft = false, posUp = false, posDown = false;

			foreach (SCHFigure symbolFigure in instance.View.Symbol.Figures)
			{
				CoordRect geoRect = symbolFigure.Geometries.Rect();
				if (instance.View.Symbol.PageSize == null ||
					instance.View.Symbol.PageSize.IsFullyInclude(geoRect))
				{
					posRight = posRight || (geoRect.Right > endpoints.X);
					posLeft = posLeft || (geoRect.Left < endpoints.X);
					posUp = posUp || (geoRect.Top > endpoints.Y);
					posDown = posDown || (geoRect.Bottom < endpoints.Y);
				}
			}

			if (posRight && posUp)
			{
				initialRotation = TRotationBy90.eRotate0;
			}

			if (posUp && posLeft)
			{
				initialRotation = TRotationBy90.eRotate90;
			}

			if (posLeft && posDown)
			{
				initialRotation = TRotationBy90.eRotate180;
			}

			if (posDown && posRight)
			{
				initialRotation = TRotationBy90.eRotate270;
			}

			return true;
		}

		/// <summary>
		/// The text is the instance designator, and it gets the bus form when the net at the
		/// connect point is a bus. The width comes from CalcStringWidth with two extra characters
		/// at height 7, and a size-7 Courier New font is used.
		/// </summary>
		private bool SetDisplayOfPort(ISch_Port schPort, SCHInstance instance)
		{
			string portName = GetDesignatorOfInstance(instance);
            if (instance.ParentPort.ParentPage.Nets.FindNetByPoint(instance.ParentPort.ConnectLocation).IsBus())
            {
				var connectedNet = instance.ParentPort.ParentPage.Nets.FindNetByPoint(instance.ParentPort.ConnectLocation);
				portName = NormalizeBusName(portName, connectedNet.Array.Value);
			}

			schPort.SetState_OwnerPartId(OwnerId);
			schPort.SetState_Text(portName);
			ISch_PortHelper.SetState_BorderWidth(schPort, TSize.eSmall);
			schPort.SetState_xSizeySize();

			SCHFigure mark = instance.View.Symbol.Figures.FirstOrDefault();
			if (mark.FigureGroup.Color != null)
			{
				schPort.SetState_Color((uint)mark.FigureGroup.Color.Value);
			}

			// get the symmetry and orientation of the instance
			TRotationBy90 rotation;
			Pt offset;
			if (!GetOffsetFromOrigin(instance, out rotation, out offset))
			{
				return false;
			}

			Transform origTransform = instance.Transform;

			rt_basic.TLocation location = new rt_basic.TLocation();
			location.X = MelnotroCoord(origTransform.Origin.X + offset.X);
			location.Y = MelnotroCoord(origTransform.Origin.Y + offset.Y);
			int lblfont = GlobalVars.SCHServer.GetState_FontManager().GetFontID(7, 0, false, false, false, false, "Courier New");
			schPort.SetState_FontId(lblfont);
			// Default justification.
			ISch_PortHelper.SetState_Alignment(schPort, THorizontalAlign.eLeftAlign);

			// Set port size.
			int size = CalcStringWidth(portName, 2, 7);
			schPort.SetState_Width(size);
			// The port's own orientation is combined with the rotation found by
			// GetOffsetFromOrigin. Afterwards MX and MXR90 swap 0 and 180, and MY and MYR90 swap
			// 90 and 270; the other two values pass through. Every case then rotates about the
			// unshifted location.
			switch (origTransform.Orientation)
			{
				case SchOrientation.R0:
					rotation = ImporterUtils.CombineRotations(rotation, TRotationBy90.eRotate0);
					goto case SchOrientation.UNKNOWN;
				case SchOrientation.R90:
					rotation = ImporterUtils.CombineRotations(rotation, TRotationBy90.eRotate90);
					goto case SchOrientation.UNKNOWN;
				case SchOrientation.R180:
					rotation = ImporterUtils.CombineRotations(rotation, TRotationBy90.eRotate180);
					goto case SchOrientation.UNKNOWN;
				case SchOrientation.R270:
					rotation = ImporterUtils.CombineRotations(rotation, TRotationBy90.eRotate270);
					goto case SchOrientation.UNKNOWN;
				case SchOrientation.MX:
					rotation = ImporterUtils.CombineRotations(rotation, TRotationBy90.eRotate180);
					if (rotation == TRotationBy90.eRotate0)
					{
						rotation = TRotationBy90.eRotate180;
						goto case SchOrientation.UNKNOWN;
					}
					if (rotation == TRotationBy90.eRotate180)
					{
						rotation = TRotationBy90.eRotate0;
						goto case SchOrientation.UNKNOWN;
					}
					goto case SchOrientation.UNKNOWN;
				case SchOrientation.MY:
					rotation = ImporterUtils.CombineRotations(rotation, TRotationBy90.eRotate180);
					if (rotation == TRotationBy90.eRotate90)
					{
						rotation = TRotationBy90.eRotate270;
						goto case SchOrientation.UNKNOWN;
					}
					if (rotation == TRotationBy90.eRotate270)
					{
						rotation = TRotationBy90.eRotate90;
						goto case SchOrientation.UNKNOWN;
					}
					goto case SchOrientation.UNKNOWN;
				case SchOrientation.MXR90:
					rotation = ImporterUtils.CombineRotations(rotation, TRotationBy90.eRotate90);
					if (rotation == TRotationBy90.eRotate0)
					{
						rotation = TRotationBy90.eRotate180;
						goto case SchOrientation.UNKNOWN;
					}
					if (rotation == TRotationBy90.eRotate180)
					{
						rotation = TRotationBy90.eRotate0;
						goto case SchOrientation.UNKNOWN;
					}
					goto case SchOrientation.UNKNOWN;
				case SchOrientation.MYR90:
					rotation = ImporterUtils.CombineRotations(rotation, TRotationBy90.eRotate90);
					if (rotation == TRotationBy90.eRotate90)
					{
						rotation = TRotationBy90.eRotate270;
						goto case SchOrientation.UNKNOWN;
					}
					if (rotation == TRotationBy90.eRotate270)
					{
						rotation = TRotationBy90.eRotate90;
						goto case SchOrientation.UNKNOWN;
					}
					goto case SchOrientation.UNKNOWN;
				case SchOrientation.UNKNOWN:
					ISch_GraphicalObjectHelper.RotateBy90(schPort, location, rotation);
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}

			// Set default arrow and rotation.
			switch (rotation)
			{
				case TRotationBy90.eRotate0:
					ISch_PortHelper.SetState_Style(schPort, TPortArrowStyle.ePortRight);
					break;
				case TRotationBy90.eRotate90:
					ISch_PortHelper.SetState_Style(schPort, TPortArrowStyle.ePortTop);
					break;
				case TRotationBy90.eRotate180:
					ISch_PortHelper.SetState_Style(schPort, TPortArrowStyle.ePortLeft);
					// Shift to make port visible.
					location.X = location.X - size;
					break;
				case TRotationBy90.eRotate270:
					ISch_PortHelper.SetState_Style(schPort, TPortArrowStyle.ePortBottom);
					// Shift to make port visible.
					location.Y = location.Y - size;
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}

			//Import properties
			foreach (SCHProperty prop in instance.Properties.Values)
			{
				// Visible is set to false on the source property's own display, so each imported
				// parameter comes out hidden, and the instance's data stays changed afterwards.
				if (prop.StringDisplay != null)
				{
					prop.StringDisplay.FigureGroup.Visible = false;
				}
				ImportProperty(schPort, prop);
			}

			// The location is written last so it includes the shift chosen by the arrow switch.
			schPort.SetState_Location(location);

			return true;
		}

		/// <summary>
		/// When the comma-separated list has exactly as many names as wires, the bus is named after
		/// the text before any ':' in the first entry and spans 0 to count−1, so "A,B,C,D" with 4
		/// gives "A[0..3]". Otherwise "D(0:7)" gives "D[0..7]", and a name without parentheses,
		/// such as "DATA" with 8, gives "DATA[0..7]".
		/// </summary>
		private string NormalizeBusName(string busName, int wiresCountInBus)
		{
			if (String.IsNullOrEmpty(busName))
			{
				return busName;
			}

			string name = null;
			int minIndex = 0;
			int maxIndex = 0;

			string[] sSplit = busName.Split(',');

			if (wiresCountInBus > 0 && sSplit.Length == wiresCountInBus)
            {
				string s = sSplit.ElementAtOrDefault(0);

				if(!String.IsNullOrEmpty(s))
                {
					name = s.Split(':').FirstOrDefault();

					minIndex = 0;
					maxIndex = wiresCountInBus - 1;
				}
			}
			else
            {
				Regex reg = new Regex(@"(.*)\((.*):(.*)\)");
				if (reg.IsMatch(busName))
				{
					Match match = reg.Match(busName);
					name = match.Groups[1].Value;
					// A bound that does not parse as an integer leaves its index at 0.
					Int32.TryParse(match.Groups[2].Value, out minIndex);
					Int32.TryParse(match.Groups[3].Value, out maxIndex);
				}
				else
				{
					name = busName;
					minIndex = 0;
					maxIndex = wiresCountInBus - 1;
				}
			}
            
			return string.Format("{0}[{1}..{2}]", name, minIndex, maxIndex);
		}

		/// <summary>
		/// Turns a trailing "(n)" into a suffix: "A(3)" becomes "A3". A non-numeric index parses to
		/// 0, so "A(x)" becomes "A0". The greedy first group makes only the last parentheses count,
		/// and names without parentheses are returned unchanged.
		/// </summary>
		private string NormalizeNetName(string netName)
		{
			if (String.IsNullOrEmpty(netName))
			{
				return netName;
			}

			string name = null;
			int index = 0;
			Regex reg = new Regex(@"(.*)\((.*)\)");
			if (reg.IsMatch(netName))
			{
				Match match = reg.Match(netName);
				name = match.Groups[1].Value;
				Int32.TryParse(match.Groups[2].Value, out index);
				return string.Format("{0}{1}", name, index);
			}

			return netName;
		}

		/// <summary>
		/// Uses the designator when it is set. Otherwise it starts from Rename and lets DEVICE,
		/// COMP and PARTNAME override in that order, so PARTNAME wins when several are present. The
		/// result always goes through NegateString.
		/// </summary>
		private string GetDesignatorOfInstance(SCHInstance instance)
		{
			var ins = instance.Designator;
			if (String.IsNullOrEmpty(ins))
			{
				ins = instance.Rename;
				SCHProperty sDevice = instance.Properties.FindByName("DEVICE");
				if(sDevice != null)
                {
					ins = sDevice.Value;
				}
                SCHProperty sComp = instance.Properties.FindByName("COMP");
				if(sComp != null)
                {
					ins = sComp.Value;
				}
				SCHProperty sPartname = instance.Properties.FindByName("PARTNAME");
				if(sPartname != null)
                {
					ins = sPartname.Value;
				}
			}
			
			return NegateString(ins);
		}


		/// <summary>
		/// Backslashes added by NegateString are not counted; extraChars are added to the length.
		/// Height 7 gives a per-character length of about 470429, so "ABC" with 2 extra is 5
		/// characters, 5×470429/200000 ≈ 11.76, rounded to 12 plus 1 is 13, and the width is
		/// 2600000. Every result is a whole multiple of 200000.
		/// </summary>
		public int CalcStringWidth(string name, int extraChars = 2, int defaultHeight = 7)
		{
			var strLength = name.Replace("\\", "").Length + extraChars;

			var oneCharLength = Math.Round(defaultHeight / 1.488002976005952e-05);

			int overalLength = (int)Math.Round(strLength * oneCharLength * 200000d / 200000d / 200000d) + 1;
			return overalLength * 200000;
		}

		/// <summary>
		/// Text is the negated designator and colour comes from the first symbol figure. The object
		/// is first placed and oriented at the instance origin with the rotation from
		/// GetOffsetFromOrigin, then moved by that offset so it sits on the connection point.
		/// Calling NegateString again on text already converted leaves it unchanged, since the
		/// percent signs are gone.
		/// </summary>
		private bool SetDisplayOfKnownObject(ISch_GraphicalObject schGraphicalObject, SCHInstance instance)
		{
			var designator = GetDesignatorOfInstance(instance);
			schGraphicalObject.SetState_OwnerPartId(OwnerId);
			schGraphicalObject.SetState_Text(NegateString(designator));

			SCHFigure mark = instance.View.Symbol.Figures.FirstOrDefault();
			if (mark.FigureGroup.Color != null)
			{
				schGraphicalObject.SetState_Color((uint)mark.FigureGroup.Color.Value);
			}

			// get the symmetry and orientation of the instance
			TRotationBy90 rotation;
			Pt offset;
			if (GetOffsetFromOrigin(instance, out rotation, out offset))
			{
				SetDisplayOfGraphicalObject(schGraphicalObject, instance.Transform, rotation);
				schGraphicalObject.MoveByXY(MelnotroCoord(offset.X), MelnotroCoord(offset.Y));
				return true;
			}

			return false;
		}

		/// <summary>
		/// The reference point is the first port implementation's connect location. Failing that,
		/// for an instance with a parent port, it is the nearest net join point, or the port
		/// itself, taken relative to the instance origin. It returns false when there is no
		/// reference point or no figure lies inside the symbol page.
		/// </summary>
		private bool GetOffsetFromOrigin(SCHInstance instance, out TRotationBy90 initialRotation, out Pt offset)
		{
			initialRotation = TRotationBy90.eRotate0;
			Pt endpoints = null;

			SCHPortImplementation portImpl = instance.View.Symbol.PortImplementations.FirstOrDefault();
			if (portImpl != null)
			{
				endpoints = portImpl.ConnectLocation;
			}
			else if (instance.ParentPort != null)
			{
				// первый вариант когда надо делать порт из пина,
				// когда таких стандартных элементов нет
				SCHPage page = instance.ParentPort.ParentPage;
				PathGeometry netPath;
				Pt port = instance.ParentPort.ConnectLocation;
				Pt join = page.Nets.FindNearestJoinPoint(port, out netPath);

				double portPosX, portPosY;
				if (join != null)
				{
					portPosX = join.X - instance.Transform.Origin.X;
					portPosY = join.Y - instance.Transform.Origin.Y;
				}
				else
				{
					portPosX = port.X - instance.Transform.Origin.X;
					portPosY = port.Y - instance.Transform.Origin.Y;
				}

				endpoints = new Pt(portPosX, portPosY);
			}

			if (endpoints == null)
			{
				offset = new Pt(0, 0);
				return false;
			}

			bool posRight = false, posLeft = false, posUp = false, posDown = false;
			CoordRect figRectangle = null;
			foreach (SCHFigure symbolFigure in instance.View.Symbol.Figures)
			{
				if (instance.View.Symbol.PageSize == null ||
					instance.View.Symbol.PageSize.IsFullyInclude(symbolFigure.Geometries.Rect()))
				{
					if (figRectangle == null)
					{
						figRectangle = symbolFigure.Geometries.Rect();
					}
					else
					{
						figRectangle.Extend(symbolFigure.Geometries.Rect());
					}
				}
			}

			if (figRectangle == null)
			{
				offset = new Pt(0, 0);
				return false;
			}

			double figureCenterX;
			double figureCenterY;

			figureCenterX = (figRectangle.Left + figRectangle.Right) / 2.0;
			figureCenterY = (figRectangle.Top + figRectangle.Bottom) / 2.0;

			// When the figures are centred exactly on the reference point, the centre is shifted
			// by the instance origin minus the midpoint of the nearest net segment, so a direction
			// can still be found.
			if (figureCenterX == endpoints.X && figureCenterY == endpoints.Y)
			{
				var page = instance.ParentPort.ParentPage;
				var portLocation = instance.ParentPort.ConnectLocation;
				PathGeometry geometry;
				page.Nets.FindNearestJoinPoint(portLocation, out geometry);
				double figureCenterX1 = instance.Transform.Origin.X - (geometry.StartPoint().X + geometry.FinishPoint().X) / 2;
				double figureCenterY1 = instance.Transform.Origin.Y - (geometry.StartPoint().Y + geometry.FinishPoint().Y) / 2;

				figureCenterX = figureCenterX + figureCenterX1;
				figureCenterY = figureCenterY + figureCenterY1;
			}

			posRight = figureCenterX > endpoints.X;
			posLeft = figureCenterX < endpoints.X;
			posUp = figureCenterY > endpoints.Y;
			posDown = figureCenterY < endpoints.Y;
			// Symmetric is written back onto the instance transform, and the power branch of
			// SetOrienationOfGraphicalObject reads it later. Right gives 0 with the X axis, up
			// gives 90 with Y, left 180 with X and down 270 with Y. Later tests override earlier
			// ones, so a centre above and to the right gives 90.
			instance.Transform.Symmetric = SCHSymmetricAxis.sxNone;
			if (posRight && !posLeft)
			{
				initialRotation = TRotationBy90.eRotate0;
				instance.Transform.Symmetric = SCHSymmetricAxis.sxXAxis;
			}

			if (posUp && !posDown)
			{
				initialRotation = TRotationBy90.eRotate90;
				instance.Transform.Symmetric = SCHSymmetricAxis.sxYAxis;
			}

			if (posLeft && !posRight)
			{
				initialRotation = TRotationBy90.eRotate180;
				instance.Transform.Symmetric = SCHSymmetricAxis.sxXAxis;
			}

			if (posDown && !posUp)
			{
				initialRotation = TRotationBy90.eRotate270;
				instance.Transform.Symmetric = SCHSymmetricAxis.sxYAxis;
			}

			// The offset returned is the reference point itself, in the same frame it was taken
			// from.
			offset = new Pt(endpoints.X, endpoints.Y);
			return true;
		}

		/// Rotates 'point' about 'center' on 'angle' degrees.
		public void RotatePointAboutPoint(Pt point, Pt center, double angleInDegrees)
		{
			double x = point.X;
			double y = point.Y;
			GeometryUtils.RotatePoint(center.X, center.Y, angleInDegrees, ref x, ref y);
			point.X = x;
			point.Y = y;
		}

		/// <summary>
		/// Uses a custom sheet in metric units. A page taller than wide is set to portrait, with
		/// CustomX taking the height and CustomY the width. A negative Pt1 on either axis moves the
		/// document by the opposite amount, so a page starting at X −5000 is shifted 5 mm right.
		/// Border, title block and reference zones are switched off.
		/// </summary>
		private void SetDocumentSize(ISch_Document document, PageSize pageSize)
		{
			ISch_BasicContainerHelper.SetState_Default(document, TUnitSystem.eImperial);
			ISch_DocumentHelper.SetState_Unit(document, TUnit.eMetric);
			document.SetState_UseCustomSheet(true);
			if (pageSize.GetHeight() > pageSize.GetWidth())
			{
				ISch_DocumentHelper.SetState_WorkspaceOrientation(document, TSheetOrientation.ePortrait);

				document.SetState_CustomX(MelnotroCoord(pageSize.GetHeight()));
				document.SetState_CustomY(MelnotroCoord(pageSize.GetWidth()));
			}
			else
			{
				ISch_DocumentHelper.SetState_WorkspaceOrientation(document, TSheetOrientation.eLandscape);
				document.SetState_CustomX(MelnotroCoord(pageSize.GetWidth()));
				document.SetState_CustomY(MelnotroCoord(pageSize.GetHeight()));
			}
			// если ширина или высота задаются отрицательными координатами,
			// сдвинем схему в положительные координаты
			if (pageSize.Pt1.X < 0)
			{
				document.MoveByXY(MelnotroCoord(-pageSize.Pt1.X), 0);
			}

			if (pageSize.Pt1.Y < 0)
			{
				document.MoveByXY(0, MelnotroCoord(-pageSize.Pt1.Y));
			}

			document.SetState_ReferenceZonesOn(false);
			document.SetState_BorderOn(false);
			document.SetState_TitleBlockOn(false);
			document.SetState_xSizeySize();
			document.UpdateDocumentProperties();
			document.GraphicallyInvalidate();
		}

		/// <summary>
		/// Source values are thousandths of a millimetre: 2540 becomes 2.54 mm before conversion to
		/// host integer coordinates.
		/// </summary>
		private int MelnotroCoord(double coord)
		{
			return global::EDP.Utils.MMsToCoord(coord / 1000.0);
		}

		#endregion Methods

		#region Library

		private ISch_Lib Library { get; set; }

		public string LibraryFileName { get; set; }

		/// <summary>
		/// Builds a library from the current project view through the SCH:CreateLibraryFromProject
		/// command (hidden, quiet, added to the project). It returns false when there is no current
		/// view, when the resulting document is missing or is not an SchLib, or when it cannot be
		/// opened for saving.
		/// </summary>
		private bool GenerateLibraryFromScheme()
		{
			string sLibFileName = Path.ChangeExtension(Project.ProjectFileName, ".SchLib");

			// выбираем текущее представление проекта в менеджере
			IServerDocumentView serverDocumentView = GlobalVars.Client.GetCurrentView();
			if (serverDocumentView == null)
			{
				return false;
			}

			// формируем параметры для вызова команды
			Dictionary<string, string> parameters = new Dictionary<string, string>();
			parameters["FileName"] = sLibFileName;
			parameters["RunHidden"] = "True";
			parameters["RunQuiet"] = "True";
			parameters["AddLibraryToProject"] = "True";

			string parString = String.Join(
				"|",
				parameters.Select(x => x.Key + "=" + x.Value).ToArray());

			// отсылаем запрос
			global::DXP.Utils.MessageRouterSendCommandToModule("SCH:CreateLibraryFromProject",
				parString, serverDocumentView);

			// Открываем созданный документ библиотеки.
			ISch_Document schDocument = ISch_ServerInterfaceHelper.GetSchDocumentByPath(GlobalVars.SCHServer, sLibFileName);
			if (schDocument == null)
			{
				return false;
			}
			if (schDocument.GetState_ObjectId() != TObjectId.eSchLib)
			{
				return false;
			}

			// сохраняем библиотеку
			IServerDocument doc = GlobalVars.Client.OpenDocument("SCHLIB", sLibFileName);
			if (doc == null)
			{
				return false;
			}

			doc.SetFileName(sLibFileName);
			doc.DoFileSave("SCHLIB");
			return true;
		}

		/// <summary>
		/// docKind is switched to "SCHLIB" before GetDestFileName(null) and CreateDocument(null),
		/// which name the library file rather than a page. The library is filled only from
		/// libraryComponents, so it must run after every page has been imported. An
		/// ImporterException is logged in its own section.
		/// </summary>
		private void ImportLibrary()
		{
			docKind = "SCHLIB";
            LibraryFileName = GetDestFileName(null);
            ILogSection logSection = Document.AddLogSection(string.Format("Import Document - {0}", LibraryFileName));

			try
			{
				IServerDocument doc = CreateDocument(null);
				SaveDocument(doc);
				if (Project.WSMProject != null)
				{
					Project.WSMProject.DM_AddSourceDocument(doc.GetFileName());
				}

				doc.Focus();
				this.Library = (ISch_Lib)ISch_ServerInterfaceHelper.GetSchDocumentByPath(GlobalVars.SCHServer, LibraryFileName);
				Library.LockViewUpdate();
				try
				{
					//because created library has one default component with title "Component_1"
					//which we do not need
					//delete it before addin anderen
					var defCmp = ISch_LibHelper.GetState_Current_SchComponent(Library);
					if (defCmp != null)
					{
						Library.RemoveSchComponent(defCmp);
					}
					// Components are added in the dictionary's enumeration order, one per distinct
					// component name.
					foreach(var comp in libraryComponents.Values)
                    {
						Library.AddSchComponent(comp);
					}					
				}
				finally
				{
					Library.UnLockViewUpdate();
				}
				// The library is shown and focused before saving, then closed.
				GlobalVars.Client.ShowDocument(doc);
				doc.Focus();
				SaveDocument(doc);
				GlobalVars.Client.CloseDocument(doc);
			}
			catch (ImporterException ex)
			{
				LogSectionHelper.AddError(logSection, string.Format("Document importing critical error\n File : {0}\n {1}", Document.SrcFileName, ex.Message));
			}
		}

		/// <summary>
		/// Only the first component under a name is stored, so later instances with the same name
		/// but different graphics add nothing. The stored copy comes from Replicate, with every
		/// pin's designator shown, so changes made afterwards to the placed component do not reach
		/// the library entry.
		/// </summary>
		private void AddComponentToLibrary(ISch_Component schComponent, string componentReference)
		{
			if (!libraryComponents.ContainsKey(componentReference))
			{
				ISch_Component schCopyComp = (ISch_Component)schComponent.Replicate();
				ISch_Iterator pinIter = schCopyComp.SchIterator_Create();
				try
				{
					ISch_IteratorHelper.AddFilter_ObjectSet(pinIter, new TObjectSet { TObjectId.ePin });
					for (ISch_Pin schPin = (ISch_Pin)pinIter.FirstSchObject(); schPin != null; schPin = (ISch_Pin)pinIter.NextSchObject())
					{
						schPin.SetState_ShowDesignator(true);
					}
				}
				finally
				{
					schCopyComp.SchIterator_Destroy(ref pinIter);
				}
				libraryComponents.Add(componentReference, schCopyComp);
			}
		}

		/// <summary>
		/// Without a designator, Rename is used as a hidden designator. Otherwise the designator is
		/// visible unless its display says it is hidden, and it is positioned from that display
		/// with autoposition off. The comment defaults to "&lt;name&gt; (line: &lt;tag&gt;)" and
		/// stays hidden.
		/// </summary>
		private void UpdateDesignatorAndComment(ISch_Component schComp, SCHInstance instance)
		{
			ISch_Designator designator = schComp.GetState_SchDesignator();
			if (String.IsNullOrEmpty(instance.Designator))
			{
				designator.SetState_Text(instance.Rename);
				designator.SetState_IsHidden(true);
			}
			else
			{
				designator.SetState_Text(instance.Designator);
				designator.SetState_IsHidden(false);
				if (instance.DesignatorDisplay != null)
				{
					bool? visible = instance.DesignatorDisplay.FigureGroup.Visible;
					if(visible != null)
                    {
						designator.SetState_IsHidden(!(bool)visible);
					}
					
					designator.SetState_Autoposition(false);
					SetDisplayOfLabel(designator, instance.DesignatorDisplay);
				}
			}
			ISch_Parameter comment = schComp.GetState_SchComment();
			comment.SetState_Text(string.Format("{0} (line: {1})", instance.Name, instance.Tag));
			comment.SetState_IsHidden(true);

			// Names are tried in the order given in CommentFieldNames, separated by ';'. With
			// "Value;PartNo" and both properties present, Value is used.
			List<string> cmt = Options.CommentFieldNames.Split(';').ToList();
			foreach(string cmtname in cmt)
            {
				SCHProperty values = instance.Properties.FindByName(cmtname);
				if (values != null)
				{
					comment.SetState_Text(values.Value);
					break;
				}
			}
		}

		/// <summary>
		/// Figures, pins and comment graphics of the instance's symbol are added to the given part
		/// ID. Pin texts are converted from page positions to offsets relative to the pin, in the
		/// symbol's unrotated frame.
		/// </summary>
		private void ImportSymbolAndPorts(ISch_Component comp, SCHInstance instance, int ownerId)
		{
			SCHSymbol symbol = instance.View.Symbol;

			// Rotates a display origin about (0,0) by minus the instance rotation, undoing it. For
			// MX and MXR90 it then negates Y, and for MY and MYR90 it negates X, swapping left and
			// right justification to match; centred justifications are kept.
			Action<CRLib.SCH.SCHInstance, CRLib.SCH.StringDisplay> alignNamesByRotation = (c, s) =>
			{
				Pt center = new Pt(0, 0);
				double pointX = s.Origin.X;
				double pointY = s.Origin.Y;
				GeometryUtils.RotatePoint(center.X, center.Y,
					ImporterUtils.Rotation2Angle(ImporterUtils.SubtractRotation(TRotationBy90.eRotate0, SchOrientation2Rotation(c.Transform.Orientation))),
					ref pointX, ref pointY);
				s.Origin.X = pointX;
				s.Origin.Y = pointY;

				bool doMove = false;
				switch (instance.Transform.Orientation)
				{
					case SchOrientation.MX:
					case SchOrientation.MXR90:
						s.Origin.Y = -s.Origin.Y;
						doMove = true;
						break;

					case SchOrientation.MY:
					case SchOrientation.MYR90:
						s.Origin.X = -s.Origin.X;
						doMove = true;
						break;
				}

				if (doMove)
				{
					switch (s.Justify)
					{
						case SchTextJustify.CENTERCENTER:
							break;

						case SchTextJustify.CENTERLEFT:
							s.Justify = SchTextJustify.CENTERRIGHT;
							break;

						case SchTextJustify.LOWERLEFT:
							s.Justify = SchTextJustify.LOWERRIGHT;
							break;
						case SchTextJustify.UPPERLEFT:
							s.Justify = SchTextJustify.UPPERRIGHT;
							break;

						case SchTextJustify.CENTERRIGHT:
							s.Justify = SchTextJustify.CENTERLEFT;
							break;
						case SchTextJustify.LOWERRIGHT:
							s.Justify = SchTextJustify.LOWERLEFT;
							break;
						case SchTextJustify.UPPERRIGHT:
							s.Justify = SchTextJustify.UPPERLEFT;
							break;

						default:
							break;
					}
				}
			};

			// Returns the instance coordinate moved by the port's absolute offset towards the
			// text. Text 1500, port −300 and instance 1000 give 1300, so moving the origin by
			// −1300 leaves a 200 offset from the pin.
			Func<double, double, double, double> getPinPosition = (textCoord, portCoord, instCoord) =>
			{
				double result = instCoord;
				if (textCoord < instCoord)
				{
					result -= Math.Abs(portCoord);
				}
				else
				{
					result += Math.Abs(portCoord);
				}
				return result;
			};

			if (symbol != null)
			{
				foreach (SCHFigure figure in symbol.Figures)
				{
					ImportFigure(comp, figure, ownerId);
				}

				// A pin is created only for a port implementation that has a matching port
				// instance; the others produce no pin.
				foreach (SCHPortImplementation portImpl in symbol.PortImplementations)
				{
					SCHPortInstance portInst = instance.PortInstances.FindByName(portImpl.Name);

					string designator = null;
					string name = null;
					StringDisplay designatorDisplay = null;
					StringDisplay nameDisplay = null;
					if (portInst != null)
					{
						designator = portInst.Designator;
						if (portInst.DesignatorDisplay != null)
						{
							designatorDisplay = portInst.DesignatorDisplay.DeepCopy();
						}
						// pinLabel supplies the designator, with its display, when the port
						// instance has none. Otherwise it becomes the pin name, but only when it
						// has both a display and a value.
						SCHProperty pinLabelProperty = portInst.Properties.FindByName("pinLabel");
						if (pinLabelProperty != null)
						{
							if (String.IsNullOrEmpty(designator))
							{
								designator = pinLabelProperty.Value;
								if (pinLabelProperty.StringDisplay != null)
								{
									designatorDisplay = pinLabelProperty.StringDisplay.DeepCopy();
								}
							}
							else if (pinLabelProperty.StringDisplay != null && pinLabelProperty.Value != null)
							{
								name = pinLabelProperty.Value;
								nameDisplay = pinLabelProperty.StringDisplay.DeepCopy();
							}
						}

						if (designatorDisplay != null)
						{
							designatorDisplay.Origin.MoveBy(
								-getPinPosition(designatorDisplay.Origin.X, portImpl.ConnectLocation.X, instance.Transform.Origin.X),
								-getPinPosition(designatorDisplay.Origin.Y, portImpl.ConnectLocation.Y, instance.Transform.Origin.Y));

							alignNamesByRotation(instance, designatorDisplay);
						}

						if (nameDisplay != null)
						{
							nameDisplay.Origin.MoveBy(
								-getPinPosition(nameDisplay.Origin.X, portImpl.ConnectLocation.X, instance.Transform.Origin.X),
								-getPinPosition(nameDisplay.Origin.Y, portImpl.ConnectLocation.Y, instance.Transform.Origin.Y));

							alignNamesByRotation(instance, nameDisplay);
						}

						// The pin is created before its parameters because they are attached to
						// it.
						ISch_Pin schPin = ImportPin(comp, portImpl, ownerId, designator, designatorDisplay, name, nameDisplay);
						//import parameters for pin
						foreach (SCHProperty parameter in portInst.Properties.Values)
						{
							if (parameter != null && parameter.StringDisplay != null && parameter.Value != null)
							{
								StringDisplay paramDisplay = parameter.StringDisplay.DeepCopy();

								paramDisplay.Origin.MoveBy(
									-instance.Transform.Origin.X,
									-instance.Transform.Origin.Y);

								alignNamesByRotation(instance, paramDisplay);

								ISch_Parameter imported = CreateParameter(parameter.Name, parameter.Value);
								var relRotation = paramDisplay.Orientation;
								// The parameter's orientation is made relative to the instance by
								// subtracting the instance rotation.
								paramDisplay.Orientation = Rotation2SchOrientation(ImporterUtils.SubtractRotation(SchOrientation2Rotation(relRotation), SchOrientation2Rotation(instance.Transform.Orientation)));
								SetDisplayOfParameter(imported, paramDisplay);
								// pinLabel is not added as a parameter. Its converted location
								// only sets the pin name margin, as the larger of its X and Y
								// distance from the pin's connect point.
								if (parameter.Name.Equals("pinLabel", StringComparison.OrdinalIgnoreCase))
								{
									double margin = Math.Max(Math.Abs(imported.GetState_Location().Y - MelnotroCoord(portImpl.ConnectLocation.Y)),
									Math.Abs(imported.GetState_Location().X - MelnotroCoord(portImpl.ConnectLocation.X)));

									schPin.SetState_Name_CustomPosition_Margin(Convert.ToInt32(margin));
								}
								else
								{
									schPin.AddSchObject(imported);
								}
							}
						}
					}
				}

				ImportCommentGraphics(comp, symbol.CommentGraphics, ownerId);
			}
		}

		/// <summary>
		/// A null list adds nothing. Annotations become labels, figures become dashed primitives,
		/// and properties become parameters, all with the given part ID.
		/// </summary>
		private void ImportCommentGraphics(ISch_BasicContainer container, SCHCommentGraphicsList commentGraphics, int ownerId)
		{
			if (commentGraphics == null)
			{
				return;
			}

			foreach (SCHCommentGraphics commentGraphic in commentGraphics)
			{
				foreach (SCHAnnotate annotate in commentGraphic.Annotates)
				{
					ImportText(container, annotate.Value, annotate.StringDisplay, ownerId);
				}
				foreach (SCHFigure figure in commentGraphic.Figures)
				{
					ImportFigure(container, figure, ownerId, true);
				}
				foreach (SCHProperty property in commentGraphic.Properties.Values)
				{
					ImportProperty(container, property);
				}
			}
		}

		/// <summary>
		/// Divides height by 0.3527777778 and by 1000, then rounds: 2500 gives about 7.09 and so 7.
		/// A null height throws InvalidOperationException from Nullable.Value.
		/// </summary>
		private int CalcFontSize(int? value)
		{
			return (int)Math.Round(value.Value / 0.3527777778 / 1000);
		}

		/// <summary>
		/// Displays marked invisible add nothing, and a null Visible counts as visible. The origin
		/// is rotated about the container's location and written back into the caller's display.
		/// The label is placed unrotated; only inside a component is it then turned by the
		/// display's rotation minus the extra rotation, so text placed directly on a page always
		/// comes out unrotated.
		/// </summary>
		private void ImportText(ISch_BasicContainer container, string text, StringDisplay display, int ownerId,
			TRotationBy90 rotation = TRotationBy90.eRotate0)
		{
			Condition.Check(container != null, "Container is undefined.");
			Condition.Check(text != null, "Text is undefined.");
			Condition.Check(display != null, "Display is undefined.");

			if (display.FigureGroup.Visible != null)
			{
				if (!display.FigureGroup.Visible.Value)
				{
					return;
				}
			}

			ISch_Label schLabel = (ISch_Label)SchematicsUtils.CreateSCHObject(TObjectId.eLabel);
			schLabel.SetState_Text(text);
			schLabel.SetState_OwnerPartId(ownerId);

			rt_basic.TLocation parent = ISch_GraphicalObjectHelper.GetState_Location(container as ISch_Component);
			double pointX = display.Origin.X;
			double pointY = display.Origin.Y;
			GeometryUtils.RotatePoint(parent.X, parent.Y, ImporterUtils.Rotation2Angle(rotation), ref pointX, ref pointY);
			display.Origin.X = pointX;
			display.Origin.Y = pointY;

			TRotationBy90 rot = ImporterUtils.SubtractRotation(SchOrientation2Rotation(display.Orientation), rotation);

			StringDisplay newDisplay = display.DeepCopy();
			newDisplay.Orientation = SchOrientation.R0;
			SetDisplayOfLabel(schLabel, newDisplay);

			if (container is ISch_Component)
			{
				rt_basic.TLocation schLabelLocation = ISch_GraphicalObjectHelper.GetState_Location(schLabel);
				ISch_GraphicalObjectHelper.RotateBy90(schLabel, schLabelLocation, rot);
			}

			container.AddSchObject(schLabel);
		}

		/// <summary>
		/// The pin has length 0 and sits at the port's connect location. Its orientation comes from
		/// the symbol body's side. An empty designator or name falls back to the port name and is
		/// hidden. Given texts use custom position and font modes, and the designator margin is
		/// negative while the name margin is positive.
		/// </summary>
		private ISch_Pin ImportPin(ISch_Component comp, SCHPortImplementation portImpl, int ownerId,
			string designator = null, StringDisplay designatorDisplay = null,
			string name = null, StringDisplay nameDisplay = null)
		{
			int owner = 0;
			ISch_Pin schPin = (ISch_Pin)SchematicsUtils.CreateSCHObject(TObjectId.ePin);
			schPin.SetState_PinLength(owner);
			schPin.SetState_IsHidden(false);

			rt_basic.TLocation location = new rt_basic.TLocation();
			location.X = MelnotroCoord(portImpl.ConnectLocation.X);
			location.Y = MelnotroCoord(portImpl.ConnectLocation.Y);
			schPin.SetState_Location(location);

			TRotationBy90 rotation = CalculatePinRotation(portImpl);
			ISch_PinHelper.SetState_Orientation(schPin, rotation);

			if (String.IsNullOrEmpty(designator))
			{
				schPin.SetState_Designator(NegateString(portImpl.Name));
				schPin.SetState_ShowDesignator(false);
			}
			else
			{
				schPin.SetState_Designator(NegateString(designator));
				if (designatorDisplay != null)
				{
					var visible = designatorDisplay.FigureGroup.Visible;
					if(visible != null)
                    { 
					schPin.SetState_ShowDesignator((bool)visible);
					}
					schPin.SetState_Designator_PositionMode((TPinItemMode)1);
					int fsize = CalcFontSize(designatorDisplay.FigureGroup.TextHeight);
					int pnamefont = GlobalVars.SCHServer.GetState_FontManager().GetFontID(fsize, 0, false, false, false, false, "Courier New");
					schPin.SetState_Designator_FontMode((TPinItemMode)1);
					schPin.SetState_Designator_CustomFontID(pnamefont);
					schPin.SetState_Designator_CustomPosition_Margin(MelnotroCoord(-Math.Max(Math.Abs(designatorDisplay.Origin.X), Math.Abs(designatorDisplay.Origin.Y))));
				}
			}

			if (String.IsNullOrEmpty(name))
			{
				
				schPin.SetState_Name(NegateString(portImpl.Name));
				schPin.SetState_ShowName(false);
			}
			else
			{
				schPin.SetState_Name(NegateString(name));
				if (nameDisplay != null)
				{
					var visible = nameDisplay.FigureGroup.Visible;
					if(visible != null)
                    {
						schPin.SetState_ShowName((bool)visible);
					}
					schPin.SetState_Name_PositionMode((TPinItemMode)1);
					int fsize = CalcFontSize(nameDisplay.FigureGroup.TextHeight);
					int pnamefont = GlobalVars.SCHServer.GetState_FontManager().GetFontID(fsize, 0, false, false, false, false, "Courier New");
					schPin.SetState_Name_FontMode((TPinItemMode)1);
					schPin.SetState_Name_CustomFontID(pnamefont);
					schPin.SetState_Name_CustomPosition_Margin(MelnotroCoord(Math.Max(Math.Abs(nameDisplay.Origin.X), Math.Abs(nameDisplay.Origin.Y))));
				}
			}
			
			// ForcePassivePinTypes overrides the port direction. UNKNOWN leaves the pin's default
			// electrical type.
			if(Options.ForcePassivePinTypes)
            {
				schPin.SetState_Electrical(TPinElectrical.eElectricPassive);
            }
			else if (portImpl.Port != null)
			{
				switch (portImpl.Port.Direction)
				{
					case SchPortDirection.UNKNOWN:
						break;
					case SchPortDirection.INOUT:
						schPin.SetState_Electrical(TPinElectrical.eElectricIO);
						break;
					case SchPortDirection.INPUT:
						schPin.SetState_Electrical(TPinElectrical.eElectricInput);
						break;
					case SchPortDirection.OUTPUT:
						schPin.SetState_Electrical(TPinElectrical.eElectricOutput);
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}

			schPin.SetState_OwnerPartId(ownerId);
			comp.AddSchObject(schPin);

			return schPin;
		}

		/// <summary>
		/// Each flag stays true only if every figure lies wholly on that side of the pin. Later
		/// tests override earlier ones, so top beats right, right beats bottom and bottom beats
		/// left. A pin at (0,500) with a body spanning 0–1000 on both axes sets only left and gets
		/// 180. A symbol with no figures leaves all flags true and so gets 0.
		/// </summary>
		private TRotationBy90 CalculatePinRotation(SCHPortImplementation portImpl)
		{
			Condition.Check(portImpl != null, "Port not ussigned.");
			Condition.Check(portImpl.View != null, "Port view not ussigned.");
			Condition.Check(portImpl.View.Symbol != null, "Port symbol not ussigned.");

			// preset
			TRotationBy90 aRotation = TRotationBy90.eRotate0;

			// default
			Pt hotSpot = portImpl.ConnectLocation;
			bool left = true, right = true, top = true, bottom = true;

			foreach (SCHFigure figure in portImpl.View.Symbol.Figures)
			{
				var geoRect = figure.Geometries.Rect();
				left = left && geoRect.Left >= hotSpot.X;
				right = right && geoRect.Right <= hotSpot.X;
				bottom = bottom && geoRect.Bottom >= hotSpot.Y;
				top = top && geoRect.Top <= hotSpot.Y;
			}

			if (left && !right)
			{
				aRotation = TRotationBy90.eRotate180;
			}
			if (bottom && !top)
			{
				aRotation = TRotationBy90.eRotate270;
			}
			if (right && !left)
			{
				aRotation = TRotationBy90.eRotate0;
			}
			if (top && !bottom)
			{
				aRotation = TRotationBy90.eRotate90;
			}

			return aRotation;
		}

		private void ImportFigure(ISch_BasicContainer schContainer, SCHFigure figure, int ownerId, bool commentGraphics = false)
		{
			// Single requires exactly one geometry per figure and throws InvalidOperationException
			// otherwise. For comment graphics, the dashed style is written onto the figure's own
			// path geometry.
			Geometry geometry = figure.Geometries.Single();
			if (commentGraphics && geometry is PathGeometry)
			{
				((PathGeometry)geometry).LineStyle = TLineStyle.eLineStyleDashed;
			}

			List<ISch_GraphicalObject> primitives = new List<ISch_GraphicalObject>();
			CreateGeometryPrimitives(geometry, primitives);
			foreach (ISch_GraphicalObject primitive in primitives)
			{
				// A null or zero colour keeps the value the primitive was created with: 16 for
				// lines, arcs and ellipses.
				if (figure.FigureGroup.Color != null && (figure.FigureGroup.Color.Value != 0))
				{
					primitive.SetState_Color((uint)figure.FigureGroup.Color.Value);
					primitive.SetState_AreaColor((uint)figure.FigureGroup.Color.Value);
				}
				primitive.SetState_OwnerPartId(ownerId);
				schContainer.AddSchObject(primitive);
			}
		}

		/// <summary>
		/// Paths, polygons, arcs and circles are handled; any other geometry throws an
		/// ImporterException, which the page, prepare or library step catches and logs.
		/// </summary>
		private void CreateGeometryPrimitives(Geometry geometry, List<ISch_GraphicalObject> primitives)
		{
			PathGeometry path = geometry as PathGeometry;
			if (path != null)
			{
				CreatePathPrimitives(path, primitives);
				return;
			}

			Polygon polygon = geometry as Polygon;
			if (polygon != null)
			{
				CreatePolygonPrimitive(polygon, primitives);
				return;
			}

			Arc arc = geometry as Arc;
			if (arc != null)
			{
				CreateArcPrimitives(arc, primitives);
				return;
			}

			Circle cir = geometry as Circle;
			if (cir != null)
			{
				CreateCirclePrimitives(cir, primitives);
				return;
			}

			throw new ImporterException(String.Format("Cannot create primitives of unknown geometry '{0}'.", geometry));
		}

		private void CreateCirclePrimitives(Circle circle, List<ISch_GraphicalObject> primitives)
		{
			// Circles the calculator marks invalid are dropped without a log entry.
			ArcCalculator arc = new ArcCalculator(circle);
			if (arc.IsValidArc)
			{
				ISch_Ellipse ellipse = CreateCircleFromArcCalculator(arc);
				primitives.Add(ellipse);
			}
		}

		private void CreateArcPrimitives(Arc arc, List<ISch_GraphicalObject> primitives)
		{
			ArcCalculator circle = new ArcCalculator(arc);
			if (circle.IsValidArc)
			{
				ISch_Arc melnotroArc = CreateArcFromArcCalculator(circle);
				primitives.Add(melnotroArc);
			}
		}

		/// <summary>
		/// Centre and radius are converted through MelnotroCoord, while the start and end angles
		/// are passed through unchanged.
		/// </summary>
		private ISch_Arc CreateArcFromArcCalculator(ArcCalculator arc)
		{
			ISch_Arc melnotroArc = (ISch_Arc)SchematicsUtils.CreateSCHObject(TObjectId.eArc);
			rt_basic.TLocation location = new rt_basic.TLocation();
			location.X = MelnotroCoord(arc.Center.X);
			location.Y = MelnotroCoord(arc.Center.Y);
			int radius = MelnotroCoord(arc.Radius);
			melnotroArc.SetState_Location(location);
			melnotroArc.SetState_Radius(radius);
			melnotroArc.SetState_StartAngle(arc.AngleBegin);
			melnotroArc.SetState_EndAngle(arc.AngleEnd);
			ISch_ArcHelper.SetState_LineWidth(melnotroArc, TSize.eSmall);
			melnotroArc.SetState_Color(16);

			return melnotroArc;
		}

		private ISch_Ellipse CreateCircleFromArcCalculator(ArcCalculator arc)
		{
			ISch_Ellipse melnotroArc = (ISch_Ellipse)SchematicsUtils.CreateSCHObject(TObjectId.eEllipse);
			rt_basic.TLocation location = new rt_basic.TLocation();
			location.X = MelnotroCoord(arc.Center.X);
			location.Y = MelnotroCoord(arc.Center.Y);
			int radius = MelnotroCoord(arc.Radius);
			melnotroArc.SetState_Location(location);
			melnotroArc.SetState_Radius(radius);
			melnotroArc.SetState_SecondaryRadius(radius);
			ISch_CircleHelper.SetState_LineWidth(melnotroArc, TSize.eSmall);
			melnotroArc.SetState_IsSolid(false);
			melnotroArc.SetState_Color(16);

			return melnotroArc;
		}

		/// <summary>
		/// Vertices are written 1-based, in list order, and the polygon is filled.
		/// </summary>
		private void CreatePolygonPrimitive(Polygon polygon, List<ISch_GraphicalObject> primitives)
		{
			ISch_Polygon schPolygon = (ISch_Polygon)SchematicsUtils.CreateSCHObject(TObjectId.ePolygon);
			schPolygon.SetState_VerticesCount(polygon.PointList.Count);
			for (int i = 0; i < polygon.PointList.Count; i++)
			{
				Pt poly = polygon.PointList.ElementAt(i);
				rt_basic.TLocation pPoint = new rt_basic.TLocation();
				pPoint.X = MelnotroCoord(poly.X);
				pPoint.Y = MelnotroCoord(poly.Y);
				schPolygon.SetState_Vertex(i + 1, pPoint);
			}
			ISch_PolygonHelper.SetState_LineWidth(schPolygon, TSize.eSmall);
			schPolygon.SetState_IsSolid(true);
			primitives.Add(schPolygon);
		}

		/// <summary>
		/// Each consecutive pair of points becomes one line, so n points give n−1 lines and a
		/// one-point path draws nothing.
		/// </summary>
		private void CreatePathPrimitives(PathGeometry path, List<ISch_GraphicalObject> primitives)
		{
			Pt prew = null;
			foreach (Pt point in path.PointList)
			{
				if (prew != null)
				{
					ISch_Line schLine = CreateLineSCHPrimitive(prew, point);
					ISch_LineHelper.SetState_LineStyle(schLine, path.LineStyle);
					primitives.Add(schLine);
				}
				prew = point;
			}
		}

		private ISch_Line CreateLineSCHPrimitive(Pt beginPoint, Pt endPoint)
		{
			ISch_Line schLine = (ISch_Line)SchematicsUtils.CreateSCHObject(TObjectId.eLine);

			rt_basic.TLocation location = new rt_basic.TLocation();
			location.X = MelnotroCoord(beginPoint.X);
			location.Y = MelnotroCoord(beginPoint.Y);
			schLine.SetState_Location(location);

			rt_basic.TLocation corner = new rt_basic.TLocation();
			corner.X = MelnotroCoord(endPoint.X);
			corner.Y = MelnotroCoord(endPoint.Y);
			schLine.SetState_Corner(corner);
			schLine.SetState_Color(16);
			ISch_LineHelper.SetState_LineWidth(schLine, TSize.eSmall);
			return schLine;
		}

		/// <summary>
		/// Every property becomes a parameter on the container, hidden unless its display says it
		/// is visible.
		/// </summary>
		private void ImportProperty(ISch_BasicContainer schContainer, SCHProperty property)
		{
			ISch_Parameter imported = CreateParameter(property.Name, property.Value);
			SetDisplayOfParameter(imported, property.StringDisplay);
			schContainer.AddSchObject(imported);
		}

		/// <summary>
		/// Starts hidden, so a property without a display stays hidden at its default position.
		/// With a display, visibility follows Visible when it is set, autoposition is turned off,
		/// and the label rules of SetDisplayOfLabel apply.
		/// </summary>
		private void SetDisplayOfParameter(ISch_Parameter param, StringDisplay display)
		{
			param.SetState_IsHidden(true);
			if (display != null)
			{
				if (display.FigureGroup.Visible != null)
				{
					param.SetState_IsHidden(!display.FigureGroup.Visible.Value);
				}
				param.SetState_Autoposition(false);
				SetDisplayOfLabel((ISch_Label)param, display);
			}
		}

		/// <summary>
		/// Each comma-separated piece containing a %…% pair has every '%' removed and a backslash
		/// added after each remaining character. "%RESET%" becomes "R\E\S\E\T\", "A,%B%" becomes
		/// "A,B\", and a piece with a single '%' is unchanged. Null and empty strings are returned
		/// as given.
		/// </summary>
		public static string NegateString(string value)
		{
			if (String.IsNullOrEmpty(value))
			{
				return value;
			}

			string sVal = value;
			string[] values = value.Split(',');
			for (int i = 0; i < values.Length; i++)
			{
				Regex reg = new Regex(@"(%.*?%)");
				if (reg.IsMatch(values[i]))
				{
					values[i] = values[i].Replace("%", "");
					values[i] = string.Join<char>("\\", values[i]) + "\\";
				}
			}
			if (values.Length > 1)
			{
				sVal = string.Join(",", values);
			}
			else
			{
				sVal = values[0];
			}

			return sVal;
		}

		/// <summary>
		/// Progress is reported by the primitive's tag against the document's design root tag.
		/// </summary>
		protected void PrimitiveProcessed(SCHPrimitive primitive)
		{
			DoProgress(primitive.Tag, Document.DesignRootTag, null);
		}

		/// <summary>
		/// Uses the string width with no extra characters at the given height. Centred
		/// justifications halve it, left justifications give 0, and right ones, UNKNOWN and
		/// unlisted values keep the full width.
		/// </summary>
		private int gb(string str, int height, SchTextJustify justify)
		{
			var maxWidth = CalcStringWidth(str, 0, height);

			switch (justify)
			{
				case SchTextJustify.CENTERCENTER:
				case SchTextJustify.LOWERCENTER:
				case SchTextJustify.UPPERCENTER:
					maxWidth /= 2;
					break;
				case SchTextJustify.LOWERLEFT:
				case SchTextJustify.CENTERLEFT:
				case SchTextJustify.UPPERLEFT:
					maxWidth = 0;
					break;
				case SchTextJustify.UNKNOWN:
					break;
			}

			return maxWidth;
		}
		#endregion Library
	}
}
