/*
 * Loads a version 4 binary schematic sheet from the serializer, reading it strictly in stream
 * order and applying each value to the sheet. Run reads a header and a progress weight, then the
 * sections in order. The first holds fonts, a component cache, sheet settings and the top-level
 * objects. The second holds per-component part fields, cache details, reference-zone and template
 * settings, and junction locks. An optional extra object group and optional component unique IDs
 * follow; each of these later sections stops at end of stream, so shorter files still load.
 * Objects are built through CreateObject, directive records become parameter sets of hidden rule
 * parameters, and an optional event handler can supply objects and hear of destroyed, imported and
 * listed objects.
 */
using SCHInterfaces;
using System;
using Melnotro.Sch.DataModel.Events;
using Melnotro.Sch.DataModel.FileFormats;
using Melnotro.Sch.DataModel.FontManager;
using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.DataModel.Mapper;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Objects;
using rt_basic;
using Rt_Schematic;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.ImportExport
{
	public class SchDataImporterSheetV4Binary : SchDataImporterLibraryV4
	{
		/// <summary>
		/// Same object the base constructor receives, kept with its sheet type so sheet-level
		/// setters can be called throughout the import.
		/// </summary>
		private ISchDataSheet sheet;

		public SchDataImporterSheetV4Binary(ISchDataSheet sheet, string fileName, ISchDataSerializer serializer, IDataModelEventHandler eventHandler)
			: base(sheet, fileName, serializer, eventHandler)
		{

			this.sheet = sheet;
		}

		/// <summary>
		/// The sections must run in this order because each reads the next bytes of one sequential
		/// stream. The header string is read only to move past it; the weight sets the progress
		/// total that the UpdateStatus calls add to, and the finally block closes the status even
		/// when a read throws.
		/// </summary>
		public override void Run()
		{
			sheet.SetDataFormat(FileFormatUtils.GetDataFormatByParameters(base.Serializer.GetSerializerType(), GetVersion()));
			string header = string.Empty;
			base.Serializer.Import_String(ref header, "HEADER");
			int weight = 0;
			base.Serializer.Import_LongInt(ref weight, "Weight");
			InitializeStatus(GetStatusString(), weight);
			try
			{
				ISchDataObjectList componentCache;
				ImportComponentsV1(out componentCache);
				ImportComponentsV2(componentCache);
				ImportComponentsV3();
				ImportComponentsV4();
				// Runs after every section, so the handler receives the cache and the sheet with
				// all imported data applied.
				UpdateComponentList(componentCache);
				sheet.ResetPartsGeneralField();
				UpdateObjectAfterImport(sheet);
				sheet.SetDisplayUnit(TUnit.eMil);
			}
			finally
			{
				FinalizeStatus();
			}
		}

		/// <summary>
		/// Reads the first section in a fixed field order, where a skipped or extra read would
		/// shift every later field. The font table comes first, then the component cache, then the
		/// sheet settings, and last the top-level objects.
		/// </summary>
		private void ImportComponentsV1(out ISchDataObjectList cache)
		{
			SchDataImporterExporterUtils.ImportFontTableV40(base.Serializer);
			cache = ImportComponentCache();
			ImportNameAddressParameters();
			bool hotSpotGridOn = false;
			// The first, unnamed boolean goes into the same variable and is overwritten by
			// HotSpotGridOn, so only the second value can reach the sheet.
			base.Serializer.Import_Boolean(ref hotSpotGridOn, string.Empty);
			base.Serializer.Import_Boolean(ref hotSpotGridOn, "HotSpotGridOn");
			int hotSpotGridSize = 0;
			base.Serializer.Import_Coord(ref hotSpotGridSize, "HotSpotGridSize");
			// A size of zero or less leaves the sheet's hot-spot grid untouched, including its on
			// flag. Sizes 1000000 and 800000 become 400000; any other positive size, such as
			// 500000, is kept as read.
			if (hotSpotGridSize > 0)
			{
				sheet.SetHotSpotGridOn(hotSpotGridOn);
				hotSpotGridSize = (((hotSpotGridSize == 1000000) || (hotSpotGridSize == 800000)) ? 400000 : hotSpotGridSize);
				sheet.SetHotSpotGridSize(hotSpotGridSize);
			}

			// This early style byte is held back and, when nonzero, overrides the later SheetStyle
			// value at the end of this method; an early 3 and a later 1 leave the sheet with style
			// 3.
			byte legacySheetStyle = 0;
			base.Serializer.Import_Byte(ref legacySheetStyle, "SheetStyle");
			// Reserved values are read only to move the stream past them.
			byte reserved1 = 0;
			base.Serializer.Import_Byte(ref reserved1, "Reserved1");
			int systemFont = 0;
			base.Serializer.Import_ShortInt(ref systemFont, "SystemFont");
			// Zero is kept; any other font number is mapped through the font manager's translator.
			if (systemFont != 0)
			{
				systemFont = SchDataFontManager.Instance.GetFontIDInTranslator(systemFont);
			}

			// Two reserved ints follow and share one variable that is not read afterwards.
			int reserved = 0;
			base.Serializer.Import_LongInt(ref reserved, "Reserved2");
			base.Serializer.Import_LongInt(ref reserved, "Reserved3");
			TSheetDocumentBorderStyle borderStyle = TSheetDocumentBorderStyle.eSheetDocumentBorderStyleAnsi;
			base.Serializer.Import_SheetDocumentBorderStyle(ref borderStyle, "DocumentBorderStyle");
			sheet.SetDocumentBorderStyle(borderStyle);
			byte sheetStyle = 0;
			base.Serializer.Import_Byte(ref sheetStyle, "SheetStyle");
			sheet.SetSheetStyle((TSheetStyle)sheetStyle);
			TSheetOrientation orientation = TSheetOrientation.eLandscape;
			base.Serializer.Import_SheetOrientation(ref orientation, "WorkspaceOrientation");
			sheet.SetWorkspaceOrientation(orientation);
			bool borderOn = false;
			base.Serializer.Import_Boolean(ref borderOn, "BorderOn");
			sheet.SetBorderOn(borderOn);
			bool titleBlockOn = false;
			base.Serializer.Import_Boolean(ref titleBlockOn, "TitleBlockOn");
			sheet.SetTitleBlockOn(titleBlockOn);
			uint color = 0u;
			base.Serializer.Import_Color(ref color, string.Empty);
			sheet.SetColor(color);
			uint areaColor = 0u;
			base.Serializer.Import_Color(ref areaColor, "AreaColor");
			sheet.SetAreaColor(areaColor);
			bool snapGridOn = true;
			base.Serializer.Import_Boolean(ref snapGridOn, "SnapGridOn");
			sheet.SetSnapGridOn(snapGridOn);
			int snapGridSize = 10;
			base.Serializer.Import_Coord(ref snapGridSize, "SnapGridSize");
			sheet.SetSnapGridSize(snapGridSize);
			bool visibleGridOn = true;
			base.Serializer.Import_Boolean(ref visibleGridOn, "VisibleGridOn");
			sheet.SetVisibleGridOn(visibleGridOn);
			int visibleGridSize = 10;
			base.Serializer.Import_Coord(ref visibleGridSize, "VisibleGridSize");
			sheet.SetVisibleGridSize(visibleGridSize);
			int customX = 0;
			base.Serializer.Import_Coord(ref customX, "CustomX");
			sheet.SetCustomX(customX);
			int customY = 0;
			base.Serializer.Import_Coord(ref customY, "CustomY");
			sheet.SetCustomY(customY);
			bool useCustomSheet = true;
			base.Serializer.Import_Boolean(ref useCustomSheet, "UseCustomSheet");
			sheet.SetUseCustomSheet(useCustomSheet);
			if (legacySheetStyle != 0)
			{
				sheet.SetSheetStyle((TSheetStyle)legacySheetStyle);
			}

			// Top-level objects follow the settings and are read into the sheet until the end code
			// 255.
			ImportGroup(sheet);
		}

		/// <summary>
		/// Optional second section, present only when record code 203 follows; at end of stream or
		/// with another code it returns, having consumed that code byte. It reads one part record
		/// for each component in the order the first-level iterator yields the sheet's spatial
		/// objects; objects that are not components read nothing.
		/// </summary>
		private void ImportComponentsV2(ISchDataObjectList cache)
		{
			if (base.Serializer.Position() >= base.Serializer.Size())
			{
				return;
			}

			byte instruction = 0;
			base.Serializer.Import_Instruction(ref instruction, "RECORD");
			if (instruction != 203)
			{
				return;
			}

			SchDataIterator iterator = new SchDataIterator(sheet);
			iterator.SetDepth(TLookupDepth.eLookupFirstLevel);
			iterator.AddObjectIdFilter(SchDataConsts.SpatialObjectSet);
			foreach (ISchDataObject dataObject in iterator)
			{
				ISchDataComponent component = dataObject as ISchDataComponent;
				ImportPartDataV15(component);
			}

			// The cache details come after all part data and begin with their own 203 record.
			ImportComponentCacheV15(cache);
			bool referenceZonesOn = false;
			base.Serializer.Import_Boolean(ref referenceZonesOn, "ReferenceZonesOn");
			sheet.SetReferenceZonesOn(referenceZonesOn);
			int customXZones = 6;
			base.Serializer.Import_ShortInt(ref customXZones, "CustomXZones");
			sheet.SetCustomXZones(customXZones);
			int customYZones = 4;
			base.Serializer.Import_ShortInt(ref customYZones, "CustomYZones");
			sheet.SetCustomYZones(customYZones);
			int customMarginWidth = 20;
			base.Serializer.Import_Coord(ref customMarginWidth, "CustomMarginWidth");
			sheet.SetCustomMarginWidth(customMarginWidth);
			bool showTemplateGraphics = false;
			base.Serializer.Import_Boolean(ref showTemplateGraphics, "ShowTemplateGraphics");
			sheet.SetShowTemplateGraphics(showTemplateGraphics);
			string templateFileName = string.Empty;
			base.Serializer.Import_String(ref templateFileName, "TemplateFileName");
			sheet.SetTemplateFileName(templateFileName);
			// The closing instruction is read into the same variable and not checked.
			base.Serializer.Import_Instruction(ref instruction, "End");
			// A second pass over the same iterator reads one Locked flag per junction; components
			// and other objects cast to null here and read nothing.
			foreach (ISchDataObject dataObject in iterator)
			{
				ISchDataJunction junction = dataObject as ISchDataJunction;
				ImportJunctionDataV15(junction);
			}
		}

		/// <summary>
		/// Optional third section: with code 205 a further list of objects, ended by 255, is added
		/// to the sheet. Any other code is still consumed, so ImportComponentsV4 starts at the byte
		/// after it.
		/// </summary>
		private void ImportComponentsV3()
		{
			if (base.Serializer.Position() >= base.Serializer.Size())
			{
				return;
			}

			byte instruction = 0;
			base.Serializer.Import_Instruction(ref instruction, "RECORD");
			if (instruction == 205)
			{
				ImportGroup(sheet);
			}
		}

		/// <summary>
		/// Optional last section: with code 206 it reads one unique ID string per component, in the
		/// same iteration order as the part data.
		/// </summary>
		private void ImportComponentsV4()
		{
			if (base.Serializer.Position() >= base.Serializer.Size())
			{
				return;
			}

			byte instruction = 0;
			base.Serializer.Import_Instruction(ref instruction, "RECORD");
			if (instruction == 206)
			{
				SchDataIterator iterator = new SchDataIterator(sheet);
				iterator.SetDepth(TLookupDepth.eLookupFirstLevel);
				iterator.AddObjectIdFilter(SchDataConsts.SpatialObjectSet);
				foreach (ISchDataObject dataObject in iterator)
				{
					ISchDataComponent component = dataObject as ISchDataComponent;
					ImportUniqueIdDataV4(component);
				}
			}
		}

		/// <summary>
		/// Creates one empty component per count with binary code 42 and fills its header and body.
		/// The list is not added to the sheet; ImportComponentCacheV15 later addresses its entries
		/// by position, and Run hands it to the component-list update.
		/// </summary>
		private ISchDataObjectList ImportComponentCache()
		{
			SchDataObjectList list = new SchDataObjectList();
			int componentCount = 0;
			base.Serializer.Import_ShortInt(ref componentCount, "ComponentCount");
			for (int index = 0; index < componentCount; index++)
			{
				ISchDataComponent component = CreateObject(42) as ISchDataComponent;
				ImportComponentHeaderV10(component);
				ImportComponentBodyV10(component);
				list.Add(component);
			}

			return list;
		}

		/// <summary>
		/// Matches the i-th record to the component at position i of the first cache; a count of 3
		/// updates entries 0, 1 and 2. Entries that are not components are passed over without
		/// reading, and each processed component adds its full object count to progress.
		/// </summary>
		private void ImportComponentCacheV15(ISchDataObjectList cache)
		{
			byte instruction = 0;
			base.Serializer.Import_Instruction(ref instruction, "RECORD");
			if (instruction != 203)
			{
				return;
			}

			int componentCount = 0;
			base.Serializer.Import_ShortInt(ref componentCount, "ComponentCount");
			for (int index = 0; index < componentCount; index++)
			{
				ISchDataComponent component = cache.Get(index) as ISchDataComponent;
				if (component != null)
				{
					ImportComponentV15(component);
					UpdateStatus(component.CountAllLevels());
				}
			}
		}

		/// <summary>
		/// Null input returns before reading, which is how non-component objects from the iterator
		/// consume no bytes. Otherwise it reads colors and flags, then eight string parameters,
		/// each preceded by its own record byte.
		/// </summary>
		private void ImportPartDataV15(ISchDataComponent component)
		{
			if (component == null)
			{
				return;
			}

			byte instruction = 0;
			base.Serializer.Import_Instruction(ref instruction, "RECORD");
			uint areaColor = 0u;
			base.Serializer.Import_Color(ref areaColor, "AreaColor");
			component.SetAreaColor(areaColor);
			uint color = 0u;
			base.Serializer.Import_Color(ref color, "Color");
			component.SetColor(color);
			uint pinColor = 0u;
			base.Serializer.Import_Color(ref pinColor, "PinColor");
			component.SetPinColor(pinColor);
			bool overideColors = false;
			base.Serializer.Import_Boolean(ref overideColors, "OverideColors");
			component.SetOverideColors(overideColors);
			bool displayFieldNames = false;
			base.Serializer.Import_Boolean(ref displayFieldNames, "DisplayFieldNames");
			component.SetDisplayFieldNames(displayFieldNames);
			// The loop adds 8 to the index, so fields 1 to 8 become Part Field9 to Part Field16
			// with general fields 109 to 116; fieldIndex 3 gives Part Field11 and general field
			// 111.
			for (int fieldIndex = 1; fieldIndex <= 8; fieldIndex = fieldIndex + 1)
			{
				// The record byte before each field is read and not checked.
				instruction = 0;
				base.Serializer.Import_Instruction(ref instruction, "RECORD");
				ISchDataParameter parameter = CreateObject(41) as ISchDataParameter;
				FileFormat.ImportFromFile(base.Serializer, parameter);
				parameter.SetParamType(TParameterType.eParameterType_String);
				parameter.SetName("Part Field" + (fieldIndex + 8));
				parameter.SetGeneralField(100 + fieldIndex + 8);
				component.AddEx(parameter);
			}
		}

		/// <summary>
		/// Reads one Locked flag and adds the junction's object count to progress; null input reads
		/// nothing.
		/// </summary>
		private void ImportJunctionDataV15(ISchDataJunction junction)
		{
			if (junction == null)
			{
				return;
			}

			bool locked = false;
			base.Serializer.Import_Boolean(ref locked, "Locked");
			junction.SetLocked(locked);
			UpdateStatus(junction.CountAllLevels());
		}

		/// <summary>
		/// Null input reads nothing, so only components take a unique ID string from the stream.
		/// </summary>
		private void ImportUniqueIdDataV4(ISchDataComponent component)
		{
			if (component == null)
			{
				return;
			}

			string uniqueId = string.Empty;
			base.Serializer.Import_String(ref uniqueId, "UniqueID");
			component.SetUniqueId(uniqueId);
			UpdateStatus(component.CountAllLevels());
		}

		/// <summary>
		/// Reads records into the container until code 255, turning each code into an object
		/// through CreateObject. A code that yields no graphical object reads nothing more, and the
		/// loop moves to the next code. Parameter sets are read by the directive converters instead
		/// of the generic file format. Template objects are read in full, then destroyed instead of
		/// added.
		/// </summary>
		private void ImportGroup(ISchDataContainer container)
		{
			byte code = 0;
			while (true)
			{
				base.Serializer.Import_Instruction(ref code, "RECORD");
				if (code == 255)
				{
					break;
				}

				ISchDataGraphicalObject graphicalObject = CreateObject(code) as ISchDataGraphicalObject;
				if (graphicalObject != null)
				{
					if (graphicalObject.GetObjectID() == TObjectId.eParameterSet)
					{
						ImportAndConvertDirectives(code, graphicalObject as ISchDataParameterSet);
					}
					else
					{
						FileFormat.ImportFromFile(base.Serializer, graphicalObject);
					}

					UpdateStatus(graphicalObject.CountAllLevels());
					if (graphicalObject.GetObjectID() == TObjectId.eTemplate)
					{
						ISchDataObject dataObject = graphicalObject;
						graphicalObject = null;
						DestroyObject(ref dataObject);
					}
					else
					{
						container.AddEx(graphicalObject);
					}

					// Codes 39, 31 and 15 have their children stored right after them, read
					// recursively into the new object up to their own 255 code.
					if (IsGroupObject(code))
					{
						ImportGroup(graphicalObject);
					}
				}
			}
		}

		private bool IsGroupObject(byte code)
		{
			return (((code == 39) || (code == 31)) || (code == 15));
		}

		/// <summary>
		/// Reads a layout-directive record field by field and rebuilds it as a parameter set named
		/// Layout Directive, holding five hidden rule parameters at the record's location. The
		/// selection flag is read only to move past it.
		/// </summary>
		private void ConvertLayoutDirective(ISchDataParameterSet parameterSet)
		{
			int trackWidth = 0;
			base.Serializer.Import_ShortInt(ref trackWidth, "RoutingTrackWidth");
			int viaWidth = 0;
			base.Serializer.Import_ShortInt(ref viaWidth, "RoutingViaWidth");
			byte netTopology = 0;
			base.Serializer.Import_Byte(ref netTopology, "NetTopology");
			byte routingPriority = 0;
			base.Serializer.Import_Byte(ref routingPriority, "RoutingPriority");
			byte layer = 0;
			base.Serializer.Import_Byte(ref layer, "Layer");
			TLocation location = default(TLocation);
			location.X = 0;
			location.Y = 0;
			base.Serializer.Import_Coord(ref location.X, "Location.X");
			base.Serializer.Import_Coord(ref location.Y, "Location.Y");
			parameterSet.SetLocation(location);
			uint color = 0u;
			base.Serializer.Import_Color(ref color, "Color");
			parameterSet.SetColor(color);
			bool selection = false;
			base.Serializer.Import_Boolean(ref selection, "Selection");
			parameterSet.SetName("Layout Directive");
			AddRoutingTrackWidthDirectiveParameter(parameterSet, location, trackWidth);
			AddRoutingViaWidthDirectiveParameter(parameterSet, location, viaWidth);
			AddNetTopologyDirectiveParameter(parameterSet, location, (SCHInterfaces.TNetTopology)netTopology);
			AddRoutingPriorityDirectiveParameter(parameterSet, location, (SCHInterfaces.TRoutePriority)routingPriority);
			AddRoutingLayerDirectiveParameter(parameterSet, location, (TSignalLayer)layer);
		}

		/// <summary>
		/// Each simulation converter reads a location, a color and a selection flag, then one
		/// dynamic string, and stores that string as a single hidden parameter; here it is kept
		/// under the name Probe.
		/// </summary>
		private void ConvertSimulationProbe(ISchDataParameterSet parameterSet)
		{
			TLocation location = default(TLocation);
			location.X = 0;
			location.Y = 0;
			base.Serializer.Import_Coord(ref location.X, "Location.X");
			base.Serializer.Import_Coord(ref location.Y, "Location.Y");
			parameterSet.SetLocation(location);
			uint color = 0u;
			base.Serializer.Import_Color(ref color, "Color");
			parameterSet.SetColor(color);
			bool selection = false;
			base.Serializer.Import_Boolean(ref selection, "Selection");
			string name = string.Empty;
			base.Serializer.Import_DynamicString(ref name, "Name");
			parameterSet.SetName("Simulation Probe");
			AddDirectiveParameter(TParameterType.eParameterType_String, "Probe", name, string.Empty, location, parameterSet);
		}

		/// <summary>
		/// Same record layout as the probe; the string is kept under the name Stimulus.
		/// </summary>
		private void ConvertSimulationStimulus(ISchDataParameterSet parameterSet)
		{
			TLocation location = default(TLocation);
			location.X = 0;
			location.Y = 0;
			base.Serializer.Import_Coord(ref location.X, "Location.X");
			base.Serializer.Import_Coord(ref location.Y, "Location.Y");
			parameterSet.SetLocation(location);
			uint color = 0u;
			base.Serializer.Import_Color(ref color, "Color");
			parameterSet.SetColor(color);
			bool selection = false;
			base.Serializer.Import_Boolean(ref selection, "Selection");
			string code = string.Empty;
			base.Serializer.Import_DynamicString(ref code, "Code");
			parameterSet.SetName("Simulation Stimulus");
			AddDirectiveParameter(TParameterType.eParameterType_String, "Stimulus", code, string.Empty, location, parameterSet);
		}

		/// <summary>
		/// Same record layout as the probe; the string is kept under the name Column in a set named
		/// Test Vector.
		/// </summary>
		private void ConvertSimulationVector(ISchDataParameterSet parameterSet)
		{
			TLocation location = default(TLocation);
			location.X = 0;
			location.Y = 0;
			base.Serializer.Import_Coord(ref location.X, "Location.X");
			base.Serializer.Import_Coord(ref location.Y, "Location.Y");
			parameterSet.SetLocation(location);
			uint color = 0u;
			base.Serializer.Import_Color(ref color, "Color");
			parameterSet.SetColor(color);
			bool selection = false;
			base.Serializer.Import_Boolean(ref selection, "Selection");
			string column = string.Empty;
			base.Serializer.Import_DynamicString(ref column, "Column");
			parameterSet.SetName("Test Vector");
			AddDirectiveParameter(TParameterType.eParameterType_String, "Column", column, string.Empty, location, parameterSet);
		}

		/// <summary>
		/// Codes 24, 21, 20 and 19 choose the converter; any other code that yields a parameter set
		/// reads no fields here. The import event is raised for every parameter set either way.
		/// </summary>
		private void ImportAndConvertDirectives(byte code, ISchDataParameterSet parameterSet)
		{
			switch (code)
			{
				case 24:
					ConvertLayoutDirective(parameterSet);
					break;
				case 21:
					ConvertSimulationStimulus(parameterSet);
					break;
				case 20:
					ConvertSimulationVector(parameterSet);
					break;
				case 19:
					ConvertSimulationProbe(parameterSet);
					break;
			}

			UpdateObjectAfterImport(parameterSet);
		}

		/// <summary>
		/// When a handler is present and accepts event 6, the object it placed in the event is
		/// used; otherwise the object comes from the binary-code factory, using the sheet's unit
		/// system.
		/// </summary>
		private ISchDataObject CreateObject(int binCode)
		{
			if (EventHandler != null)
			{
				SchDataDataObjectCreatingEvent creatingEvent = new SchDataDataObjectCreatingEvent(binCode, SchDataUtils.GetUnitSystem(sheet), null);
				if (EventHandler.HandleEvent(6, creatingEvent))
				{
					return creatingEvent.GetDataObject();
				}
			}

			return FileFormatUtils.CreateObjectByBinaryCode(binCode, SchDataUtils.GetUnitSystem(sheet));
		}

		/// <summary>
		/// Sends event 7 with the object when a handler is present, then clears the caller's
		/// reference in every case.
		/// </summary>
		private void DestroyObject(ref ISchDataObject dataObject)
		{
			if (EventHandler != null)
			{
				SchDataDataObjectDestroyingEvent destroyingEvent = new SchDataDataObjectDestroyingEvent(dataObject);
				EventHandler.HandleEvent(7, destroyingEvent);
			}

			dataObject = null;
		}

		/// <summary>
		/// Raises event 8 with the object, the sheet's unit system and its minor version; without a
		/// handler nothing happens.
		/// </summary>
		private void UpdateObjectAfterImport(ISchDataObject obj)
		{
			if (EventHandler == null)
			{
				return;
			}

			SchDataDataObjectImportExportEvent importEvent = new SchDataDataObjectImportExportEvent(obj, SchDataUtils.GetUnitSystem(sheet), sheet.GetMinorVersion());
			EventHandler.HandleEvent(8, importEvent);
		}

		/// <summary>
		/// Sends the cache list and the sheet with event 15; without a handler the cache is not
		/// used after Run.
		/// </summary>
		private void UpdateComponentList(ISchDataObjectList componentList)
		{
			if (EventHandler == null)
			{
				return;
			}

			SchDataUpdateComponentListEvent updateEvent = new SchDataUpdateComponentListEvent(componentList, sheet);
			EventHandler.HandleEvent(15, updateEvent);
		}

		/// <summary>
		/// The path is reduced to its file name; a path ending in Main.SchDoc gives Loading
		/// Main.SchDoc (Version 4.0).
		/// </summary>
		private string GetStatusString()
		{
			return "Loading " + System.IO.Path.GetFileName(FileName) + " (Version 4.0)";
		}

		/// <summary>
		/// Creates a parameter with code 41, marks it hidden, moves it to the directive's location
		/// and adds it to the set, with the description stored beside the rule value.
		/// </summary>
		private ISchDataParameter AddDirectiveParameter(TParameterType type, string name, string value, string description, TLocation location, ISchDataParameterSet parameterSet)
		{
			ISchDataParameter parameter = CreateObject(41) as ISchDataParameter;
			parameter.SetParamType(type);
			parameter.SetName(name);
			parameter.SetText(value);
			parameter.SetDescription(description);
			parameter.SetIsHidden(true);
			parameter.MoveToXY(location.X, location.Y);
			parameterSet.AddEx(parameter);
			return parameter;
		}

		/// <summary>
		/// The rule value is a chain of KEY{}value pairs joined by []. One width fills the minimum,
		/// maximum and preferred limits, each with a mil suffix; a width of 12 gives
		/// MAXLIMIT{}12mil, MINLIMIT{}12mil and PREFEREDWIDTH{}12mil.
		/// </summary>
		private void AddRoutingTrackWidthDirectiveParameter(ISchDataParameterSet parameterSet, TLocation location, int width)
		{
			string widthText = width.ToString();
			string name = "Rule";
			string value = "RULEKIND{}" + "Width" + "[]NETSCOPE{}" + "DifferentNets" + "[]LAYERKIND{}" + "SameLayer" + "[]NAME{}" + "Schematic Width Constraint" + "[]MAXLIMIT{}" + widthText + "mil" + "[]MINLIMIT{}" + widthText + "mil" + "[]PREFEREDWIDTH{}" + widthText + "mil" + "[]PcbType{}" + "CylelorPcb";
			string description = $"Width Constraint [Pref Width = {widthText}mil    Min Width = {widthText}mil    Max Width = {widthText}mil]";
			AddDirectiveParameter(TParameterType.PARAM_AUTO, name, value, description, location, parameterSet);
		}

		private void AddRoutingViaWidthDirectiveParameter(ISchDataParameterSet parameterSet, TLocation location, int width)
		{
			// The via size is the width minus 20, floored at zero; a width of 50 gives 30 and a
			// width of 10 gives 0. That one number fills every size and hole field.
			string widthText = System.Math.Max(width - 20, 0).ToString();
			string name = "Rule";
			string value = "RULEKIND{}" + "RoutingVias" + "[]NETSCOPE{}" + "DifferentNets" + "[]LAYERKIND{}" + "SameLayer" + "[]NAME{}" + "Schematic Routing Via Style" + "[]HOLEWIDTH{}" + widthText + "mil" + "[]WIDTH{}" + widthText + "mil" + "[]VIASTYLE{}" + "Through Hole" + "[]MINHOLEWIDTH{}" + widthText + "mil" + "[]MINWIDTH{}" + widthText + "mil" + "[]MAXHOLEWIDTH{}" + widthText + "mil" + "[]MAXWIDTH{}" + widthText + "mil" + "[]PcbType{}" + "CylelorPcb";
			string description = $"Routing Via Style [Pref Size = {widthText}mil    Pref Hole Size = {widthText}mil]";
			AddDirectiveParameter(TParameterType.PARAM_AUTO, name, value, description, location, parameterSet);
		}

		private void AddNetTopologyDirectiveParameter(ISchDataParameterSet parameterSet, TLocation location, SCHInterfaces.TNetTopology netTopology)
		{
			string name = "Rule";
			// The topology value indexes both the rule string table and the description table.
			string value = "RULEKIND{}" + "RoutingTopology" + "[]NETSCOPE{}" + "DifferentNets" + "[]LAYERKIND{}" + "SameLayer" + "[]NAME{}" + "Schematic Routing Topology" + "[]TOPOLOGY{}" + SCHInterfaces.Consts.cNetTopologyStrings[netTopology] + "[]PcbType{}" + "CylelorPcb";
			string description = "Routing Topology [" + SCHInterfaces.Consts.cNetTopologyDescStrings[netTopology] + "]";
			AddDirectiveParameter(TParameterType.eParameterType_String, name, value, description, location, parameterSet);
		}

		private void AddRoutingPriorityDirectiveParameter(ISchDataParameterSet parameterSet, TLocation location, SCHInterfaces.TRoutePriority priority)
		{
			// Inverts the priority against the member that Enum.GetValues lists last; if that
			// member's value were 4, a priority of 1 would give 3.
			string priorityText = ((int)System.Linq.Enumerable.Last(System.Linq.Enumerable.Cast<SCHInterfaces.TRoutePriority>(System.Enum.GetValues(typeof(SCHInterfaces.TRoutePriority)))) - (int)priority).ToString();
			string name = "Rule";
			string value = "RULEKIND{}" + "RoutingPriority" + "[]NETSCOPE{}" + "DifferentNets" + "[]LAYERKIND{}" + "SameLayer" + "[]NAME{}" + "Schematic Routing Priority" + "[]ROUTINGPRIORITY{}" + priorityText + "[]PcbType{}" + "CylelorPcb";
			string description = "Routing Priority [Priority = " + priorityText + "]";
			AddDirectiveParameter(TParameterType.eParameterType_String, name, value, description, location, parameterSet);
		}

		private void AddRoutingLayerDirectiveParameter(ISchDataParameterSet parameterSet, TLocation location, TSignalLayer layer)
		{
			string name = "Rule";
			string value = string.Empty;
			// The top layer gets TRUE alone; any other layer sets the top layer to FALSE and adds
			// its own name with True.
			if (layer == TSignalLayer.eTopSignalLayer)
			{
				value = "RULEKIND{}" + "RoutingLayers" + "[]NETSCOPE{}" + "DifferentNets" + "[]LAYERKIND{}" + "SameLayer" + "[]NAME{}" + "Schematic Routing Layers" + "[]" + SCHInterfaces.Consts.cSignalLayerStrings[TSignalLayer.eTopSignalLayer] + "{}" + "TRUE" + "[]PcbType{}" + "CylelorPcb";
			}
			else
			{
				value = "RULEKIND{}" + "RoutingLayers" + "[]NETSCOPE{}" + "DifferentNets" + "[]LAYERKIND{}" + "SameLayer" + "[]NAME{}" + "Schematic Routing Layers" + "[]" + SCHInterfaces.Consts.cSignalLayerStrings[TSignalLayer.eTopSignalLayer] + "{}" + "FALSE" + "[]" + SCHInterfaces.Consts.cSignalLayerStrings[layer] + "{}" + "True" + "[]PcbType{}" + "CylelorPcb";
			}

			string description = string.Empty;
			if (layer == TSignalLayer.eTopSignalLayer)
			{
				description = "Routing Layers [" + "TopLayer" + " - " + "Enabled";
			}
			else
			{
				description = "Routing Layers [" + "TopLayer" + " - " + "Disabled";
			}

			// The description names only top and bottom: bottom shows enabled just for the bottom
			// layer, so any other non-top layer shows both disabled.
			if (layer == TSignalLayer.eBottomSignalLayer)
			{
				description += " BottomLayer - Enabled]";
			}
			else
			{
				description += " BottomLayer - Disabled]";
			}

			AddDirectiveParameter(TParameterType.eParameterType_String, name, value, description, location, parameterSet);
		}
	}
}
