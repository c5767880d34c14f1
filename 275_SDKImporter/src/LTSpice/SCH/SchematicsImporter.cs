/*
 * Converts LTSpice schematic sheets into native schematic documents, one saved document per sheet,
 * adding texts, wires, shapes, parts and flags in a fixed order. Run loops over the loaded sheets
 * and ImportPage builds each page. Every source coordinate goes through MelnotroCoordX/Y, which
 * add the sheet offset set by CheckSheetMargins, flip Y and convert units. Wires are stored in
 * netsList as they are created, and flags are imported after them so FindSideForWire can orient
 * ports, power objects and net labels by their attached wire. Parts come from a generated library
 * and get a SIM implementation filled from their attributes, while texts starting with '.' become
 * model files or text frames.
 */
using Melnotro.Client.Sdk.Base;
using EDCore;
using Melnotro.Client.Sdk.DXPMain;
using EDCore.Document.EDDocumentModel;
using EDCore.EnumsAndConsts;
using EDCore.Import;
using EDCore.Structure;
using DXP;
using EDP;
using PCB;
using SCH;
using SDKImporter.LogReport;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static SDKImporter.LogReport.LogSectionHelper;
using SDKImporter.Common.Geometry;
using System.Text.RegularExpressions;

namespace SDKImporter.LTSpice.SCH
{
	partial class SchematicsImporter : DocumentImporter
	{
		/// <summary>
		/// Model type that GetComponentImplementation looks for, and sets on a new implementation,
		/// to mark a component's simulation model.
		/// </summary>
		public const string CSimServerName = "SIM";

        /// <summary>
        /// Built once on first read of MaxProgress and reused for every later progress call, so the
        /// totals are summed a single time per importer.
        /// </summary>
        private readonly Lazy<int> maxProgressLazy;
		private int MaxProgress => maxProgressLazy.Value;

		/// <summary>
		/// Sums the steps ImportPage reports for each SCHSheet in LoadData: one per part, wire,
		/// text and flag, plus 2 for the "Set sheet" and "Save document" steps. Other entries add
		/// nothing. Example: a sheet with 3 parts, 10 wires, 2 texts and 1 flag adds 3+10+2+1+2 =
		/// 18.
		/// </summary>
		private int CreateMaxProgress()
        {
			int maxProgress = 0;
			if (maxProgress == 0)
			{
				foreach (var obj in Document.LoadData)
				{
					var sheet = obj as SCHSheet;
					if (sheet != null)
					{
						maxProgress += sheet.Parts.Count();
						maxProgress += sheet.Wires.Count();
						maxProgress += sheet.Texts.Count();
						maxProgress += sheet.Flags.Count();
						maxProgress += 2;
					}
				}
			}
			return maxProgress;
		}

		/// <summary>
		/// Hides the base property with a typed view; the cast throws InvalidCastException if the
		/// base document is not an SCHDocument.
		/// </summary>
		new SCHDocument Document => (SCHDocument)base.Document;

		/// <summary>
		/// Shared by every page of one Run, so the reported progress keeps climbing from one sheet
		/// to the next and is not reset per page.
		/// </summary>
		int progressCount = 1;
		/// <summary>
		/// Size index passed to CalcFontSize for flags, ports and CalcStringWidth, where the source
		/// gives no size of its own.
		/// </summary>
		int defaultFontID = 2;
		/// <summary>
		/// These bounds are fields, not locals. SetDocumentSize resets them for each sheet before
		/// measuring its objects.
		/// </summary>
		int sheetMinX = Int32.MaxValue;
		int sheetMinY = Int32.MaxValue;
		int sheetMaxX = Int32.MinValue;
		int sheetMaxY = Int32.MinValue;
		/// <summary>
		/// Directive keywords SplitDirectives cuts text at; the last entry is the two-character
		/// sequence backslash plus n as it appears in raw source text, not a line break.
		/// </summary>
		String[] baseTokens = new string[] { ".TRAN", ".PARAM", ".MODEL", ".SUBCKT", "\\n" };

		protected override string FileFormat => "SCH Binary Files";

		/// <summary>
		/// Set to "SCH" by ImportPage and returned through DocKind.
		/// </summary>
		String docKind;
		protected override string DocKind => docKind;

		/// <summary>
		/// Every wire ImportWire has created on this importer; FindSideForWire scans it to decide
		/// how flags and ports attach.
		/// </summary>
		List<ISch_Wire> netsList;
		LTSpice.SCH.SchematicsLibraryImporter libraryImporter;

		/// <summary>
		/// The library importer is kept for SearchCompByName, which falls back to it when a symbol
		/// is not yet in the generated library.
		/// </summary>
		public SchematicsImporter(Project project, AbstractDocument document, ImporterOptions options, SchematicsLibraryImporter libraryImporter)
			: base(project, document, options)
		{
			netsList = new List<ISch_Wire>();
			this.libraryImporter = libraryImporter;
			this.maxProgressLazy = new Lazy<int>(CreateMaxProgress);
		}

		/// <summary>
		/// Reset at the start of Run and raised only after a part has been added without an
		/// exception; the final count goes to analytics.
		/// </summary>
		int componentCount;
		/// <summary>
		/// Set by ImportPage to LTSpiceLibrary.SchLib in the destination folder; SearchCompByName
		/// and UpdateLibraryComponent read components from it.
		/// </summary>
		String libraryPath;
		/// <summary>
		/// Wraps the page loop in project-import start and finish notifications, sent only when a
		/// workspace project exists, and in progress start and stop messages.
		/// </summary>
		public override void Run(IHandler_Status importStatus)
		{
			base.Run(importStatus);
			if (Project.WSMProject != null)
			{
				DXP.DocumentNotification msg = new DXP.DocumentNotification(RT_ClientServerInterface.Consts.cProjectImportStarted,
					IProjectHelper.DM_ServerDocument(Project.WSMProject));

				GlobalVars.Client.BroadcastNotification(msg);
			}

			StartProgress(String.Format("Importing {0} ...", Document.SrcFileName));
			// import pages
			componentCount = 0;
			// The foreach casts each entry to SCHObject; entries that are SCHObject but not
			// SCHSheet produce no page.
			foreach (SCHObject obj in Document.LoadData)
			{
				SCHSheet sheet = obj as SCHSheet;
				if (sheet != null)
					ImportPage(sheet);
			}

			if (Project.WSMProject != null)
			{
				DXP.DocumentNotification msg = new DXP.DocumentNotification(RT_ClientServerInterface.Consts.cProjectImportFinished,
					IProjectHelper.DM_ServerDocument(Project.WSMProject));

				GlobalVars.Client.BroadcastNotification(msg);
			}
			StopProgress(String.Format("Imported {0}", Document.SrcFileName));
			// Reports the number of successfully placed parts and the number of loaded entries,
			// sheets or not.
			DXP.GlobalVars.AnalyticsMonitor.TrackFeatureValue("Importers", "LTSpice.SCH.Count.Components", componentCount);
			DXP.GlobalVars.AnalyticsMonitor.TrackFeatureValue("Importers", "LTSpice.Project.Count.Files.SCH", Document.LoadData.Count);

		}


		/// <summary>
		/// Reports which end of a straight wire the point p is. Each wire in netsList with an
		/// endpoint equal to p adds a side; diagonal wires and non-matching wires add nothing. No
		/// match gives sNone, one match gives that side, two or more give sMulti. Example:
		/// p=(100,50) and a wire from (100,50) to (200,50): p is vertex 1, the wire is horizontal
		/// and p0.X is not greater than p1.X, so the result is sLeft.
		/// </summary>
		Side FindSideForWire(rt_basic.TLocation p)
		{
			Side side = Side.sNone;
			// Combines a new side into the running result: the first side found is kept, any
			// second one turns the result into sMulti. The assignment inside only changes the
			// lambda's own parameter.
			Func<Side, Side, Side> joinSide = (Side inSide, Side refSide) => inSide != Side.sNone ? Side.sMulti : (inSide = refSide);

			for (int i = 0; i < netsList.Count; i++)
			{
				var wire = netsList[i];
				// Wires built by ImportWire have exactly two vertices, so vertices 1 and 2 are the
				// two ends.
				rt_basic.TLocation p0 = wire.GetState_Vertex(1);
				rt_basic.TLocation p1 = wire.GetState_Vertex(2);

				// For a vertical wire, the end with the smaller Y gives sTop and the end with the
				// larger Y gives sBottom, both compared in target coordinates.
				if (p.X == p0.X && p.Y == p0.Y)
				{
					if (p0.Y == p1.Y)
					{
						if (p0.X > p1.X)
							side = joinSide(side, Side.sRight);
						else
							side = joinSide(side, Side.sLeft);
					}
					else if (p0.X == p1.X)
					{
						if (p0.Y > p1.Y)
							side = joinSide(side, Side.sBottom);
						else
							side = joinSide(side, Side.sTop);
					}
				}
				else if (p.X == p1.X && p.Y == p1.Y)
				{
					if (p0.Y == p1.Y)
					{
						if (p0.X < p1.X)
							side = joinSide(side, Side.sRight);
						else
							side = joinSide(side, Side.sLeft);
					}
					else if (p0.X == p1.X)
					{
						if (p0.Y < p1.Y)
							side = joinSide(side, Side.sBottom);
						else
							side = joinSide(side, Side.sTop);
					}
				}
			}

			return side;
		}

		/// <summary>
		/// Sets sheetDX and sheetDY from the bounding box of the sheet's wires in source
		/// coordinates. It must run before any object of the sheet is converted, because
		/// MelnotroCoordX/Y read both fields.
		/// </summary>
		void CheckSheetMargins(SCHSheet sheet)
		{
			int cSheetMinX = Int32.MaxValue;
			int cSheetMinY = Int32.MaxValue;
			int cSheetMaxX = Int32.MinValue;
			int cSheetMaxY = Int32.MinValue;
			// With no wires, the bounds are reset below so that no X offset is applied.
			foreach (SCHWire wire in sheet.Wires)
			{
				if (cSheetMinX > wire.X1) cSheetMinX = wire.X1;
				if (cSheetMinX > wire.X2) cSheetMinX = wire.X2;
				if (cSheetMinY > wire.Y1) cSheetMinY = wire.Y1;
				if (cSheetMinY > wire.Y2) cSheetMinY = wire.Y2;
				if (cSheetMaxX < wire.X1) cSheetMaxX = wire.X1;
				if (cSheetMaxX < wire.X2) cSheetMaxX = wire.X2;
				if (cSheetMaxY < wire.Y1) cSheetMaxY = wire.Y1;
				if (cSheetMaxY < wire.Y2) cSheetMaxY = wire.Y2;
			}

			// Min above max only happens when the loop saw no wire. The reset leaves DX at 0 and
			// makes the span equal YSize, so the check below picks sheetDY = YSize.
			if (cSheetMinX > cSheetMaxX)
			{
				cSheetMinX = 0;
				cSheetMinY = 0;
				cSheetMaxX = 0;
				cSheetMaxY = sheet.YSize;
			}

			// This shift moves the leftmost wire to X=0. Y is flipped around sheetDY in
			// MelnotroCoordY.
			sheetDX = -cSheetMinX;
			//some SCH have ysize with large values altough the page is not that wide
			if (sheet.YSize > Math.Abs(cSheetMinY - cSheetMaxY) * 10)
				sheetDY = Math.Abs(cSheetMinY - cSheetMaxY);
			else
				sheetDY = sheet.YSize;

			// Integer division truncates toward zero, so both offsets snap to a multiple of 16
			// source units: 1000 becomes 992 and -37 becomes -32.
			sheetDX = sheetDX / 16 * 16;
			sheetDY = sheetDY / 16 * 16;
		}

		/// <summary>
		/// Per-sheet offsets written by CheckSheetMargins and read by MelnotroCoordX/Y; they stay
		/// in source units.
		/// </summary>
		int sheetDX;
		int sheetDY;

		/// <summary>
		/// Builds one target document for a sheet. It creates and saves an empty document,
		/// registers it with the project, opens it as a schematic and locks its view. It then adds
		/// texts, wires, arcs, circles, rectangles, parts and flags, sizes the page, unlocks the
		/// view, saves and closes. Any exception not caught per part ends the page and is logged as
		/// a critical error.
		/// </summary>
		void ImportPage(SCHSheet sheet)
		{
			docKind = "SCH";

			// The destination name comes from the sheet name; the library and LogSection both
			// follow from it.
			string destFile = GetDestFileName(sheet.SheetName);

			libraryPath = Path.Combine(Path.GetDirectoryName(destFile), "LTSpiceLibrary.SchLib");
			// Each page gets its own log section, so errors logged by the import helpers land
			// under the page being built.
			LogSection = Document.AddLogSection(String.Format("Import Document - {0}", destFile));
			try
			{
				var newDoc = CreateDocument(destFile);
				SaveDocument((IServerDocument)newDoc);


				if (Project.WSMProject != null)
				{
					Project.WSMProject.DM_AddSourceDocument(destFile);
				}
				((IServerDocument)newDoc).Focus();
				// A null result here makes LockViewUpdate throw, which the outer catch logs as a
				// critical error for this page.
				ISch_Document schDoc = ISch_ServerInterfaceHelper.GetSchDocumentByPath(GlobalVars.SCHServer, destFile);



				// The finally block below runs UnLockViewUpdate even when an object fails, so the
				// view is never left locked.
				schDoc.LockViewUpdate();

				try
				{
					DoProgress(progressCount++, MaxProgress, "Set sheet");
					// Must come before the first Import call, since every coordinate conversion
					// uses the offsets it sets.
					CheckSheetMargins(sheet);

					#region create texts
					foreach (SCHText text in sheet.Texts)
					{
						DoProgress(progressCount++, MaxProgress, "Import text");
						schDoc.AddSchObject(ImportText(text));
					}
					#endregion
					#region create wires
					// Wires are created before parts and flags because ImportWire fills netsList,
					// which ImportFlag relies on.
					foreach (SCHWire wire in sheet.Wires)
					{
						DoProgress(progressCount++, MaxProgress, "Import wires");
						schDoc.AddSchObject(ImportWire(wire));
					}
					#endregion
					#region create arcs
					foreach (var arc in sheet.Arcs)
					{
						DoProgress(progressCount++, MaxProgress, "Import Arcs");
						schDoc.AddSchObject(ImportArc(arc));
					}
					#endregion
					#region create circles
					foreach (var circ in sheet.Circles)
					{
						DoProgress(progressCount++, MaxProgress, "Import Circles");
						schDoc.AddSchObject(ImportCircle(circ));
					}
					#endregion
					#region create rects
					foreach (var rect in sheet.Rects)
					{
						DoProgress(progressCount++, MaxProgress, "Import Rects");
						schDoc.AddSchObject((ISch_BasicContainer)ImportRect(rect));
					}
					#endregion
					#region create parts
					// Each part has its own try, so a failing symbol logs two errors and the
					// remaining parts are still placed; componentCount rises only on success.
					foreach (SCHInstance part in sheet.Parts)
					{
						try
						{
							DoProgress(progressCount++, MaxProgress, string.Format("Import part {0}", part.GetAttrib("InstName").Value));
							schDoc.AddSchObject((ISch_BasicContainer)ImportPart(part, Path.GetDirectoryName(destFile)));
							++componentCount;
						}
						catch (Exception ex)
						{
							LogSectionHelper.AddError(LogSection, String.Format("importing symbol {0} for part {1} failed", part.Name, part.GetAttrib("InstName").Value));
							LogSectionHelper.AddError(LogSection, ex.Message);
						}
					}
					#endregion
					#region create flags
					foreach (var flag in sheet.Flags)
					{
						DoProgress(progressCount++, MaxProgress, "Import flags");
						schDoc.AddSchObject((ISch_BasicContainer)ImportFlag(flag));
					}
					#endregion
					#region set page properties
					// Runs after all objects exist, because it measures their bounds to size the
					// page and recentres everything.
					SetDocumentSize(schDoc, sheet);
					#endregion
				}
				finally
				{
					schDoc.UpdateDocumentProperties();
					schDoc.UnLockViewUpdate();

				}

				// The second save stores the filled document before it is closed.
				DoProgress(progressCount++, MaxProgress, "Save document");
				SaveDocument((IServerDocument)newDoc);

				GlobalVars.Client.CloseDocument((IServerDocument)newDoc);
			}
			catch (Exception ex)
			{
				LogSectionHelper.AddError(LogSection, String.Format("Document importing critical error\n File : {0}\n {1}", Document.SrcFileName, ex.Message));
			}
		}

		/// <summary>
		/// Turns a power object to face away from the point's wire: left maps to 180, right to 0,
		/// top to 270 and bottom to 90. sNone also gets 270. sMulti reaches the default branch,
		/// which logs an error and leaves the orientation unchanged.
		/// </summary>
		private void SetObjectOrientationByWire(ISch_Label schObj, rt_basic.TLocation p)
		{
			var side = FindSideForWire(p);
			switch (side)
			{
				case Side.sLeft:
					ISch_LabelHelper.SetState_Orientation(schObj, TRotationBy90.eRotate180);
					break;
				case Side.sRight:
					ISch_LabelHelper.SetState_Orientation(schObj, TRotationBy90.eRotate0);
					break;
				case Side.sTop:
					ISch_LabelHelper.SetState_Orientation(schObj, TRotationBy90.eRotate270);
					break;
				case Side.sBottom:
					ISch_LabelHelper.SetState_Orientation(schObj, TRotationBy90.eRotate90);
					break;
				case Side.sNone:
					ISch_LabelHelper.SetState_Orientation(schObj, TRotationBy90.eRotate270);
					break;
				default:
					LogSectionHelper.AddError(LogSection, String.Format("Unknown port rotation {0}", FindSideForWire(p).ToString())); 
					break;
			}
		}

		/// <summary>
		/// Turns a flag into a target object. Without a pin, type "0" becomes a GND power object,
		/// "COM" an arrow power object, and any other type a net label carrying the type as its
		/// text. With a pin it becomes a port named by the type, its IO type taken from the pin.
		/// All of them use the converted flag position.
		/// </summary>
		private object ImportFlag(SCHFlag flag)
		{
			rt_basic.TLocation location = new rt_basic.TLocation();
			location.X = MelnotroCoordX(flag.X);
			location.Y = MelnotroCoordY(flag.Y);

			if (flag.Pin == null)
			{
				switch (flag.Type)
				{
					case "0": //GND
						ISch_PowerObject gndPO = (ISch_PowerObject)flag.CreateSCHObject(TObjectId.ePowerObject);
						gndPO.SetState_OwnerPartId(1);
						ISch_PowerObjectHelper.SetState_Style(gndPO, TPowerObjectStyle.ePowerGndPower);
						gndPO.SetState_Text("GND");
						gndPO.SetState_FontId(ISch_ServerInterfaceHelper.GetState_FontManager(GlobalVars.SCHServer).GetFontID(CalcFontSize(defaultFontID), 0, false, false, true, false, BasicFontName));
						gndPO.SetState_ShowNetName(false);
						// Orientation is set from the wire before the location, so the object is
						// placed once it has its final rotation.
						SetObjectOrientationByWire(gndPO, location);
						gndPO.SetState_Location(location);
						return gndPO;
					case "COM"://Common
						ISch_PowerObject comPO = (ISch_PowerObject)flag.CreateSCHObject(TObjectId.ePowerObject);
						comPO.SetState_OwnerPartId(1);
						ISch_PowerObjectHelper.SetState_Style(comPO, TPowerObjectStyle.ePowerArrow);
						comPO.SetState_Text("COM");
						comPO.SetState_ShowNetName(false);
						comPO.SetState_FontId(ISch_ServerInterfaceHelper.GetState_FontManager(GlobalVars.SCHServer).GetFontID(CalcFontSize(defaultFontID), 0, false, false, true, false, BasicFontName));
						SetObjectOrientationByWire(comPO, location);
						comPO.SetState_Location(location);
						return comPO;
					default:
						ISch_NetLabel net = (ISch_NetLabel)flag.CreateSCHObject(TObjectId.eNetLabel);
						net.SetState_OwnerPartId(1);
						net.SetState_Text(flag.Type);
						net.SetState_Location(location);
						net.SetState_FontId(ISch_ServerInterfaceHelper.GetState_FontManager(GlobalVars.SCHServer).GetFontID(CalcFontSize(defaultFontID), 0, false, false, true, false, BasicFontName));
						// Net labels keep their orientation; only justification follows the wire:
						// sLeft gives TopRight, sTop gives TopLeft, and sRight, sBottom, sNone and
						// sMulti give BottomLeft.
						switch (FindSideForWire(location))
						{
							case Side.sLeft:
								ISch_LabelHelper.SetState_Justification(net, TTextJustification.eJustify_TopRight);
								break;
							case Side.sRight:
								ISch_LabelHelper.SetState_Justification(net, TTextJustification.eJustify_BottomLeft);
								break;
							case Side.sTop:
								ISch_LabelHelper.SetState_Justification(net, TTextJustification.eJustify_TopLeft);
								break;
							case Side.sBottom:
								ISch_LabelHelper.SetState_Justification(net, TTextJustification.eJustify_BottomLeft);
								break;
							default:
								ISch_LabelHelper.SetState_Justification(net, TTextJustification.eJustify_BottomLeft);
								break;
						}
						return net;
				}
			}
			else
			{
				// Ports get a fixed size rather than auto size: height from the default font and
				// width from the name length.
				ISch_Port port = (ISch_Port)flag.CreateSCHObject(TObjectId.ePort);
				port.SetState_OwnerPartId(1);
				port.SetState_Text(flag.Type);
				port.SetState_FontId(ISch_ServerInterfaceHelper.GetState_FontManager(GlobalVars.SCHServer).GetFontID(CalcFontSize(defaultFontID), 0, false, false, true, false, BasicFontName));
				// Integer arithmetic before conversion: a font size of 10 gives 10*3/2 = 15 source
				// units.
				port.SetState_Height(LTSpiceValueConvert(CalcFontSize(defaultFontID) * 3 / 2));
				port.SetState_Width(CalcStringWidth(flag.Type, 2, 7));
				ISch_PortHelper.SetState_Alignment(port, THorizontalAlign.eHorizontalCentreAlign);
				port.SetState_AutoSize(false);

				// Only "BiDir", "Out" and "In" set an IO type; any other pin type is logged and
				// the port keeps its default type.
				switch (flag.Pin.Type)
				{
					case "BiDir":
						ISch_PortHelper.SetState_IOType(port, TPortIO.ePortBidirectional);
						break;
					case "Out":
						ISch_PortHelper.SetState_IOType(port, TPortIO.ePortOutput);
						break;
					case "In":
						ISch_PortHelper.SetState_IOType(port, TPortIO.ePortInput);
						break;
					default:
						LogSectionHelper.AddError(LogSection, String.Format("Unknown port IO type {0}", flag.Pin.Type));
						break;
				}


				// A freshly built location is the rotation pivot; the port is rotated before
				// SetState_Location, so its final position is the location set afterwards.
				rt_basic.TLocation refPoint = new rt_basic.TLocation();

				switch (FindSideForWire(location))
				{
					case Side.sLeft:
						((ISch_GraphicalObject)port).RotateBy90(refPoint, TRotationBy90.eRotate180);
						// For left and top, the anchor is moved back by the port width along X or
						// Y; right and bottom keep the wire endpoint as the anchor.
						location.X -= port.GetState_Width();
						break;
					case Side.sRight:
						((ISch_GraphicalObject)port).RotateBy90(refPoint, TRotationBy90.eRotate0);

						break;
					case Side.sTop:
						((ISch_GraphicalObject)port).RotateBy90(refPoint, TRotationBy90.eRotate270);
						location.Y -= port.GetState_Width();
						break;
					case Side.sBottom:
						((ISch_GraphicalObject)port).RotateBy90(refPoint, TRotationBy90.eRotate90);
						break;
					default:
						// sNone and sMulti leave the port unrotated and log an error.
						LogSectionHelper.AddError(LogSection, String.Format("Unknown port rotation {0}", FindSideForWire(location).ToString()));
						break;
				}
				port.SetState_Location(location);
				port.SetState_xSizeySize();
				return port;
			}


		}

		/// <summary>
		/// Builds a label from a source text: backslash-n sequences become line breaks, the
		/// justification string picks the anchor, and the font comes from the text's own size.
		/// Texts whose result starts with '.' go on to HandleGeneralParameters, which may return a
		/// text frame instead of the label.
		/// </summary>
		private ISch_GraphicalObject ImportText(SCHText text)
		{
			ISch_Label t = (ISch_Label)text.CreateSCHObject(TObjectId.eLabel);
			t.SetState_OwnerPartId(1);
			string TText = text.Value.Replace("\\n", "\n");
			t.SetState_Text(TText);
			rt_basic.TLocation txtLoc = new rt_basic.TLocation();
			txtLoc.X = MelnotroCoordX(text.X);
			txtLoc.Y = MelnotroCoordY(text.Y);
			t.SetState_Location(txtLoc);
			switch (text.Justification.ToUpper())
			{
				case "LEFT":
					// Multi-line left and right texts anchor at the top so extra lines grow
					// downward from the source point; single lines anchor at the vertical centre.
					if (TText.Contains("\n"))
						ISch_LabelHelper.SetState_Justification(t, TTextJustification.eJustify_TopLeft);
					else
						ISch_LabelHelper.SetState_Justification(t, TTextJustification.eJustify_CenterLeft);
					break;
				case "RIGHT":
					if (TText.Contains("\n"))
						ISch_LabelHelper.SetState_Justification(t, TTextJustification.eJustify_TopRight);
					else
						ISch_LabelHelper.SetState_Justification(t, TTextJustification.eJustify_CenterRight);
					break;
				case "TOP":
					ISch_LabelHelper.SetState_Justification(t, TTextJustification.eJustify_TopCenter);
					break;
				case "CENTER":
					ISch_LabelHelper.SetState_Justification(t, TTextJustification.eJustify_Center);
					break;
				case "BOTTOM":
					ISch_LabelHelper.SetState_Justification(t, TTextJustification.eJustify_BottomCenter);
					break;
				// "INVISIBLE" disables the label rather than removing it, so it still reaches the
				// document.
				case "INVISIBLE":
					((ISch_GraphicalObject)t).SetState_Disabled(true);
					break;
				// An unknown justification is logged and the label keeps its default
				// justification.
				default:
					LogSectionHelper.AddError(LogSection, String.Format("Unknown justification : {0} ", text.Justification));
					break;
			}
			t.SetState_FontId(ISch_ServerInterfaceHelper.GetState_FontManager(GlobalVars.SCHServer).GetFontID(CalcFontSize(text.FontSize), 0, false, false, true, false, BasicFontName));
			//Set Color if displayed as note
			if (text.Separator == ';')
				((ISch_GraphicalObject)t).SetState_Color(0xFF0000);
			else
				((ISch_GraphicalObject)t).SetState_Color(0);
			((ISch_GraphicalObject)t).SetState_xSizeySize();

			// HandleGeneralParameters gets the original SCHText, whose raw value still holds
			// backslash-n sequences that SplitDirectives cuts on.
			if (TText.StartsWith("."))
				return HandleGeneralParameters(text, t);

			return t;
		}

		/// <summary>
		/// Applies the part's simulation data to the matching component in the generated library.
		/// Nothing happens unless the library at libraryPath can be fetched as an ISch_Lib. The
		/// first component whose LibReference equals the symbol name, ignoring case, receives
		/// ImportSpiceParameters with an empty store path and the model name, file name and prefix
		/// found for the placed part.
		/// </summary>
		private void UpdateLibraryComponent(SCHInstance inst, SCHSymAttr attrib, string modelName, string newFileName, string prefix)
		{
			// find component
			ISch_Lib newDoc = ISch_ServerInterfaceHelper.GetSchDocumentByPath(GlobalVars.SCHServer, libraryPath) as ISch_Lib;
			if (newDoc != null)
			{
				//first try to get updated modelName
				string symbolName = GetSymbolName(inst.Name, attrib);
				ISch_Iterator iterator = ISch_LibHelper.SchLibIterator_Create(newDoc);
				try
				{
					var set = new TObjectSet();
					set.Add(TObjectId.eSchComponent);
					ISch_IteratorHelper.AddFilter_ObjectSet(iterator, set);

					// The loop stops at the first match; comp is null when no component matches,
					// and then nothing is updated.
					ISch_Component comp = iterator.FirstSchObject() as ISch_Component;
					while (comp != null)
					{
						if (comp.GetState_LibReference().Equals(symbolName, StringComparison.OrdinalIgnoreCase))
							break;
						comp = iterator.NextSchObject() as ISch_Component;
					}
					if (comp != null)
						ImportSpiceParameters(inst, "", comp, ref modelName, ref newFileName, ref prefix);
				}
				finally
				{
					// The iterator is destroyed in the finally block even if ImportSpiceParameters
					// throws.
					newDoc.SchIterator_Destroy(ref iterator);
				}

			}
		}

		/// <summary>
		/// Loads the symbol from the generated library; if it is absent, asks the library importer
		/// to add it, passing the Value attribute text or "" when there is none, and tries once
		/// more. Each loaded component gets a fresh unique id from the workspace. The result is
		/// null when both attempts fail.
		/// </summary>
		private ISch_Component SearchCompByName(string name, SCHSymAttr attrib)
		{
			ISch_Component comp = GlobalVars.SCHServer.LoadComponentFromLibrary(GetSymbolName(name, attrib), libraryPath);
			if (comp != null)
			{
				comp.SetState_UniqueId(GlobalVars.Workspace.DM_GenerateUniqueID());
			}
			//no component in same libray, search other libraries
			else if (libraryImporter.ImportLibrary(GetSymbolName(name, attrib), attrib != null ? attrib.Value : ""))
			{
				comp = GlobalVars.SCHServer.LoadComponentFromLibrary(GetSymbolName(name, attrib), libraryPath);
				if (comp != null)
				{
					comp.SetState_UniqueId(GlobalVars.Workspace.DM_GenerateUniqueID());
				}
			}

			return comp;

		}

		/// <summary>
		/// Places one part. It loads the symbol and creates its parameters from the instance
		/// windows and attributes. It then applies the rotation or mirror about the origin, moves
		/// the part to its converted position and builds its simulation implementation. Last, it
		/// pushes the same simulation data into the library copy.
		/// </summary>
		private object ImportPart(SCHInstance inst, string storePath)
		{

			var comp = SearchCompByName(inst.Name, inst.GetAttrib("Value"));
			CreateComponentParams(comp, inst.Windows, inst.Attribs);

			rt_basic.TLocation centerRotPoint = new rt_basic.TLocation();
			centerRotPoint.X = 0;
			centerRotPoint.Y = 0;
			// R90 becomes eRotate270 and R270 becomes eRotate90 because MelnotroCoordY flips Y,
			// which reverses the sense of rotation. M variants rotate the same way, then mirror.
			// Any other Rot90 value, such as R0, leaves the part as loaded.
			switch (inst.Rot90)
			{
				case "R90":
					comp.RotateBy90(centerRotPoint, TRotationBy90.eRotate270);
					break;
				case "R180":
					comp.RotateBy90(centerRotPoint, TRotationBy90.eRotate180);
					break;
				case "R270":
					comp.RotateBy90(centerRotPoint, TRotationBy90.eRotate90);
					break;
				case "M0":
					comp.Mirror(centerRotPoint);
					break;
				case "M90":
					comp.RotateBy90(centerRotPoint, TRotationBy90.eRotate270);
					comp.Mirror(centerRotPoint);
					break;
				case "M180":
					comp.RotateBy90(centerRotPoint, TRotationBy90.eRotate180);
					comp.Mirror(centerRotPoint);
					break;
				case "M270":
					comp.RotateBy90(centerRotPoint, TRotationBy90.eRotate90);
					comp.Mirror(centerRotPoint);
					break;
			}
			// The part is turned about the origin first and moved afterwards, so the move alone
			// sets its final position.
			comp.MoveToXY(MelnotroCoordX(inst.X), MelnotroCoordY(inst.Y));
			comp.SetState_xSizeySize();

			// Empty strings mean not yet known. ImportSpiceParameters fills them by ref, and the
			// filled values are then handed to UpdateLibraryComponent.
			String modelName = "";
			String newFileName = "";
			String prefix = "";

			ImportSpiceParameters(inst, storePath, comp, ref modelName, ref newFileName, ref prefix);

			UpdateLibraryComponent(inst, inst.GetAttrib("Value"), modelName, newFileName, prefix);
			return comp;
		}

		/// <summary>
		/// Returns the component's first implementation whose model type is SIM. When none exists,
		/// it adds one and marks it as a database, integrated and current model. The iterator is
		/// destroyed before any new implementation is added.
		/// </summary>
		ISch_Implementation GetComponentImplementation(ISch_Component schComp)
		{
			ISch_Implementation schModel = null;
			ISch_Iterator it = ((ISch_BasicContainer)schComp).SchIterator_Create();
			try
			{
				var set = new TObjectSet();
				set.Add(TObjectId.eImplementation);
				ISch_IteratorHelper.AddFilter_ObjectSet(it, set);
				ISch_Implementation impl = it.FirstSchObject() as ISch_Implementation;
				while (impl != null)
				{
					if (impl.GetState_ModelType() == CSimServerName)
					{
						schModel = impl;
						break;
					}
					impl = it.NextSchObject() as ISch_Implementation;
				}
			}
			finally
			{
				((ISch_BasicContainer)schComp).SchIterator_Destroy(ref it);
			}

			if (schModel == null)
			{
				schModel = schComp.AddSchImplementation();
				schModel.SetState_ModelType(CSimServerName);
				schModel.SetState_DatabaseModel(true);
				schModel.SetState_IntegratedModel(true);
				schModel.SetState_IsCurrent(true);
			}

			return schModel;
		}

		/// <summary>
		/// Fills the SIM implementation of a component. It resolves the model name, uses the
		/// default design item id when empty, and records a "Spice Prefix" parameter. It then sets
		/// model name, description and map. Simulation data is first looked up by the part name,
		/// then retried with the component's Prefix parameter text. An error is logged if both fail
		/// or there is no Prefix parameter to retry with.
		/// </summary>
		void ImportSpiceParameters(
									SCHInstance inst,
									string storePath,
									ISch_Component schComp,
									ref String modelName,
									ref String newFileName,
									ref String prefix
									)
		{
			if (modelName == "")
				modelName = schComp.GetState_DesignItemId();
			var schModel = GetComponentImplementation(schComp);

			//Allow user to override the model as stated in the source
			ISch_Parameter param = null;
			// With no prefix yet, the component's Prefix parameter supplies it. With a prefix
			// already given, it is added only when the component has no Prefix parameter of its
			// own.
			if (prefix == "")
			{
				param = FindParam(schComp, "Prefix");
				if (param != null)
				{
					prefix = param.GetState_Text();
					schModel.AddSchObject(CreateParameter("Spice Prefix", prefix));
				}
			}
			else
			{
				param = FindParam(schComp, "Prefix");
				if (param == null)
					schModel.AddSchObject(CreateParameter("Spice Prefix", prefix));
			}
			schModel.SetState_ModelName(modelName);
			schModel.SetState_Description(modelName);
			schModel.SetState_MapAsString(modelName);
			//Step One, Standard handling, use the name of the element part
			bool result = HandleSpiceComponentData(inst.Name, inst, storePath, schComp, ref modelName, ref newFileName, schModel);

			//step 1a, If the final prefix was modified by the User, we need to run the adjusted prefix.
			if (!result)
			{
				if (param == null || !HandleSpiceComponentData(param.GetState_Text(), inst, storePath, schComp, ref modelName, ref newFileName, schModel))
				{
					LogSectionHelper.AddError(LogSection, String.Format("Could not recognize simulation model : {0}  for part {1}", inst.Name, schComp.GetState_SchDesignator().GetState_Text()));
				}
			}
		}

		#region Drawings
		/// <summary>
		/// Rectangles are added transparent and as part 1; their two corners are taken directly
		/// from the source corners.
		/// </summary>
		public object ImportRect(SCHRectangle rect)
		{

			ISch_Rectangle r = (ISch_Rectangle)rect.CreateSCHObject(TObjectId.eRectangle);

			rt_basic.TLocation start = new rt_basic.TLocation();
			rt_basic.TLocation end = new rt_basic.TLocation();
			// Rectangle corners use MelnotroCoordX/Y, so they get the sheet offset and Y flip,
			// like every other shape.
			start.X = MelnotroCoordX(rect.X1);
			start.Y = MelnotroCoordY(rect.Y1);
			end.X = MelnotroCoordX(rect.X2);
			end.Y = MelnotroCoordY(rect.Y2);

			r.SetState_Location(start);
			r.SetState_Corner(end);
			r.SetState_OwnerPartId(1);
			r.SetState_Color(0x10);
			r.SetState_Transparent(true);
			return r;
		}

		/// <summary>
		/// X1/Y1 and X2/Y2 are the bounding box of the ellipse, and X3/Y3 and X4/Y4 are the points
		/// that set the start and end angles around its centre. Example: a converted box from (0,0)
		/// to (100,60) gives centre (50,30), radius 50 and secondary radius 30. Integer division
		/// truncates odd sizes.
		/// </summary>
		public ISch_Arc ImportArc(SCHArc arc)
		{
			var a = (ISch_EllipticalArc)arc.CreateSCHObject(TObjectId.eEllipticalArc);

			a.SetState_OwnerPartId(1);
			var ax1 = MelnotroCoordX(arc.X1);
			var ax2 = MelnotroCoordX(arc.X2);
			var ax3 = MelnotroCoordX(arc.X3);
			var ax4 = MelnotroCoordX(arc.X4);

			var ay1 = MelnotroCoordY(arc.Y1);
			var ay2 = MelnotroCoordY(arc.Y2);
			var ay3 = MelnotroCoordY(arc.Y3);
			var ay4 = MelnotroCoordY(arc.Y4);

			var r1 = Math.Abs(ax1 - ax2) / 2;
			var r2 = Math.Abs(ay1 - ay2) / 2;
			rt_basic.TLocation center = new rt_basic.TLocation();
			center.X = (ax1 + ax2) / 2;
			center.Y = (ay1 + ay2) / 2;

			var startAngle = Melnotro.Pcb.Common.BaseGeometry.GetAngleFromPoints(ax3, ay3, center.X, center.Y);
			var endAngle = Melnotro.Pcb.Common.BaseGeometry.GetAngleFromPoints(ax4, ay4, center.X, center.Y);

			a.SetState_StartAngle(startAngle);
			a.SetState_EndAngle(endAngle);
			a.SetState_Radius(r1);
			a.SetState_SecondaryRadius(r2);
			a.SetState_Location(center);
			a.SetState_LineWidth(TSize.eSmall);
			a.SetState_Color(0x10);
			return a;
		}

		/// <summary>
		/// A full ellipse from 0 to 360 degrees inside the converted bounding box; the X half-width
		/// is the radius and the Y half-width the secondary radius.
		/// </summary>
		public ISch_Arc ImportCircle(SCHCircle circ)
		{
			rt_basic.TLocation p1 = new rt_basic.TLocation();
			p1.X = MelnotroCoordX(circ.X1);
			p1.Y = MelnotroCoordY(circ.Y1);
			rt_basic.TLocation p2 = new rt_basic.TLocation();
			p2.X = MelnotroCoordX(circ.X2);
			p2.Y = MelnotroCoordY(circ.Y2);

			var e = (ISch_EllipticalArc)circ.CreateSCHObject(TObjectId.eEllipticalArc);
			e.SetState_OwnerPartId(1);
			rt_basic.TLocation location = new rt_basic.TLocation();
			location.X = (p1.X + p2.X) / 2;
			location.Y = (p1.Y + p2.Y) / 2;
			var r1 = Math.Abs(p1.X - p2.X) / 2;
			e.SetState_Location(location);
			e.SetState_Radius(r1);
			r1 = Math.Abs(p1.Y - p2.Y) / 2;
			e.SetState_SecondaryRadius(r1);
			e.SetState_StartAngle(0);
			e.SetState_EndAngle(360);
			e.SetState_LineWidth(TSize.eSmall);
			e.SetState_Color(0x10);
			return e;
		}

		/// <summary>
		/// Creates a two-vertex wire from converted endpoints and records it in netsList for later
		/// side lookups by flags.
		/// </summary>
		private ISch_Wire ImportWire(SCHWire wire)
		{
			rt_basic.TLocation start = new rt_basic.TLocation();
			start.X = MelnotroCoordX(wire.X1);
			start.Y = MelnotroCoordY(wire.Y1);
			rt_basic.TLocation end = new rt_basic.TLocation();
			end.X = MelnotroCoordX(wire.X2);
			end.Y = MelnotroCoordY(wire.Y2);

			ISch_Wire w = (ISch_Wire)wire.CreateSCHObject(TObjectId.eWire);
			w.SetState_OwnerPartId(1);
			w.SetState_VerticesCount(2);
			w.SetState_Vertex(1, start);
			w.SetState_Vertex(2, end);
			w.SetState_LineWidth(TSize.eSmall);
			netsList.Add(w);

			return w;
		}
		#endregion

		/// <summary>
		/// Estimates a name's width: the character count without backslashes plus extraChars, times
		/// a factor derived from the default font size, rounded, plus 1, then times 200000. The
		/// three 200000d factors amount to one division by 200000, so the result is a whole
		/// multiple of 200000.
		/// </summary>
		public int CalcStringWidth(string name, int extraChars = 2, int defaultHeight = 7)
		{
			int charHeight = CalcFontSize(defaultFontID);
			int nameWidth = (int)Math.Round((name.Replace("\\", "").Length + extraChars) * Math.Round(charHeight / 1.488002976005952E-05) * 200000d / 200000d / 200000d) + 1;
			return (nameWidth) * 200000;
		}
		/// <summary>
		/// Rotates by copying the point's coordinates, rotating the copies with GeometryUtils, and
		/// writing them back to point.X and point.Y.
		/// </summary>
		public void RotatePointAboutPoint(Pt point, Pt center, double angleInDegrees)
		{
			var x = point.X;
			var y = point.Y;

			GeometryUtils.RotatePoint(center.X, center.Y, angleInDegrees, ref x, ref y);

			point.X = x;
			point.Y = y;
		}
		/// <summary>
		/// Fits the page to its contents. It sets imperial units and an 8-unit grid, then measures
		/// the full bounds of wires, parts, ports, power objects, no-ERC markers and labels. The
		/// size is the larger of that extent and the converted sheet size, plus margins, snapped by
		/// integer division to multiples of LTSpiceValueConvert(16). It then moves everything so
		/// the contents sit at the page centre and sets the orientation from the final size.
		/// </summary>
		void SetDocumentSize(ISch_Document document, SCHSheet sheet)
		{
			document.SetState_Default(TUnitSystem.eImperial);
			document.SetState_Unit(TUnit.eImperial);
			document.SetState_ReferenceZonesOn(false);
			document.SetState_BorderOn(false);
			document.SetState_TitleBlockOn(false);
			document.SetState_UseCustomSheet(true);
			document.SetState_VisibleGridSize(LTSpiceValueConvert(8));
			document.SetState_SnapGridSize(LTSpiceValueConvert(8));
			document.SetState_HotspotGridSize(LTSpiceValueConvert(8));
			// The bounds are fields, so they must be reset here before measuring; otherwise a
			// previous sheet's bounds would carry over.
			sheetMinX = Int32.MaxValue;
			sheetMinY = Int32.MaxValue;
			sheetMaxX = Int32.MinValue;
			sheetMaxY = Int32.MinValue;
			var iterator = document.SchIterator_Create();
			try
			{
				var set = new TObjectSet();
				set.Add(TObjectId.eWire);
				set.Add(TObjectId.eSchComponent);
				set.Add(TObjectId.ePort);
				set.Add(TObjectId.ePowerObject);
				set.Add(TObjectId.eNoERC);
				set.Add(TObjectId.eLabel);
				ISch_IteratorHelper.AddFilter_ObjectSet(iterator, set);
				ISch_GraphicalObject obj = iterator.FirstSchObject() as ISch_GraphicalObject;
				while (obj != null)
				{
					try
					{
						// The continue still runs the finally block, so the iterator always
						// advances and the loop cannot stall on a skipped object.
						if (obj.GetState_OwnerPartId() < 0)
							continue;

						obj.SetState_xSizeySize();
						PCB.CoordRect rect = obj.BoundingRectangle_Full();
						if (rect.Left < sheetMinX) sheetMinX = rect.Left;
						if (rect.Bottom < sheetMinY) sheetMinY = rect.Bottom;
						if (rect.Right > sheetMaxX) sheetMaxX = rect.Right;
						if (rect.Top > sheetMaxY) sheetMaxY = rect.Top;

					}
					finally
					{
						obj = iterator.NextSchObject() as ISch_GraphicalObject;
					}
				}
			}
			finally
			{
				document.SchIterator_Destroy(ref iterator);
			}

			var w = sheetMaxX - sheetMinX;
			var h = sheetMaxY - sheetMinY;
			try
			{
				// If converting the sheet size throws, the catch falls back to the measured extent
				// alone.
				w = Math.Max(w, (int)LTSpiceValueConvert(sheet.XSize));
				h = Math.Max(h, (int)LTSpiceValueConvert(sheet.YSize));
			}
			catch
			{
				w = sheetMaxX - sheetMinX;
				h = sheetMaxY - sheetMinY;
			}
			//consider mils at bottom and two sides
			w = w + EDP.Utils.MilsToCoord(1500);
			h = h + EDP.Utils.MilsToCoord(2000);

			//lets round page size to bigger, so there will be smaller offset after comp in place
			w = w / LTSpiceValueConvert(16);
			h = h / LTSpiceValueConvert(16);
			w = w * LTSpiceValueConvert(16);
			h = h * LTSpiceValueConvert(16);

			// The shift moves the centre of the measured objects to the centre of the page.
			// Example: w = 1000 with objects from X 100 to 500 gives 500 - (200 + 100) = 200,
			// before snapping to the 16-unit grid.
			int dx = w / 2 - ((sheetMaxX - sheetMinX) / 2 + sheetMinX);
			int dy = h / 2 - ((sheetMaxY - sheetMinY) / 2 + sheetMinY);
			dx /= (int)LTSpiceValueConvert(16);
			dy /= (int)LTSpiceValueConvert(16);
			dx *= (int)LTSpiceValueConvert(16);
			dy *= (int)LTSpiceValueConvert(16);
			document.MoveByXY(dx, dy);

			// A taller page is set to portrait; then CustomX receives h and CustomY receives w, so
			// CustomX always holds the larger side.
			if (h > w)
			{
				document.SetState_WorkspaceOrientation(TSheetOrientation.ePortrait);
				document.SetState_CustomX(h);
				document.SetState_CustomY(w);
			}
			else
			{
				document.SetState_WorkspaceOrientation(TSheetOrientation.eLandscape);
				document.SetState_CustomX(w);
				document.SetState_CustomY(h);
			}

			document.SetState_ReferenceZonesOn(true);
			document.SetState_BorderOn(true);
			document.SetState_TitleBlockOn(true);

			document.SetState_xSizeySize();
			document.UpdateDocumentProperties();
			document.GraphicallyInvalidate();
		}
		/// <summary>
		/// Example: sheetDX = -32 and x = 48 convert 16 source units.
		/// </summary>
		private int MelnotroCoordX(int x)
		{
			return base.LTSpiceValueConvert(x + sheetDX);
		}

		/// <summary>
		/// Y is mirrored around sheetDY: with sheetDY = 992, y = 100 converts 892 source units.
		/// </summary>
		private int MelnotroCoordY(int y)
		{
			return base.LTSpiceValueConvert(sheetDY - y);
		}

		/// <summary>
		/// Joins the trimmed Value, Value2, SpiceLine and SpiceLine2 with spaces. If the result has
		/// a ')', v is everything up to the first ')' and v2 is the trimmed rest. Example: Value
		/// "PULSE(0 5 1u)" and Value2 "AC 1" give v "PULSE(0 5 1u)" and v2 "AC 1".
		/// </summary>
		private void FixupParams(SCHInstance inst, out String v, out String v2)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(inst.GetAttribValue("Value").Trim() + " ");
			sb.Append(inst.GetAttribValue("Value2").Trim() + " ");
			sb.Append(inst.GetAttribValue("SpiceLine").Trim() + " ");
			sb.Append(inst.GetAttribValue("SpiceLine2").Trim());
			var param = sb.ToString();
			if (param.Contains(')'))
			{
				var p = param.IndexOf(')');
				v = param.Substring(0, p + 1);
				v2 = (param.Substring(p + 1, param.Length - (p + 1))).Trim();
			}
			else
			{
				// The value is the first word of Value alone; with no Value the source has no
				// parameters and everything goes to v2.
				var value = inst.GetAttribValue("Value").Trim();
				// Example without ')': Value "5 Rser=1" gives v "5" and v2 "Rser=1", because the
				// joined text starts with Value and v2 skips its first word.
				var sp = value.IndexOf(' ');
				v = sp < 0 ? value : value.Substring(0, sp);
				v2 = param.Trim().Substring(v.Length).Trim();
			}
		}

		/// <summary>
		/// Pairs names with the values that follow the keyword: n[i] is matched with t[i + 1], so
		/// t[0] is skipped. Stops at the first value containing '=' or equal to "load". Example: 8
		/// pulse names and tokens PULSE 0 5 1u give min(8,4)-1 = 3 parameters: 0, 5 and 1u. The
		/// return value is true in every case.
		/// </summary>
		private bool FillParams(string[] n, string[] t, ISch_Implementation schModel)
		{
			for (int i = 0; i < Math.Min(n.Length, t.Length) - 1; ++i)
			{
				if (t[i + 1].Contains('=') || t[i + 1].Equals("load", StringComparison.OrdinalIgnoreCase))
					break;
				var param = CreateParameter(n[i], t[i + 1]);
				schModel.AddSchObject(param);
			}
			return true;
		}

		/// <summary>
		/// Returns null for an empty string. Otherwise parentheses become spaces, so "PULSE(0 5
		/// 1u)" gives PULSE, 0, 5 and 1u. Split(' ') keeps empty entries where spaces repeat.
		/// </summary>
		string[] GetTokens(string value)
		{
			string[] tokens = null;
			if (value != "")
			{
				tokens = value.Replace('(', ' ').Replace(')', ' ').Trim().Split(' ');
			}
			return tokens;
		}

		/// <summary>
		/// Same tokenising, but on the raw Value attribute; returns null when the instance has no
		/// Value attribute.
		/// </summary>
		string[] GetTokens(SCHInstance inst)
		{
			string[] tokens = null;
			SCHSymAttr v;
			inst.Attribs.TryGetValue("Value", out v);
			if (v != null)
				tokens = v.Value.Replace('(', ' ').Replace(')', ' ').Trim().Split(' ');
			return tokens;
		}

		/// <summary>
		/// Fills current-source parameters from the waveform part of the attributes and returns its
		/// first token in original case, or "" when there are no tokens. The keyword picks the
		/// subkind and parameter names; PWL stores all pairs in one parameter; anything
		/// unrecognised is a DC source carrying the raw Value. The subkind is also returned through
		/// the out argument.
		/// </summary>
		string AddCurrentSrcParameters(SCHInstance inst, ISch_Implementation schModel, out string subkind)
		{
			subkind = "";
			String v, v2;
			FixupParams(inst, out v, out v2);

			var tokens = GetTokens(v);

			// With no waveform text, a DC subkind is still recorded so the implementation has one.
			if (tokens == null)
			{
				LogSectionHelper.AddError(LogSection, string.Format("Current source {0} has no parameters! Could not create simulation data! Default subkind will be used", inst.GetAttribValue("InstName")));
				subkind = "DC Source";
				ISch_Parameter p = CreateParameter("SubKind", subkind);
				schModel.AddSchObject(p);
				return "";
			}

			switch (tokens[0].ToUpper())
			{
				case "PULSE":
					subkind = "Pulse";
					ISch_Parameter param = CreateParameter("SubKind", subkind);
					schModel.AddSchObject(param);

					string[] pulseParamNames = { "Initial value 1", "Initial value 2", "Time delay", "Rise time", "Fall time", "Ton(s)", "Period", "Phase" };
					FillParams(pulseParamNames, tokens, schModel);

					break;

				case "SINE":
					subkind = "Sinusoidal";
					param = CreateParameter("SubKind", subkind);
					schModel.AddSchObject(param);

					string[] sineParamNames = { "Offset", "Amplitude", "Frequency", "Delay", "Theta (1/s)", "Phi(deg)", "Ncycles" };
					FillParams(sineParamNames, tokens, schModel);
					break;

				case "EXP":
					subkind = "Exponential";
					param = CreateParameter("SubKind", subkind);
					schModel.AddSchObject(param);

					string[] expParamNames = { "Initial value", "Pulsed value", "Rise Delay Time", "Rise Time Constant", "Fall Delay Time", "Fall Time Constant" };
					FillParams(expParamNames, tokens, schModel);
					break;

				case "SFFM":
					subkind = "Single-Frequency FM";
					param = CreateParameter("SubKind", subkind);
					schModel.AddSchObject(param);

					string[] sffmParamNames = { "Offset", "Amplitude", "Carrier Frequency", "Modulation Inse", "Signal Frequency" };
					FillParams(sffmParamNames, tokens, schModel);
					break;

				case "PWL":
					subkind = "Piecewise Linear";
					param = CreateParameter("SubKind", subkind);
					schModel.AddSchObject(param);
					FillPWLParams(schModel, tokens);

					break;


				case "TBL":
					subkind = "TABLE";
					param = CreateParameter("SubKind", subkind);
					schModel.AddSchObject(param);

					string[] tableParamNames = { "Voltage1[V]", "Value1[A]", "Voltage2[V]", "Value2[A]", "Voltage3[V]", "Value3[A]", "Voltage4[V]", "Value4[A]" };
					FillParams(tableParamNames, tokens, schModel);

					break;

				case "PWL FILE":
					break;

				default:
					subkind = "DC Source";
					param = CreateParameter("SubKind", subkind);
					schModel.AddSchObject(param);

					SCHSymAttr val;
					inst.Attribs.TryGetValue("Value", out val);
					param = CreateParameter("Value", val.Value);
					schModel.AddSchObject(param);
					break;
			}

			// The returned first token keeps its source case, while the switch above compared it
			// upper-cased.
			String param2 = tokens[0];

			SCHSymAttr spicelineAtt;
			inst.Attribs.TryGetValue("Value2", out spicelineAtt);
			if (spicelineAtt != null)
			{
				string[] value2 = spicelineAtt.Value.Split(' ');

				// This first check is case-sensitive. With two names, FillParams adds at most one
				// parameter: "AC 1 0" gives only AC Magnitude = 1.
				if (value2[0] == "AC")
				{
					string[] v3 = { "AC Magnitude", "AC Phase" };
					FillParams(v3, value2, schModel);
					if (param2 == "")
						param2 = value2[0];
				}
			}

			if (spicelineAtt != null)
			{
				try //Value2="AC 10m load" load is legit,
				{
					// Splits on a space only when an even number of double quotes follow it, so
					// spaces inside quoted values stay: a="x y" b=1 splits into a="x y" and b=1.
					var dataPairRegex = @"(?<=^[^""]*(?:""[^""]*""[^""]*)*) (?=(?:[^""]*""[^""]*"")*[^""]*$)";
					string[] value2 = System.Text.RegularExpressions.Regex.Split(spicelineAtt.Value, dataPairRegex);
					foreach (var v3 in value2)
					{
						// FillParams reads the whole split list, so the magnitude is the entry at
						// index 1, whichever position AC holds in the list.
						if (v3.Equals("AC", StringComparison.OrdinalIgnoreCase))
						{
							string[] s0 = { "AC Magnitude", "AC Phase" };
							FillParams(s0, value2, schModel);
							if (param2 == "")
								param2 = v3;
						}
						else if (v3.Equals("load", StringComparison.OrdinalIgnoreCase))
						{
							var param = CreateParameter("load", "true");
							schModel.AddSchObject(param);
						}
					}
				}
				catch
				{
					LogSectionHelper.AddError(LogSection, string.Format("Current source {0} could not parse Value2 parameter", inst.GetAttribValue("InstName")));
				}
			}
			return param2;
		}

		/// <summary>
		/// Records an inductor: SubKind plus the raw Value attribute, then known SpiceLine
		/// name=value entries mapped to parameter names. Names match case-sensitively and unknown
		/// names are ignored. Example: "Rser=0.1 Ipk=2" adds Series Resistance 0.1 and Peak
		/// Current[A] 2.
		/// </summary>
		void AddInductorParameters(SCHInstance inst, ISch_Implementation schModel)
		{
			var tokens = GetTokens(inst);
			if (tokens == null)
			{
				LogSectionHelper.AddError(LogSection, string.Format("Inductor {0} has no parameters! Could not create simulation data!", inst.GetAttribValue("InstName")));
				return;
			}

			ISch_Parameter param = CreateParameter("SubKind", "Inductor");
			schModel.AddSchObject(param);
			SCHSymAttr val;
			inst.Attribs.TryGetValue("Value", out val);
			param = CreateParameter("Value", val.Value);
			schModel.AddSchObject(param);

			//optional Parasitics
			SCHSymAttr att;
			inst.Attribs.TryGetValue("SpiceLine", out att);
			if (att != null)
			{
				var dataPairRegex = @"(?<=^[^""]*(?:""[^""]*""[^""]*)*) (?=(?:[^""]*""[^""]*"")*[^""]*$)";
				var spiceLines = System.Text.RegularExpressions.Regex.Split(att.Value, dataPairRegex);

				foreach (var sp2s in spiceLines)
				{
					// Every space-separated entry is expected to contain '='. An entry without one
					// is skipped.
					if (!sp2s.Contains("="))
						continue;
					// The entry splits at its first '=', so a value may itself contain '='.
					string name = sp2s.Substring(0, sp2s.IndexOf('='));
					string value2 = sp2s.Substring(sp2s.IndexOf('=') + 1);

					switch (name)
					{
						case "Ipk":
							param = CreateParameter("Peak Current[A]", value2);
							schModel.AddSchObject(param);
							break;
						case "Rser":
							param = CreateParameter("Series Resistance", value2);
							schModel.AddSchObject(param);
							break;
						case "Rpar":
							param = CreateParameter("Parallel Resistance", value2);
							schModel.AddSchObject(param);
							break;
						case "Cpar":
							param = CreateParameter("Parallel Capacitance", value2);
							schModel.AddSchObject(param);
							break;
						case "mfg":
							param = CreateParameter("Manufacturer", value2);
							schModel.AddSchObject(param);
							break;
						case "pn":
							param = CreateParameter("Part Number", value2);
							schModel.AddSchObject(param);
							break;
					}
				}
			}
		}

		/// <summary>
		/// Same scheme as the inductor with capacitor names; the "type" entry becomes a Type
		/// parameter.
		/// </summary>
		void AddCapacitorParameters(SCHInstance inst, ISch_Implementation schModel)
		{
			var tokens = GetTokens(inst);
			if (tokens == null)
			{
				LogSectionHelper.AddError(LogSection, string.Format("Capacitor {0} has no parameters! Could not create simulation data!", inst.GetAttribValue("InstName")));
				return;
			}

			ISch_Parameter param = CreateParameter("SubKind", "Capacitor");
			schModel.AddSchObject(param);
			SCHSymAttr val;
			inst.Attribs.TryGetValue("Value", out val);
			param = CreateParameter("Value", val.Value);
			schModel.AddSchObject(param);

			//optional Parasitics
			SCHSymAttr att;
			inst.Attribs.TryGetValue("SpiceLine", out att);
			if (att != null)
			{
				var dataPairRegex = @"(?<=^[^""]*(?:""[^""]*""[^""]*)*) (?=(?:[^""]*""[^""]*"")*[^""]*$)";
				var spiceLines = System.Text.RegularExpressions.Regex.Split(att.Value, dataPairRegex);

				foreach (var sp2s in spiceLines)
				{
					if (!sp2s.Contains("="))
						continue;
					string name = sp2s.Substring(0, sp2s.IndexOf('='));
					string value2 = sp2s.Substring(sp2s.IndexOf('=') + 1);

					switch (name)
					{
						case "V":
							param = CreateParameter("Voltage Rating [V]", value2);
							schModel.AddSchObject(param);
							break;
						case "Irms":
							param = CreateParameter("RMS Current Rating", value2);
							schModel.AddSchObject(param);
							break;
						case "Rser":
							param = CreateParameter("RSer", value2);
							schModel.AddSchObject(param);
							break;
						case "Lser":
							param = CreateParameter("LSer", value2);
							schModel.AddSchObject(param);
							break;
						case "Rpar":
							param = CreateParameter("RPar", value2);
							schModel.AddSchObject(param);
							break;
						case "Cpar":
							param = CreateParameter("CPar", value2);
							schModel.AddSchObject(param);
							break;
						case "mfg":
							param = CreateParameter("Manufacturer", value2);
							schModel.AddSchObject(param);
							break;
						case "pn":
							param = CreateParameter("Part Number", value2);
							schModel.AddSchObject(param);
							break;
						case "type":
							param = CreateParameter("Type", value2);
							schModel.AddSchObject(param);
							break;
					}
				}
			}
		}

		/// <summary>
		/// Same scheme as the inductor, but only "tol" and "pwr" are kept, as Tolerance and Power
		/// Rating [W].
		/// </summary>
		void AddResistorParameters(SCHInstance inst, ISch_Implementation schModel)
		{
			var tokens = GetTokens(inst);
			if (tokens == null)
			{
				LogSectionHelper.AddError(LogSection, string.Format("Resistor {0} has no parameters! Could not create simulation data!", inst.GetAttribValue("InstName")));
				return;
			}

			ISch_Parameter param = CreateParameter("SubKind", "Resistor");
			schModel.AddSchObject(param);
			SCHSymAttr val;
			inst.Attribs.TryGetValue("Value", out val);
			param = CreateParameter("Value", val.Value);
			schModel.AddSchObject(param);

			//optional Parasitics
			SCHSymAttr att;
			inst.Attribs.TryGetValue("SpiceLine", out att);
			if (att != null)
			{
				var dataPairRegex = @"(?<=^[^""]*(?:""[^""]*""[^""]*)*) (?=(?:[^""]*""[^""]*"")*[^""]*$)";
				var spiceLines = System.Text.RegularExpressions.Regex.Split(att.Value, dataPairRegex);

				foreach (var sp2s in spiceLines)
				{
					if (!sp2s.Contains("="))
						continue;
					string name = sp2s.Substring(0, sp2s.IndexOf('='));
					string value2 = sp2s.Substring(sp2s.IndexOf('=') + 1);

					if (name == "tol")
					{
						ISch_Parameter tolPar = CreateParameter("Tolerance", value2);
						schModel.AddSchObject(tolPar);
					}
					if (name == "pwr")
					{
						ISch_Parameter pwrPar = CreateParameter("Power Rating [W]", value2);
						schModel.AddSchObject(pwrPar);
					}
				}
			}
		}

		/// <summary>
		/// Fills voltage-source parameters from v and v2 as split by FixupParams. Unlike current
		/// sources, an unknown keyword makes an Equation whose Value is the whole of v. AC, Cpar
		/// and Rser entries are read from v2, not from Value2. Example: Value "SINE(0 1 1k)" and
		/// Value2 "AC 1" give Sinusoidal with Offset 0, Amplitude 1 and Frequency 1k, then AC
		/// Magnitude 1.
		/// </summary>
		string AddVoltageParameters(SCHInstance inst, ISch_Implementation schModel, out string subkind)
		{
			String v;
			String v2;
			FixupParams(inst, out v, out v2);
			subkind = "";

			var tokens = GetTokens(v);
			if (tokens == null)
			{
				LogSectionHelper.AddError(LogSection, string.Format("Voltage source {0} has no parameters! Could not create simulation data!", inst.GetAttribValue("InstName")));
				subkind = "DC Source";
				ISch_Parameter p = CreateParameter("SubKind", subkind);
				schModel.AddSchObject(p);
				return "";
			}

			switch (tokens[0].ToUpper())
			{
				case "PULSE":
					subkind = "Pulse";
					ISch_Parameter param = CreateParameter("SubKind", subkind);
					schModel.AddSchObject(param);

					string[] pulseParamNames = { "Initial Value", "Pulsed Value", "Time Delay", "Rise Time", "Fall Time", "Pulse Width", "Period", "Phase" };

					FillParams(pulseParamNames, tokens, schModel);

					break;

				case "SINE":
					subkind = "Sinusoidal";
					param = CreateParameter("SubKind", subkind);
					schModel.AddSchObject(param);

					string[] sineParamNames = { "Offset", "Amplitude", "Frequency", "Delay", "Damping Factor", "Phase", "Ncycles", "AC Magnitude", "AC Phase" };
					FillParams(sineParamNames, tokens, schModel);
					break;

				case "EXP":
					subkind = "Exponential";
					param = CreateParameter("SubKind", subkind);
					schModel.AddSchObject(param);

					string[] expParamNames = { "Initial Value", "Pulsed Value", "Rise Delay Time", "Rise Time Constant", "Fall Delay Time", "Fall Time Constant", "AC Magnitude", "AC Phase" };
					FillParams(expParamNames, tokens, schModel);
					break;

				case "SFFM":
					subkind = "Single - Frequency FM";
					param = CreateParameter("SubKind", subkind);
					schModel.AddSchObject(param);

					string[] sffmParamNames = { "Offset", "Amplitude", "Carrier Frequency", "Modulation Index", "Signal Frequency" };
					FillParams(sffmParamNames, tokens, schModel);
					break;

				case "PWL":
					subkind = "Piecewise Linear";
					param = CreateParameter("SubKind", subkind);
					schModel.AddSchObject(param);

					FillPWLParams(schModel, tokens);
					break;

				case "PWL FILE":
					break;

				default:
					subkind = "Equation";

					//handle equation differently
					ISch_Parameter param1 = CreateParameter("SubKind", "Equation");
					schModel.AddSchObject(param1);
					param1 = CreateParameter("Value", v);
					schModel.AddSchObject(param1);
					break;
			}

			String param2 = tokens[0];

			// v2 holds what follows the waveform's ')', or the text after the first word when no
			// ')' is present.
			if (v2 != "")
			{
				var dataPairRegex = @"(?<=^[^""]*(?:""[^""]*""[^""]*)*) (?=(?:[^""]*""[^""]*"")*[^""]*$)";
				var spiceLines = System.Text.RegularExpressions.Regex.Split(v2.Trim(), dataPairRegex);

				foreach (var sp2s in spiceLines)
				{
					if (sp2s.Equals("AC", StringComparison.OrdinalIgnoreCase))
					{
						string[] s0 = { "AC Magnitude", "AC Phase" };
						// With two names, at most AC Magnitude is added, taken from index 1 of the
						// full split list.
						FillParams(s0, spiceLines, schModel);
						if (param2 == "")
							param2 = sp2s;
					}
					else if (sp2s.Contains("="))
					{
						string name = sp2s.Substring(0, sp2s.IndexOf('='));
						string value2 = sp2s.Substring(sp2s.IndexOf('=') + 1);

						// Unlike the current-source and passive helpers, these names are matched
						// ignoring case.
						if (name.Equals("Cpar", StringComparison.OrdinalIgnoreCase))
						{
							ISch_Parameter cpar = CreateParameter("Parallel Capacitance", value2);
							schModel.AddSchObject(cpar);
						}
						if (name.Equals("Rser", StringComparison.OrdinalIgnoreCase))
						{
							ISch_Parameter rser = CreateParameter("Series Resistance", value2);
							schModel.AddSchObject(rser);
						}
					}
				}
			}

			return param2;
		}

		/// <summary>
		/// Joins every token after the keyword with single spaces into one parameter: PWL 0 0 1m 5
		/// becomes "0 0 1m 5".
		/// </summary>
		private void FillPWLParams(ISch_Implementation schModel, string[] tokens)
		{
			string timeValuePairs = "";

			for (int i = 1; i < tokens.Length; i++)
				timeValuePairs += tokens[i] + " ";

			ISch_Parameter param = CreateParameter("Time-Value Pairs", timeValuePairs.Trim());
			schModel.AddSchObject(param);
		}

		/// <summary>
		/// Tells whether path resolves inside folder; a null or empty folder means the current
		/// directory. The trailing separator makes a sibling such as models2 fail the prefix test
		/// for models. The comparison ignores case.
		/// </summary>
		private static bool IsPathInFolder(string folder, string path)
		{
			string baseFull = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
			if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
				baseFull += Path.DirectorySeparatorChar;
			return Path.GetFullPath(path).StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Builds an alternation of the escaped base tokens, in which only keep is a lookahead and
		/// so stays at the start of its piece. Every other token is cut out. Matching is
		/// case-sensitive, and empty pieces are dropped.
		/// </summary>
		private string[] SplitDirectives(string value, string keep)
		{
			// Splits on the directive tokens, keeping the given keyword at the start of its piece.
			string pattern = string.Join("|", baseTokens.Select(tok => tok == keep ? "(?=" + Regex.Escape(tok) + ")" : Regex.Escape(tok)));
			return Regex.Split(value, pattern).Where(part => part != "").ToArray();
		}

		/// <summary>
		/// Handles dot directives. .MODEL and .SUBCKT texts are written to separate files named
		/// after each definition, and the unchanged label is returned. Other dot texts get a ".NSX"
		/// header line and a half-size font, and a text frame over the label's bounds is returned
		/// instead. A text without a space returns the label untouched.
		/// </summary>
		private ISch_GraphicalObject HandleGeneralParameters(SCHText text, ISch_Label schText)
		{
			String[] s = text.Value.Split(new char[] { ' ' }, 2);
			if (s.Length < 2)
				return schText;

			switch (s[0].ToUpper())
			{
				case ".MODEL":
					{
						Action<string> StoreSimulationModelData = (data) =>
						{
							// The data is split into at most three parts; the second word is the
							// model name, which becomes the file name with the .MDL extension.
							string[] s1 = data.Split(new char[] { ' ' }, 3);
							string modelFolder = Path.GetDirectoryName(GetDestFileName(null));
							string filename = Path.Combine(modelFolder, Path.ChangeExtension(s1[1], ".MDL"));
							// Names that resolve outside the destination folder, such as ones
							// climbing with "..", are logged and not written.
							if (!IsPathInFolder(modelFolder, filename))
							{
								LogSectionHelper.AddError(LogSection, String.Format("Invalid model file name : {0}\n for part {1}", filename, s1[1]));
							}
							else if (!File.Exists(filename))
							{
								// Only new files are written; an existing file with the same name
								// is kept and an error is logged.
								StreamWriter sw = File.CreateText(filename);
								//Swap μ for u
								sw.WriteLine(data.Replace('µ', 'u'));
								sw.Flush();
								sw.Close();
								Project.WSMProject?.DM_AddSourceDocument(filename);
							}
							else
							{
								LogSectionHelper.AddError(LogSection, String.Format("Could not overwrite model file : {0}\n for part {1}", filename, s1[1]));
							}
						};

						// Splitting on the directive tokens keeps each ".MODEL" keyword at the
						// start of its piece. Pieces are joined until the next model begins.
						String[] s1 = SplitDirectives(text.Value, ".MODEL");
						// Example: raw text ".MODEL A D" backslash-n ".MODEL B D" splits into two
						// pieces, each starting with .MODEL, so two files are written. Non-model
						// pieces are appended to the current model with no separator.
						String data1 = "";

						foreach (string s2 in s1)
						{
							if (s2.ToUpper().StartsWith(".MODEL"))
							{
								if (data1 != "")
								{
									StoreSimulationModelData(data1);
									data1 = "";
								}

								data1 = s2;
							}
							else
							{
								data1 = data1 + s2;
							}
						}

						if (data1 != "")
							StoreSimulationModelData(data1);
						break;
					}
				case ".SUBCKT":
					{ //Multiple SubCkts can be listed, the simulator will use the "last" as the definition preforming overrides. Need to rip these out to separate files.
						Action<string> StoreSimulationModelData = (data) =>
						{
							string[] s1 = data.Split(new char[] { ' ' }, 3);
							string modelFolder = Path.GetDirectoryName(GetDestFileName(null));
							// Same steps as the .MODEL writer, but the file gets the .SUBCKT
							// extension.
							string filename = Path.Combine(modelFolder, Path.ChangeExtension(s1[1], ".SUBCKT"));
							if (!IsPathInFolder(modelFolder, filename))
							{
								LogSectionHelper.AddError(LogSection, String.Format("Invalid model file name : {0}\n for part {1}", filename, s1[1]));
							}
							else if (!File.Exists(filename))
							{
								StreamWriter sw = File.CreateText(filename);
								//Swap μ for u
								sw.WriteLine(data.Replace('µ', 'u'));
								sw.Flush();
								sw.Close();
								Project.WSMProject?.DM_AddSourceDocument(filename);
							}
							else
							{
								LogSectionHelper.AddError(LogSection, String.Format("Could not overwrite model file : {0}\n for part {1}", filename, s1[1]));
							}
						};

						// Each piece is followed by a line break, so ".SUBCKT X a b", "R1 a b 1k"
						// and ".ENDS" become three lines of one file.
						String[] s1 = SplitDirectives(text.Value, ".SUBCKT");
						String data1 = "";

						foreach (string s2 in s1)
						{
							if (s2.ToUpper().StartsWith(".SUBCKT"))
							{
								if (data1 != "")
								{
									StoreSimulationModelData(data1);
									data1 = "";
								}
								data1 = s2 + "\n";
							}
							else
							{
								data1 = data1 + s2 + "\n";
							}
						}

						if (data1 != "")
							StoreSimulationModelData(data1);
						break;
					}
				default:
					if (s[0].ToUpper().StartsWith("."))
					{
						ISch_TextFrame tf = ISch_ServerInterfaceHelper.SchObjectFactory(GlobalVars.SCHServer, TObjectId.eTextFrame, TObjectCreationMode.eCreate_Default) as ISch_TextFrame;
						//Create textframe to hold this content too. parsing later will only allow one text per sheet since it's all NSX
						string txText = schText.GetState_Text();
						// Prefixes ".NSX" and a line break, and swaps the micro sign for u, in the
						// label itself as well as the frame text.
						txText = ".NSX\n" + txText.Replace('µ', 'u');
						schText.SetState_Text(txText);
						schText.SetState_FontId(ISch_ServerInterfaceHelper.GetState_FontManager(GlobalVars.SCHServer).GetFontID(CalcFontSize(text.FontSize) / 2, 0, false, false, true, false, BasicFontName));
						schText.SetState_xSizeySize();
						tf.SetState_Text(txText);
						// The label is resized first, so the frame spans its full bounding
						// rectangle at the halved font size.
						tf.SetState_Location(schText.BoundingRectangle_Full().Location1);
						tf.SetState_Corner(schText.BoundingRectangle_Full().Location2);
						tf.SetState_TextMargin(10);
						tf.SetState_ShowBorder(true);
						tf.SetState_xSizeySize();

						return tf;
					}
					else
						break;
			}
			return schText;
		}
	}
}
