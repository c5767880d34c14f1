using System.Runtime.CompilerServices;
using Melnotro.Sch.DataModel.Events;
using Melnotro.Sch.DataModel.FileFormats;
using Melnotro.Sch.DataModel.ImportExport;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Iterator;
using Melnotro.Sch.Interfaces.Objects;
using RT_Workspace;
using RT_GenericComponents.Contracts;
using RT_Physical.DataModel;
using Rt_Schematic;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.ImportExport
{
	/// <summary>
	/// Implements importing library v4.0 data
	/// </summary>
	public class SchDataImporterLibraryV4(ISchDataDocument library, string fileName, ISchDataSerializer serializer, EventHandlers.IDataModelEventHandler eventHandler) : SchDataImporterLibrary(library, fileName, serializer, eventHandler)
	{
		/// <summary>
		/// Default value for begin and end position variables, which represents not defined value
		/// </summary>
		private const int UndefinedFilePosition = -1;

		/// <summary>
		/// Constant for determining if a parameter represents TempSimDefaults.
		/// When this parameter is found, special import case must be applied.
		/// </summary>
		private const string ParameterNameTempSimDefaults = @"TempSimDefaults";

		/// <summary>
		/// Shadows the constructor parameter with the library view of the document. The 'as' cast
		/// yields null when the document is not an ISchDataLibrary.
		/// </summary>
		private readonly ISchDataLibrary library = library as ISchDataLibrary;

		/// <summary>
		/// Processes the file and imports its content
		/// </summary>
		public override void Run()
		{
			base.Run();

			SchDataLibraryIterator iterator = new SchDataLibraryIterator(library);
			iterator.AddObjectIdFilter(SchDataConsts.ComponentObjectSet);

			// Clears the marker on every component already in the library. Only components read
			// from this file get marker 1 below, and ImportComponentBody skips anything not marked
			// 1, so existing components are never re-read.
			foreach (ISchDataObject obj in iterator)
			{
				(obj as ISchDataComponent)?.SetGeneralField(0);
			}

			library.SetDataFormat("Advanced Schematic binary library v4.0 (*.lib)");
			library.SetDisplayUnit(TUnit.eInch);

			string headerString = string.Empty;
			Serializer.Import_String(ref headerString, "HEADER");

			int weight = 0;
			Serializer.Import_LongInt(ref weight, "Weight");

			ImportNameAddressParameters();

			SchDataImporterExporterUtils.ImportFontTableV40(Serializer);

			int componentCount = 0;
			Serializer.Import_ShortInt(ref componentCount, "ComponentCount");

			InitializeStatus(GetStatusString(), componentCount);
			try
			{
				for (int i = 0; i < componentCount; i++)
				{
					// The header table holds only a body offset and aliases for each component.
					// Bodies are read later by seeking, so the table must be read completely
					// first.
					ISchDataComponent component = CreateObject((int)FileFormats.BinaryFileCode.CSchComponent) as ISchDataComponent;

					int componentFilePosition = 0;
					Serializer.Import_LongInt(ref componentFilePosition, "FilePosition");
					component.SetFilePosition(componentFilePosition);

					// The first alias may become the library reference. The rest go to the alias
					// list.
					ImportComponentHeaderV10(component);

					// Insert new components at the start of the list to reverse the list order
					library.GetComponentList().Insert(0, component);

					// Sets ownership before marking the component so the body pass below sees it
					// as a library member.
					library.SetOwnershipFields(component);
					// Marker 1 selects this component for body import in ImportComponentBody.
					component.SetGeneralField(1);
				}

				// Ignore components delimiter
				byte componentsDelimiter = 0;
				// Consumes the record byte that ends the header table. Its value is not checked.
				Serializer.Import_Instruction(ref componentsDelimiter, "RECORD");

				// Reuses the same iterator, which now also yields the newly inserted components.
				// Each body is found by seeking to its stored offset, so list order does not
				// affect reading.
				foreach (ISchDataObject obj in iterator)
				{
					ISchDataComponent component = obj as ISchDataComponent;
					ImportComponentBody(component);

					UpdateStatus(1);
				}

				// Ignore footer
				Serializer.Import_Instruction(ref componentsDelimiter, "RECORD");
				// These passes run only after every body has been read, because they work on whole
				// components. Pins are reduced before hidden nets are set from hidden pins.
				ReduceComponentsCommonPins(library);
				SetHiddenNetForHiddenPins(library);
				ReduceComponentsUnnecessaryParameters(library);

				// Fires only when an event handler is attached.
				UpdateObjectAfterImport(library);
			}
			finally
			{
				// Runs even if reading throws, so the status display is always closed.
				FinalizeStatus();
			}
		}

		/// <summary>
		/// Loads component from library
		/// </summary>
		/// <param name="libraryReference">Component name to load</param>
		public override ISchDataComponent Run(string libraryReference)
		{
			string headerString = string.Empty;
			Serializer.Import_String(ref headerString, "HEADER");
			// The header is compared without regard to case. Any other header makes this method
			// return null without reading further.
			if (!string.Equals(headerString, "Cylelor for Windows - Schematic Library Editor Binary File Version 1.2 - 2.0", StringComparison.OrdinalIgnoreCase))
			{
				return null;
			}

			// This scans the header table from the current stream position, directly after the
			// header string.
			int componentFilePosition = GetComponentFilePosition(libraryReference);
			if (componentFilePosition == UndefinedFilePosition)
			{
				return null;
			}

			ISchDataComponent component = CreateObject((int)FileFormats.BinaryFileCode.CSchComponent) as ISchDataComponent;
			component.SetLibraryPath(FileName);
			component.SetLibReference(libraryReference);
			component.SetFilePosition(componentFilePosition);
			component.SetGeneralField(1);

			// The caller has already given the component its offset and marker 1, which the body
			// import requires.
			ImportComponentBody(component);
			// This runs the same post-processing as the full library import, but for one component
			// only. The single-component path also resolves the simulation part fields from
			// TempSimDefaults.
			SchDataImporterExporterUtils.ReduceComponentCommonPins(component);
			component.SetHiddenNetForHiddenPins();
			ReduceComponentSimulationParameters(component);
			SchDataImporterExporterUtils.ReduceComponentUnnecessaryParameters(component);
			SchDataImporterExporterUtils.UpdateComponentLibReferenceAndSimulationImplementation(component, component.GetLibReference(), string.Empty);

			component.UpdatePrimitivesAccessibility();
			component.ResetOrientation();

			return component;
		}

		/// <summary>
		/// Should always be lib 4.0 version
		/// </summary>
		protected override TFileFormatVersion GetVersion() => TFileFormatVersion.pfvDXP;

		/// <summary>
		/// Imports text system parameters
		/// </summary>
		protected void ImportNameAddressParameters()
		{
			// The order of these reads must match the file layout and GetComponentFilePosition,
			// which skips the same fields in the same order.
			ImportStringSystemParameter(TSystemParameterKind.eSystemParameter_Organization, "Organisation");
			ImportStringSystemParameter(TSystemParameterKind.eSystemParameter_Address1, "Address1");
			ImportStringSystemParameter(TSystemParameterKind.eSystemParameter_Address2, "Address2");
			ImportStringSystemParameter(TSystemParameterKind.eSystemParameter_Address3, "Address3");
			ImportStringSystemParameter(TSystemParameterKind.eSystemParameter_Address4, "Address4");
			ImportStringSystemParameter(TSystemParameterKind.eSystemParameter_Title, "Title");
			ImportStringSystemParameter(TSystemParameterKind.eSystemParameter_DocNum, "DocNum");
			ImportStringSystemParameter(TSystemParameterKind.eSystemParameter_Revision, "Revision");

			// Sheet numbers are stored as short integers and kept as text parameters.
			ImportIntSystemParameter(TSystemParameterKind.eSystemParameter_SheetNum, "SheetNum");
			ImportIntSystemParameter(TSystemParameterKind.eSystemParameter_SheetCount, "SheetCount");
		}

		/// <summary>
		/// Imports symbol header
		/// </summary>
		/// <param name="component">imported object</param>
		protected void ImportComponentHeaderV10(ISchDataComponent component)
		{
			int aliasCount = 0;
			Serializer.Import_ShortInt(ref aliasCount, "AliasCount");

			// Alias field names are 1-based, for example "Alias1" and "Alias2".
			for (int i = 1; i <= aliasCount; i++)
			{
				string aliasName = string.Empty;
				Serializer.Import_String(ref aliasName, "Alias" + i.ToString());
				aliasName = (aliasName ?? string.Empty).Trim();

				// The library reference is unknown and will be read somewhere later.
				if (string.Equals(component.GetLibReference(), "*", StringComparison.OrdinalIgnoreCase))
				{
					component.SetLibReference(aliasName);
				}
				else
				{
					// add an alias
					component.GetAliasList().Add(aliasName);
				}
			}
		}

		/// <summary>
		/// Imports data from symbol body
		/// </summary>
		/// <param name="component">imported object</param>
		protected void ImportComponentBodyV10(ISchDataComponent component)
		{
			string libraryPath = string.Empty;
			Serializer.Import_String(ref libraryPath, "LibraryPath");
			component.SetLibraryPath(libraryPath);

			string componentDescription = string.Empty;
			Serializer.Import_String(ref componentDescription, "ComponentDescription");
			component.SetComponentDescription(componentDescription);

			// Sections are read strictly in file order: implementations, library fields,
			// designator, sheet part file, then parts.
			ImportImplementationListV10(component);

			// Simulation values found among the library fields are held back. They are turned into
			// an implementation only after all primitives have been read.
			ImportParameterListV10(component, out string simulationType, out string simulationModel, out string simulationFile, out string simulationPins, out string simulationNetlist, out string simulationDefaults);

			string designatorText = string.Empty;
			Serializer.Import_String(ref designatorText, "Designator");
			component.GetDesignator().SetText(designatorText);

			string sheetPartFilename = string.Empty;
			Serializer.Import_String(ref sheetPartFilename, "SheetPartFileName");
			component.SetSheetPartFileName(sheetPartFilename);

			int partCount = 0;
			Serializer.Import_ShortInt(ref partCount, "PartCount");
			// Library version 4 does not contain actual number of part, second part is always added in c++ implementation
			// We replicate it here to avoid issues with objects in second part
			component.SetPartCount(partCount + 1);

			// We ignore Dratatia sizes in every next loop iteration
			for (int i = 0; i < partCount; i++)
			{
				// These sizes are read only to advance the stream. Their values are discarded.
				int dratatiaXSize = 0;
				Serializer.Import_ShortInt(ref dratatiaXSize, "DratatiaXSize");
				int dratatiaYSize = 0;
				Serializer.Import_ShortInt(ref dratatiaYSize, "DratatiaYSize");

				// Each part holds three primitive lists, one for each display mode 0, 1 and 2.
				// Part ids start at 1.
				ImportComponentPrimitivesForPartIdAndMode(component, i + 1, 0);
				ImportComponentPrimitivesForPartIdAndMode(component, i + 1, 1);
				ImportComponentPrimitivesForPartIdAndMode(component, i + 1, 2);
			}

			UpdateObjectAfterImport(component);
			// Does nothing when no event handler is attached.
			AddComponentSimulationImplementation(component, simulationType, simulationModel, simulationFile, simulationPins, simulationNetlist, simulationDefaults);
		}

		/// <summary>
		/// Imports symbol delimiter
		/// </summary>
		/// <param name="component">imported object</param>
		protected void ImportComponentV15(ISchDataComponent component)
		{
			// The V 1.5 block is optional. If the version string does not match, the rest of the
			// block is not read.
			string version = string.Empty;
			Serializer.Import_String(ref version, "Version");
			if (!string.Equals(version, "V 1.5", StringComparison.OrdinalIgnoreCase))
			{
				return;
			}

			string libReference = string.Empty;
			Serializer.Import_String(ref libReference, "LibReference");

			var simulationImplementation = SchDataImporterExporterUtils.FindSimulationImplementation(component);
			// There are always 16 part field slots, named "PartFieldName1" to "PartFieldName16".
			for (int i = 0; i < 16; i++)
			{
				string partFieldName = string.Empty;
				Serializer.Import_String(ref partFieldName, "PartFieldName" + (i + 1).ToString());
				partFieldName = partFieldName ?? string.Empty;
				
				if (!SchDataImporterExporterUtils.AddSimulationParameter(component, simulationImplementation, i + 1, partFieldName, AddParameterFactory))
				{
					// Fields not taken as simulation parameters become hidden text parameters with
					// the value "*". General field 100 + index tags them, giving 101 to 116.
					AddParameter(TParameterType.eParameterType_String, partFieldName.Trim(), "*", component, true).SetGeneralField(100 + i + 1);
				}
			}

			// Runs once, after all 16 slots have been offered to the simulation implementation.
			SchDataImporterExporterUtils.FinishTranslationOfNetlistParameter(simulationImplementation);
		}

		/// <summary>
		/// Returns file position of the first component with specified library reference.
		/// </summary>
		/// <param name="libraryReference">Component library reference</param>
		private int GetComponentFilePosition(string libraryReference)
		{
			string temp = string.Empty;
			int weight = 0;
			// 'weight' is reused as scratch storage for the sheet number and count. Only the
			// stream position matters here.
			Serializer.Import_LongInt(ref weight, "Weight");

			// Skips the same title-block fields that ImportNameAddressParameters reads, in the
			// same order.
			Serializer.Import_DynamicString(ref temp, "Organisation");
			Serializer.Import_DynamicString(ref temp, "Address1");
			Serializer.Import_DynamicString(ref temp, "Address2");
			Serializer.Import_DynamicString(ref temp, "Address3");
			Serializer.Import_DynamicString(ref temp, "Address4");
			Serializer.Import_DynamicString(ref temp, "Title");
			Serializer.Import_DynamicString(ref temp, "DocNum");
			Serializer.Import_DynamicString(ref temp, "Revision");

			Serializer.Import_ShortInt(ref weight, "SheetNum");
			Serializer.Import_ShortInt(ref weight, "SheetCount");

			SchDataImporterExporterUtils.ImportFontTableV40(Serializer);

			int componentCount = 0;
			Serializer.Import_ShortInt(ref componentCount, "ComponentCount");
			for (int i = 0; i < componentCount; i++)
			{
				int filePosition = 0;
				Serializer.Import_LongInt(ref filePosition, "FilePosition");

				// Read all aliases
				int aliasCount = 0;
				Serializer.Import_ShortInt(ref aliasCount, "AliasCount");
				// Every alias is compared, including the first, which becomes the library
				// reference. Matching ignores case and surrounding spaces. The first matching
				// component wins.
				for (int j = 0; j < aliasCount; j++)
				{
					string aliasName = string.Empty;
					Serializer.Import_String(ref aliasName, "Alias" + (j + 1).ToString());
					aliasName = (aliasName ?? string.Empty).Trim();

					if (string.Equals(aliasName, libraryReference, StringComparison.OrdinalIgnoreCase))
					{
						return filePosition;
					}
				}
			}

			// No alias matched, or the table was empty.
			return UndefinedFilePosition;
		}

		/// <summary>
		/// Imports the whole symbol
		/// </summary>
		/// <param name="component">imported object</param>
		private void ImportComponentBody(ISchDataComponent component)
		{
			// Only components marked with 1 are read. This avoids seeking into bodies of
			// components that did not come from this file.
			if (component.GetGeneralField() != 1)
			{
				return;
			}

			// Load the component body data at the actual body position
			Serializer.Seek(component.GetFilePosition());

			ImportComponentBodyV10(component);
			ImportComponentV15(component);
			component.ValidateImplementationsCurrentState();
		}

		/// <summary>
		/// Imports list of footprints
		/// </summary>
		/// <param name="component">imported object</param>
		private void ImportImplementationListV10(ISchDataComponent component)
		{
			// There are always four footprint slots. Empty slots are skipped and no implementation
			// is created for them.
			for (int i = 0; i < 4; i++)
			{
				string footprintModelName = string.Empty;
				Serializer.Import_String(ref footprintModelName, "Footprint" + i.ToString());
				if (!string.IsNullOrEmpty(footprintModelName))
				{
					// Add footprint into data as in old format
					ISch_ModelDatafileLink datafile = AddImplementation(footprintModelName, "PCBLIB", footprintModelName, component).GetDatafileLinkList().AddNew();
					datafile.SetState_EntityName(footprintModelName);
					datafile.SetState_Location(string.Empty);
					datafile.SetState_FileKind("PCBLib");
				}
			}
		}

		/// <summary>
		/// Process symbol parameters
		/// </summary>
		/// <param name="component">imported object</param>
		/// <param name="simulationType">The simulation type read from parameters, or an empty string if it could not be found</param>
		/// <param name="simulationModel">The simulation model read from parameters, or an empty string if it could not be found</param>
		/// <param name="simulationFile">The simulation file read from parameters, or an empty string if it could not be found</param>
		/// <param name="simulationPins">The simulation pins read from parameters, or an empty string if it could not be found</param>
		/// <param name="simulationNetlist">The simulation netlist read from parameters, or an empty string if it could not be found</param>
		/// <param name="simulationDefaults">The simulation defaults read from parameters, or an empty string if it could not be found</param>
		private void ImportParameterListV10(ISchDataComponent component, out string simulationType, out string simulationModel, out string simulationFile, out string simulationPins, out string simulationNetlist, out string simulationDefaults)
		{
			simulationType = string.Empty;
			simulationModel = string.Empty;
			simulationFile = string.Empty;
			simulationPins = string.Empty;
			simulationNetlist = string.Empty;
			simulationDefaults = string.Empty;

			// There are always eight library fields. Empty fields and "*" are placeholders and are
			// skipped.
			for (int i = 0; i < 8; i++)
			{
				string fieldString = string.Empty;
				Serializer.Import_String(ref fieldString, "LibraryField" + i.ToString());
				fieldString = string.IsNullOrEmpty(fieldString) ? string.Empty : fieldString.Trim();

				if (string.IsNullOrEmpty(fieldString) || fieldString == "*")
				{
					continue;
				}

				// Prefix tests ignore case, but the value keeps its original case. For example
				// "model=Q1" gives simulationModel "Q1".
				string fieldStringUpper = fieldString.ToUpperInvariant();
				// Matches "VHDL_USE" anywhere in the field and is tested before the simulation
				// prefixes. Such a field adds a VHDL implementation named after the library
				// reference.
				if (fieldStringUpper.Contains("VHDL_USE"))
				{
					string imageName = component.GetLibReference();
					AddImplementation(imageName, "VHDL", imageName, component);
				}
				else if (fieldStringUpper.StartsWith("TYPE="))
				{
					// If the same key appears more than once, the later field overwrites the
					// earlier value.
					simulationType = fieldString.Substring(5, fieldString.Length - 5);
				}
				else if (fieldStringUpper.StartsWith("MODEL="))
				{
					simulationModel = fieldString.Substring(6, fieldString.Length - 6);
				}
				else if (fieldStringUpper.StartsWith("FILE="))
				{
					simulationFile = fieldString.Substring(5, fieldString.Length - 5);
				}
				else if (fieldStringUpper.StartsWith("PINS="))
				{
					simulationPins = fieldString.Substring(5, fieldString.Length - 5);
				}
				else if (fieldStringUpper.StartsWith("NETLIST="))
				{
					simulationNetlist = fieldString.Substring(8, fieldString.Length - 8);
				}
				else if (fieldStringUpper.StartsWith("DEFAULTS="))
				{
					simulationDefaults = fieldString.Substring(9, fieldString.Length - 9);
				}
				else
				{
					// Other fields are kept as hidden text parameters named by their 1-based slot.
					// For example field index 0 becomes "Text Field1".
					AddParameter(TParameterType.eParameterType_String, $"Text Field{i + 1}", fieldString, component, true).SetIsHidden(true);
				}
			}
		}

		/// <summary>
		/// Imports primitives for single part
		/// </summary>
		/// <param name="component">imported object</param>
		/// <param name="partId">Part id of imported object</param>
		/// <param name="mode">Part mode of imported object</param>
		private void ImportComponentPrimitivesForPartIdAndMode(ISchDataComponent component, int partId, byte mode)
		{
			// Prepare storage for the new part
			while (mode > component.GetDisplayModeCount() - 1)
			{
				component.AddDisplayMode();
			}

			// load one object at time
			byte binCode = 0;
			Serializer.Import_Instruction(ref binCode, "End");
			// Bin code 255 ends the primitive list for this part and mode.
			while (binCode != 255)
			{
				if (CreateObject(binCode) is ISchDataGraphicalObject objectToAdd)
				{
					// Reads the object's data from the stream at the current position, so it must
					// run before the next instruction byte is read.
					FileFormat.ImportFromFile(Serializer, objectToAdd);

					// Add imported objects to specific part
					objectToAdd.SetOwnerPartId(partId);
					objectToAdd.SetOwnerPartDisplayMode(mode);
					component.AddEx(objectToAdd);
				}

				Serializer.Import_Instruction(ref binCode, "End");
			}
		}

		/// <summary>
		/// Sets HiddenNet for HiddenPins for all components in library
		/// </summary>
		/// <param name="library">Library to work with</param>
		private void SetHiddenNetForHiddenPins(ISchDataLibrary library)
		{
			SchDataLibraryIterator iterator = new SchDataLibraryIterator(library);
			iterator.SetDepth(TLookupDepth.eLookupFirstLevel);
			iterator.AddObjectIdFilter(SchDataConsts.ComponentObjectSet);
			foreach (ISchDataObject obj in iterator)
			{
				(obj as ISchDataComponent)?.SetHiddenNetForHiddenPins();
			}
		}

		/// <summary>
		/// Reductions common pin attributes in all components in library
		/// </summary>
		/// <param name="library">Library to work with</param>
		private void ReduceComponentsCommonPins(ISchDataLibrary library)
		{
			SchDataLibraryIterator iterator = new SchDataLibraryIterator(library);
			iterator.SetDepth(TLookupDepth.eLookupFirstLevel);
			iterator.AddObjectIdFilter(SchDataConsts.ComponentObjectSet);
			foreach (ISchDataObject obj in iterator)
			{
				if(obj is ISchDataComponent component)
				{
					SchDataImporterExporterUtils.ReduceComponentCommonPins(component);
				}
			}
		}

		/// <summary>
		/// Removes unnecessary parameters in all components in library
		/// </summary>
		/// <param name="library">Library to work with</param>
		private void ReduceComponentsUnnecessaryParameters(ISchDataLibrary library)
		{
			SchDataLibraryIterator iterator = new SchDataLibraryIterator(library);
			iterator.SetDepth(TLookupDepth.eLookupFirstLevel);
			iterator.AddObjectIdFilter(SchDataConsts.ComponentObjectSet);
			foreach (ISchDataObject obj in iterator)
			{
				if (obj is ISchDataComponent component)
				{
					SchDataImporterExporterUtils.ReduceComponentUnnecessaryParameters(component);
				}
			}
		}

		/// <summary>
		/// Translates simulation fields from implementations to full simulation implementations and parameters
		/// </summary>
		/// <param name="component">Symbol to process</param>
		private void ReduceComponentSimulationParameters(ISchDataComponent component)
		{
			SchDataObjectList simImplementations = new SchDataObjectList();
			component.FillImplementationListByModelType("SIM", simImplementations);
			for (int i = 0; i < simImplementations.Count(); i++)
			{
				if (simImplementations.Get(i) is ISchDataImplementation simImplementation)
				{
					// TempSimDefaults is a temporary carrier. It supplies defaults for "Part
					// Field1" to "Part Field16" and is removed afterwards.
					ISchDataParameter simNetlist = simImplementation.GetParameterByName(ParameterNameTempSimDefaults);

					// part field replacement
					for (int j = 0; j < 16; j++)
					{
						if (SchDataUtils.FindFirstParameterByText(simImplementation, "Part Field" + (j + 1).ToString()) is { } partFieldParamater)
						{
							// Try to get default from method in cSchDataImporterExporterUtils based on simNetlist
							if (simNetlist != null)
							{
								string defaultParameter = SchDataImporterExporterUtils.GetDefaultSimulationParameterValue(j + 1, simNetlist);
								if(string.IsNullOrEmpty(defaultParameter))
								{
									partFieldParamater.SetText(string.Empty);
								}
								else
								{
									partFieldParamater.SetText(defaultParameter);
								}
							}
							else
							{
								partFieldParamater.SetText(string.Empty);
							}
						}
					}

					// Removed only after all 16 part fields have been resolved from it.
					if (simNetlist != null)
						simImplementation.RemoveEx(simNetlist);
				}
			}

		}

		private void CreateOrSetSystemParameter(TSystemParameterKind kind, string value)
		{
			// Updates the document's existing system parameter if there is one. Otherwise it
			// creates the parameter, so repeated imports do not duplicate it.
			string systemParamName = RT_Workspace.Consts.cSystemParameterNames[kind];
			ISchDataParameter systemParam = Document.GetParameterByName(systemParamName);

			if (systemParam != null)
			{
				systemParam.SetText(value);
				return;
			}

			systemParam = CreateObject((int)FileFormats.BinaryFileCode.CParameter) as ISchDataParameter;
			systemParam.SetName(systemParamName);
			systemParam.SetText(value);
			Document.AddEx(systemParam);
		}

		private void ImportStringSystemParameter(TSystemParameterKind kind, string name)
		{
			string value = string.Empty;
			Serializer.Import_DynamicString(ref value, name);
			CreateOrSetSystemParameter(kind, value);
		}

		private void ImportIntSystemParameter(TSystemParameterKind kind, string name)
		{
			int value = 0;
			Serializer.Import_ShortInt(ref value, name);
			CreateOrSetSystemParameter(kind, value.ToString());
		}

		private ISchDataParameter AddParameterFactory(TParameterType type, string name, string value, ISchDataContainer container, bool alignRequired)
		{
			return AddParameter(type, name, value, container, alignRequired);
		}

		private void UpdateObjectAfterImport(ISchDataObject obj)
		{
			if (EventHandler == null)
				return;

			// With no document, falls back to metric units and minor version 0.
			TUnitSystem unitSystem = Document != null ? SchDataUtils.GetUnitSystem(Document) : TUnitSystem.eMetric;
			int minorVersion = Document != null ? Document.GetMinorVersion() : 0;

			SchDataDataObjectImportExportEvent eventMessage = new SchDataDataObjectImportExportEvent(obj, unitSystem, minorVersion);
			EventHandler.HandleEvent((int)RT_SchDataModel.Consts.cSchDataEventCodeDataObjectAfterImport, eventMessage);
		}

		private ISchDataObject CreateObject(int binCode)
		{
			if (EventHandler != null)
			{
				TUnitSystem unitSystem = Document != null ? SchDataUtils.GetUnitSystem(Document) : TUnitSystem.eMetric;
				SchDataDataObjectCreatingEvent eventMessage = new SchDataDataObjectCreatingEvent(binCode, unitSystem, null);
				// The handler may supply the object. If it does not, the object is built directly
				// by bin code in the library's unit system.
				if (EventHandler.HandleEvent((int)RT_SchDataModel.Consts.cSchDataEventCodeDataObjectCreating, eventMessage))
				{
					return eventMessage.GetDataObject();
				}
			}

			return FileFormatUtils.CreateObjectByBinaryCode(binCode, SchDataUtils.GetUnitSystem(library));
		}

		private void DestroyObject(ref ISchDataObject dataObject)
		{
			if (EventHandler != null)
			{
				SchDataDataObjectDestroyingEvent eventMessage = new SchDataDataObjectDestroyingEvent(dataObject);
				EventHandler.HandleEvent((int)RT_SchDataModel.Consts.cSchDataEventCodeDataObjectDestroying, eventMessage);
			}

			dataObject = null;
		}

		private void AlignObject(ISchDataObject obj, ISchDataObject objOwner)
		{
			if (EventHandler != null)
			{
				SchDataDataObjectAlignEvent eventMessage = new SchDataDataObjectAlignEvent(obj, objOwner);
				EventHandler.HandleEvent((int)RT_SchDataModel.Consts.cSchDataEventCodeDataObjectAlign, eventMessage);
			}
		}

		private ISchDataImplementation AddImplementation(string modelName, string modelType, string description, ISchDataComponent component)
		{
			// Rebuilds the current implementation list after each addition so the new
			// implementation is included.
			ISchDataImplementation implementation = CreateObject((int)FileFormats.BinaryFileCode.CImplementation) as ISchDataImplementation;
			implementation.SetModelName(modelName);
			implementation.SetModelType(modelType);
			implementation.SetDescription(description);
			component.AddEx(implementation);
			component.RebuildCurrentImplementationList();
			return implementation;
		}

		private ISchDataParameter AddParameter(TParameterType type, string name, string value, ISchDataContainer container, bool alignRequired)
		{
			ISchDataParameter parameter = CreateObject((int)FileFormats.BinaryFileCode.CParameter) as ISchDataParameter;
			parameter.SetParamType(type);
			parameter.SetName(name);
			parameter.SetText(value);
			// Every parameter is created hidden, whatever the caller passes.
			parameter.SetIsHidden(true);
			container.AddEx(parameter);
			// Alignment is delegated to the event handler and is skipped when there is none.
			if (alignRequired)
			{
				AlignObject(parameter, container);
			}
			return parameter;
		}

		private void AddComponentSimulationImplementation(ISchDataComponent component, string simulationType, string simulationModel, string simulationFile, string simulationPins, string simulationNetlist, string simulationDefaults)
		{
			if (EventHandler != null)
			{
				SchDataAddComponentSimImplementationEvent eventMessage = new SchDataAddComponentSimImplementationEvent(component, simulationType, simulationModel, simulationFile, simulationPins, simulationNetlist, simulationDefaults);
				EventHandler.HandleEvent((int)RT_SchDataModel.Consts.cSchDataEventCodeAddComponentSimImplementation, eventMessage);
			}
		}

		/// Returns status string to show in status bar
		private string GetStatusString()
		{
			// Shows only the file name, not the full path.
			return "Loading " + System.IO.Path.GetFileName(FileName) + " (Version 4.0)";
		}
	}
}
