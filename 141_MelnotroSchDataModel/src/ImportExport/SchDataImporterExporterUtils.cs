/*
 * Static helpers for schematic import and export. They prepare the flat object lists (warehouses)
 * used for saving and clear transient objects from them afterwards. They also read a legacy font
 * table and turn older simulation fields (type, model, file, pins, netlist, defaults) into SIM
 * implementations with parameters, data file links and port maps. FillBaseAndAdditionalWarehouses
 * appends generated junctions as unlocked objects, which ClearBaseWarehouseAfterImport later
 * removes. AddSimulationParameter rewrites a netlist template one field at a time and can leave "
 * %P" markers, and FinishTranslationOfNetlistParameter strips the first of these and rewrites a
 * few remaining legacy forms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Events;
using Melnotro.Sch.DataModel.FontManager;
using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
using Melnotro.Sch.DataModel.ImportExport.TempSim;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces;
using Client = RT_ClientServerInterface.IClient;
using TLocation = rt_basic.TLocation;
using TLookupDepth = RT_SchDataModel.TLookupDepth;
using TObjectId = Rt_Schematic.TObjectId;

namespace Melnotro.Sch.DataModel.ImportExport
{
    public static class SchDataImporterExporterUtils
	{
		/// <summary>
		/// Separators between pin names and port numbers in a port map such as "(1:1) (2:1)". Used
		/// by TranslateSimulationPinsToPortMap.
		/// </summary>
		private static readonly List<char> PortDelim = new List<char>() { '(', ')', ',', ' ', ':' };
		/// <summary>
		/// Separators in a simulation pin list such as "[R:p,R:n]".
		/// </summary>
		private static readonly List<char> PinsDelim = new List<char>() { '[', ',', ']', ':' };

		private const string SimulationParameterNameEquation = "Equation";
		private const string SimulationParameterNameNetlist = "Netlist";
		private const string SimulationParameterNameSpicePrefix = "Spice Prefix";
		private const string SimulationParameterNameValue = "Value";
		/// <summary>
		/// Token in a model name or data file location that
		/// UpdateComponentLibReferenceAndSimulationImplementation replaces with the part type or
		/// alias.
		/// </summary>
		private const string IndirectionStringPartType = "<PARTTYPE>";

		public const string ParameterNameTempSimDefaults = "TempSimDefaults";
		public const int MatchingIndexOffset = 100;

		/// <summary>
		/// The order matters: special objects are moved to the top before the document fills the
		/// lists. Junctions are appended last and refer to the document's own index in
		/// baseWarehouse.
		/// </summary>
		public static void FillBaseAndAdditionalWarehouses(ISchDataDocument document,
			IDataModelEventHandler eventHandler,
			RT_SchDataModel.ISchDataObjectList baseWarehouse,
			RT_SchDataModel.ISchDataObjectList additionalWarehouse)
		{
			document.MoveSpecialObjectsToTop();

			document.AddToListForSave(baseWarehouse, additionalWarehouse);
			AddAutoJunctions(document, eventHandler, baseWarehouse);
		}

		private static void AddAutoJunctions(ISchDataDocument document,
			IDataModelEventHandler eventHandler,
			RT_SchDataModel.ISchDataObjectList baseWarehouse)
		{
			// If the document did not end up in baseWarehouse, no junctions are added, because
			// there is no owner index to give them.
			int parentIndex = baseWarehouse.IndexOf(document);
			if (parentIndex == -1)
			{
				return;
			}

			if (eventHandler != null)
			{
				var fillEvent = new SchDataFillAutoJunctionListEvent(document);
				// When the handler accepts the event, its list replaces the computed one. With no
				// handler, or when the event is not handled, junctions are computed from the
				// wires.
				if (eventHandler.HandleEvent(11, fillEvent))
				{
					CreateAutoJunctions(fillEvent.GetList(), parentIndex, baseWarehouse);
					return;
				}
			}

			CreateAutoJunctions(CreateAutoJunctionConnectionList(document), parentIndex, baseWarehouse);
		}

		private static void CreateAutoJunctions(RT_SchDataModel.ISchDataVertices connectionList,
			int parentIndex, RT_SchDataModel.ISchDataObjectList baseWarehouse)
		{
			// Vertex lists are 1-based: indexes run from 1 to Count.
			for (int i = 1, count = connectionList.Count(); i <= count; ++i)
			{
				var junction = SchDataModel.Instance.CreateDataModelObject(null,
					TObjectId.eJunction) as ISchDataJunction;
				junction.SetLocation(connectionList.GetLocation(i));
				// The junction is saved as a child of the document. Leaving it unlocked means
				// ClearBaseWarehouseAfterImport removes it again.
				junction.SetOwnerIndexForSave(parentIndex);
				junction.SetLocked(false);
				baseWarehouse.Add(junction);
			}
		}

		private static RT_SchDataModel.ISchDataVertices CreateAutoJunctionConnectionList(ISchDataDocument document)
		{
			var vertices = new List<TLocation>();

			var iterator = new SchDataIterator(document);
			iterator.SetDepth(TLookupDepth.eLookupFirstLevel);
			iterator.AddObjectIdFilter(SchDataConsts.WireObjectSet);

			foreach (RT_SchDataModel.ISchDataObject item in iterator)
			{
				if (item is ISchDataWire wire)
				{
					var wireVertices = wire.GetVertices();
					for (int i = 1, count = wireVertices.Count(); i <= count; ++i)
					{
						vertices.Add(wireVertices.GetLocation(i));
					}
				}
			}

			// Keeps each location shared by three or more wire vertices. For example, a T where
			// three wire ends meet at (100,200) counts 3 and gets a junction, while a corner where
			// two ends meet counts 2 and gets none.
			vertices = vertices.GroupBy(i => i, new TLocationComparer()).Where(g => g.Count() > 2).Select(j => j.Key)
				.ToList();

			var lst = new SchDataVertices();
            foreach (var vertex in vertices)
			{
				lst.Add(vertex);
			}

			return lst;
		}

		/// <summary>
		/// Entries are set to null instead of being removed, so every other entry keeps its index
		/// and the count taken once stays valid. When removedWarehouse is given, it collects the
		/// removed objects.
		/// </summary>
		public static void ClearBaseWarehouseAfterImport(RT_SchDataModel.ISchDataObjectList baseWarehouse,
			RT_SchDataModel.ISchDataObjectList removedWarehouse = null)
		{
			int count = baseWarehouse.Count();
			for (int i = 0; i < count; ++i)
			{
				var item = baseWarehouse.Get(i);

				// Captures i and item of the current iteration.
				void RemoveCurrentItem()
				{
					baseWarehouse.Update(i, null);
					removedWarehouse?.Add(item);
				}

				if (item is null)
				{
					continue;
				}

				var objectId = item.GetObjectID();
				switch (objectId)
				{
					case TObjectId.eErrorMarker:
					case TObjectId.eFile:
					case TObjectId.eEmbeddedRectCounted:
					case TObjectId.eWarninigSign:
					case TObjectId.eMapDefiner:
					case TObjectId.eCrossReference:
						RemoveCurrentItem();
						break;
					// Only unlocked junctions are dropped, such as those made by
					// CreateAutoJunctions. Locked junctions stay.
					case TObjectId.eJunction when !(item as ISchDataJunction).GetLocked():
						RemoveCurrentItem();
						break;
					case TObjectId.eParameter:
						string paramName = (item as ISchDataParameter).GetName();
						if (string.Equals(paramName, "DefaultNet", StringComparison.OrdinalIgnoreCase)
							|| string.Equals(paramName, "HiddenNetName", StringComparison.OrdinalIgnoreCase)
							|| string.Equals(paramName, "PinSelectionMemory", StringComparison.OrdinalIgnoreCase)
							|| string.Equals(paramName, "PinUniqueId", StringComparison.OrdinalIgnoreCase))
						{
							RemoveCurrentItem();
						}

						break;
				}
			}
		}
		/// <summary>
		/// Detaches the three named parameters from their owning pin before emptying the list. Such
		/// parameters owned by anything other than a pin stay attached.
		/// </summary>
		public static void ClearBaseWarehouseAfterExport(RT_SchDataModel.ISchDataObjectList baseWarehouse)
		{
			int count = baseWarehouse.Count();
			for (int i = 0; i < count; ++i)
			{
				if (baseWarehouse.Get(i) is ISchDataParameter parameter)
				{
					string paramName = parameter.GetName();
					if (string.Equals(paramName, "PinSelectionMemory", StringComparison.OrdinalIgnoreCase)
						|| string.Equals(paramName, "HiddenNetName", StringComparison.OrdinalIgnoreCase)
						|| string.Equals(paramName, "PinUniqueId", StringComparison.OrdinalIgnoreCase))
					{
						if (parameter.GetOwnerContainer() is ISchDataPin parentPin)
						{
							parentPin.Remove((RT_SchDataModel.ISchDataObject)parameter);
						}
					}
				}
			}

			baseWarehouse.Clear();
		}

		/// <summary>
		/// Reads the table size, then each entry's fields in the fixed stream order Size, Rotation,
		/// Underline, Italic, Bold, StrikeOut, FontName. It maps the entry's 1-based index to the
		/// font manager's id. The translator is reset first so no mapping from an earlier read
		/// remains. A size of zero reads no entries.
		/// </summary>
		public static void ImportFontTableV40(RT_SchDataModel.ISchDataSerializer serializer)
		{
			var fontManager = SchDataFontManager.Instance;
			fontManager.ResetFontIdTranslator();

			int tableSize = 0;
			serializer.Import_ShortInt(ref tableSize, "TableSize");

			for (int idx = 1; idx <= tableSize; idx++)
			{
				int fontSize = 0;
				serializer.Import_ShortInt(ref fontSize, "Size");

				int fontRotation = 0;
				serializer.Import_ShortInt(ref fontRotation, "Rotation");

				bool fontUnderline = false;
				serializer.Import_Boolean(ref fontUnderline, "Underline");

				bool fontItalic = false;
				serializer.Import_Boolean(ref fontItalic, "Italic");

				bool fontBold = false;
				serializer.Import_Boolean(ref fontBold, "Bold");

				bool fontStrikeOut = false;
				serializer.Import_Boolean(ref fontStrikeOut, "StrikeOut");

				var fontName = string.Empty;
				serializer.Import_String(ref fontName, "FontName");

				fontManager.SetFontIDInTranslator(idx, fontManager.GetFontID(
					fontSize, fontRotation, fontUnderline, fontItalic, fontBold, fontStrikeOut, fontName));
			}
		}

		/// <summary>
		/// Returns false when component or implementation is null, when fieldName is empty for any
		/// field other than 1, or when there is no Spice Prefix parameter. It returns true when it
		/// added a parameter for this field.
		/// </summary>
		public static bool AddSimulationParameter(ISchDataComponent component,
			ISchDataImplementation implementation, int fieldNumber,
			string fieldName, ParameterFactory addParameter)
		{
			if (component == null || implementation == null || (fieldNumber != 1 && string.IsNullOrEmpty(fieldName)))
			{
				return false;
			}

			var imlementationSpicePrefix = implementation
				.GetParameterByName(SimulationParameterNameSpicePrefix);
			if (imlementationSpicePrefix is null)
			{
				return false;
			}

			bool result = false;
			// The prefix is upper-cased, so "a" and "A" are treated alike.
			string prefixBuf = (imlementationSpicePrefix.GetText() ?? string.Empty).ToUpper();
			if (prefixBuf == @"A")
			{
                if (string.Equals(fieldName, "Current", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(fieldName, "Drive", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(fieldName, "GND value", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(fieldName, "Loading", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(fieldName, "Propagation", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(fieldName, "PWR value", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(fieldName, "VIH value", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(fieldName, "VIL value", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(fieldName, "VOH value", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(fieldName, "VOL value", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(fieldName, "WARN", StringComparison.OrdinalIgnoreCase))
                {
					if (!string.IsNullOrEmpty(fieldName))
					{
						addParameter.Invoke(0, fieldName, string.Empty,
							implementation, false);
					}

					// For field 1 the netlist is still processed, so field 1 can both add the
					// digital parameter and fill netlist markers.
					if (fieldNumber != 1)
					{
						return true;
					}

					result = true;
				}
			}

			var imlementationNetlist = implementation.GetParameterByName(SimulationParameterNameNetlist);
			if (imlementationNetlist is null)
			{
				return result;
			}

			string netlistBuf = imlementationNetlist.GetText() ?? string.Empty;

			bool bFound = false;
			var sb = new StringBuilder();
			// Each '%' takes the next character as its code. A lone '%' at the very end is read as
			// its own code and comes out as "%%".
			for (int i = 0; i < netlistBuf.Length; ++i)
			{
				char c = netlistBuf[i];
				if (c == '%')
				{
					if (i < netlistBuf.Length - 1)
					{
						++i;
					}

					switch (c = netlistBuf[i])
					{

						// If fieldName is empty, the marker letters are dropped, and any digits
						// after them are then copied as plain text.
						case 'F':
						case 'P':
						case 'f':
						case 'p':
							if (string.IsNullOrEmpty(fieldName))
							{
								break;
							}

							// F markers become "&name" and P markers become "?name|name=@name|".
							// Names that contain characters other than letters, digits and
							// underscore are quoted, for example "\"AC Magnitude\"".
							bool def = (c == 'f' || c == 'F');

							string name = IsAlphaNumeric(fieldName) ? fieldName : "\"" + fieldName + "\"";

							if (i < netlistBuf.Length - 1)
							{
								c = netlistBuf[i + 1];
								// Up to two digits are read as the field number, so numbers 0 to
								// 99 are recognised, for example "%P12".
								if (IsNumeric(c.ToString()))
								{
									++i;
									c = netlistBuf[i];
									string number = c.ToString();

									if (i < netlistBuf.Length - 1)
									{
										c = netlistBuf[i + 1];
										if (IsNumeric(c.ToString()))
										{
											++i;
											c = netlistBuf[i];
											number += c;
										}
									}

									// With fieldNumber 2 and fieldName "Gain", "%F2" becomes
									// "&Gain". A non-matching "%P3" is written back as "%P3" so
									// that a later call for field 3 can fill it.
									if (fieldNumber == int.Parse(number))
									{
										bFound = true;
										string temp = def ? "&" + name : $"?{name}|{name}=@{name}|";
										sb.Append(temp);
										break;
									}

									string part = def ? "%F" + number : "%P" + number;
									sb.Append(part);
									break;
								}
							}

							// A marker without a number is filled with this field and followed by
							// " %P", which leaves a fresh marker for the next field's call.
							// FinishTranslationOfNetlistParameter removes the first remaining "
							// %P".
							bFound = true;
							if (def)
							{
								sb.Append($"&{name} %P");
							}
							else
							{
								sb.Append($"?{name}|{name}=@{name}| %P");
							}
							break;
						case '"':
							while ((i < netlistBuf.Length) && (netlistBuf[i] != '"'))
							{
								++i;
							}

							break;
						case 'M':
						case 'm':
							sb.Append("@MODEL");
							break;
						case 'T':
						case 't':
							// With Spice Prefix "B", %T refers to the equation and adds an
							// Equation parameter to the implementation. Otherwise %T refers to the
							// name.
							if (prefixBuf == "B")
							{
								sb.Append("@EQUATION");
								addParameter.Invoke(0, SimulationParameterNameEquation, string.Empty, implementation, false);
								break;
							}

							sb.Append("@NAME");
							break;
						case '%':
							sb.Append("%%");
							break;
						case 'V':
						case 'v':
							sb.Append("@VALUE");
							// Unlike the other added parameters, Value goes to the component, not
							// the implementation, and is passed true as its last argument.
							addParameter.Invoke(0, SimulationParameterNameValue, string.Empty, component, true);
							break;
						case 'D':
						case 'd':
							// %D followed by any character other than a space becomes the quoted
							// form. When a space follows, or %D ends the text, it becomes the
							// plain form.
							if (i < netlistBuf.Length - 1)
							{
								if (netlistBuf[i + 1] != ' ')
								{
									sb.Append("@\"DESIGNATOR\"");
									break;
								}
							}
							sb.Append("@DESIGNATOR");
							break;
						default:
							// Unknown codes are copied unchanged with their '%'.
							sb.Append('%');
							sb.Append(c);
							break;
					}
				}
				else if (c == '|' && fieldNumber == 1)
				{
					// Pipes turn into line breaks only on the pass for field 1. Pipes inserted by
					// P substitutions therefore survive the later passes.
					sb.Append("\n");
				}
				else
				{
					sb.Append(c);
				}
			}

			// When at least one marker was filled, adds a parameter named fieldName and passes
			// "Part Field" plus the number, for example "Part Field2".
			if (bFound)
			{
				addParameter.Invoke(0, fieldName, "Part Field" + fieldNumber, implementation,
					false);
				result = true;
			}

			// The netlist is written back even when nothing matched, so the %-code rewrites above
			// are always applied.
			imlementationNetlist.SetText(sb.ToString());
			return result;
		}

		/// <summary>
		/// Sets the lib reference to the alias. The part type, or the alias when the part type is
		/// empty, is then used as the file title for every SIM implementation of the component.
		/// </summary>
		public static void UpdateComponentLibReferenceAndSimulationImplementation(ISchDataComponent component,
			string aliasName, string partType)
		{
			component.SetLibReference(aliasName);

			string fileTitle = string.IsNullOrEmpty(partType) ? aliasName : partType;

			var list = new SchDataObjectList();
			component.FillImplementationListByModelType("SIM", list);

			for (int i = 0; i < list.Count(); ++i)
			{
				if (list.Get(i) is ISchDataImplementation implementation)
				{
					if (string.Equals(implementation.GetModelName(), IndirectionStringPartType, StringComparison.OrdinalIgnoreCase))
					{
						implementation.SetModelName(fileTitle);
					}

					// Only the first data file link is updated. For example, location
					// "models\<PARTTYPE>.mdl" with part type "2N2222" becomes "models\2N2222.mdl",
					// and the lib reference then changes to the file title.
					var datafileLinkList = implementation.GetDatafileLinkList();
					
					if (datafileLinkList.GetCount() > 0)
					{
						var item = datafileLinkList.GetItem(0);
						item.SetState_EntityName(implementation.GetModelName());
						string locationBuf = item.GetState_Location() ?? string.Empty;

						int n = locationBuf.IndexOf(IndirectionStringPartType, StringComparison.OrdinalIgnoreCase);
						if (n >= 0)
						{
							locationBuf = locationBuf.Remove(n, IndirectionStringPartType.Length);
							locationBuf = locationBuf.Insert(n, fileTitle);
							item.SetState_Location(locationBuf);
							component.SetLibReference(fileTitle);
						}
					}

					var imlementationSpicePrefix = implementation
						.GetParameterByName(SimulationParameterNameSpicePrefix);
					// For Spice Prefix "B", the Equation parameter, when present, takes the file
					// title as its text.
					if (imlementationSpicePrefix != null && string
						.Equals(imlementationSpicePrefix.GetText(), "B", StringComparison.OrdinalIgnoreCase))
					{
						var implementationEquation = implementation
							.GetParameterByName(SimulationParameterNameEquation);

						implementationEquation?.SetText(fileTitle);
					}

					// The Value parameter shows the file title at the comment's position, and the
					// comment is hidden in its place.
					var componentValueParam = component.GetParameterByName(SimulationParameterNameValue);
					if (componentValueParam != null)
					{
						componentValueParam.SetText(fileTitle);
						componentValueParam.SetIsHidden(false);
						var componentLocation = component.GetComment().GetLocation();
						componentValueParam.MoveToXY(componentLocation.X, componentLocation.Y);
						component.GetComment().SetIsHidden(true);
					}
				}
			}
		}

		/// <summary>
		/// Example: text "F1:10k, F2:5" with fieldNumber 2 gives "5". The text is upper-cased
		/// first, so "F1:10k" with field 1 gives "10K". A missing entry or a null parameter gives
		/// an empty string.
		/// </summary>
		public static string GetDefaultSimulationParameterValue(int fieldNumber, ISchDataParameter defaultParameter)
		{
			if (defaultParameter == null)
			{
				return string.Empty;
			}

			string simDefaultsText = (defaultParameter.GetText() ?? string.Empty).ToUpper();
			string findStr = $"F{fieldNumber}:";

			// Look for Fn:xxx (until , or end of string)
			int n = simDefaultsText.IndexOf(findStr, StringComparison.Ordinal);
			if (n == -1)
			{
				return string.Empty;
			}

			simDefaultsText = simDefaultsText.Substring(n + findStr.Length);
			n = simDefaultsText.IndexOf(',');
			if (n != -1)
			{
				simDefaultsText = simDefaultsText.Substring(0, n);
			}

			return simDefaultsText.Trim();
		}

		/// <summary>
		/// Returns the first direct child implementation whose model type is SIM, or null when
		/// there is none.
		/// </summary>
		public static ISchDataImplementation FindSimulationImplementation(ISchDataComponent component)
		{
			var iterator = new SchDataIterator(component);
			iterator.SetDepth(TLookupDepth.eLookupFirstLevel);
			iterator.AddObjectIdFilter(SchDataConsts.ImplementationObjectSet);
			return iterator.FirstOrDefault(item => string.Equals((item as ISchDataImplementation).GetModelType(),
				"SIM", StringComparison.OrdinalIgnoreCase)) as ISchDataImplementation;
		}

		/// <summary>
		/// Each replacement below affects only the first case-insensitive occurrence.
		/// </summary>
		public static void FinishTranslationOfNetlistParameter(ISchDataImplementation implementation)
		{
			if (implementation == null)
			{
				return;
			}

			var parameter = implementation.GetParameterByName(SimulationParameterNameNetlist);
			string netlistTemplate = parameter?.GetText();
			
			if (string.IsNullOrEmpty(netlistTemplate))
			{
				return;
			}

			netlistTemplate = ReplaceSubstring(netlistTemplate, " %P", string.Empty);
			netlistTemplate = ReplaceSubstring(netlistTemplate, " %F", string.Empty);
			netlistTemplate = ReplaceSubstring(netlistTemplate, "%IF(AC &\"AC MAGNITUDE\" &\"AC PHASE\")", "#\"AC Magnitude\"|AC @\"AC Magnitude\"| @\"AC PHASE\"");
			netlistTemplate = ReplaceSubstring(netlistTemplate, "DC &\"DC Magnitude\"", "DC @\"DC Magnitude\"");
			netlistTemplate = ReplaceSubstring(netlistTemplate, "%IF(@VALUE)", "&VALUE");

			// After the PARAMS marker is rewritten, every ')' from that position to the end is
			// removed, not just the matching one. For example, "%IF(PARAMS: A=1)" becomes
			// "#|PARAMS:| A=1".
			int n = netlistTemplate.IndexOf("%IF(PARAMS:", StringComparison.OrdinalIgnoreCase);
			if (n != -1)
			{
				netlistTemplate = ReplaceSubstring(netlistTemplate, "%IF(PARAMS:", "#|PARAMS:|");

				while (n < netlistTemplate.Length)
				{
					if (netlistTemplate[n] == ')')
					{
						netlistTemplate = netlistTemplate.Remove(n, 1);
						continue;
					}

					n++;
				}
			}

			// The parameter is non-null here, because an empty or missing text returned earlier.
			parameter.SetText(netlistTemplate);
		}

		public static void ReduceComponentCommonPins(ISchDataComponent component)
		{
			ReduceComponentCommonPinsForMode(component, 0);
			ReduceComponentCommonPinsForMode(component, 1);
			ReduceComponentCommonPinsForMode(component, 2);
		}

		/// <summary>
		/// Within one display mode, two pins with non-zero owner part ids match when their
		/// designator and name (case-insensitive) and their hidden flag are equal. Both are set to
		/// part id 0 and the later one is removed. With three equal pins, the first matches the
		/// other two, both of which are removed.
		/// </summary>
		private static void ReduceComponentCommonPinsForMode(ISchDataComponent component, byte displayMode)
		{
			var pins = GetPinListByMode(component, displayMode);
			var deletedList = new List<ISchDataPin>();

			for (int i = 0; i < pins.Count-1; ++i)
			{
				var pin = pins[i];
				int ownerPartId = (pin as ISchDataGraphicalObject).GetOwnerPartId();

				if (ownerPartId == 0)
				{
					continue;
				}

				for (int j = i + 1; j < pins.Count; ++j)
				{
					var otherPin = pins[j];
					if ((otherPin as ISchDataGraphicalObject).GetOwnerPartId() == 0)
					{
						continue;
					}

					if (string.Equals(pin.GetDesignator(), otherPin.GetDesignator(),
							StringComparison.OrdinalIgnoreCase)
						&& string.Equals(pin.GetName(), otherPin.GetName(),
							StringComparison.OrdinalIgnoreCase)
						&& pin.GetIsHidden() == otherPin.GetIsHidden())
					{
						(pin as ISchDataGraphicalObject).SetOwnerPartId(0);
						(otherPin as ISchDataGraphicalObject).SetOwnerPartId(0);
						deletedList.Add(otherPin);
					}
				}
			}

			// Removal waits until the scan ends so that the pin list indexes stay valid during the
			// comparison.
			deletedList.ForEach(deletedPin => component.RemoveEx(deletedPin));
		}

		private static List<ISchDataPin> GetPinListByMode(ISchDataComponent component, byte displayMode)
		{
			var pins = new List<ISchDataPin>();

			var iterator = new SchDataIterator(component);
			iterator.SetDepth(TLookupDepth.eLookupFirstLevel);
			iterator.AddObjectIdFilter(SchDataConsts.PinObjectSet);

			foreach (var item in iterator)
			{
				if (item is ISchDataPin pin && pin.GetOwnerPartDisplayMode() == displayMode)
				{
					pins.Add(pin);
				}
			}

			return pins;
		}

		/// <summary>
		/// Removes parameters whose text is empty or "*" and whose name is empty or contains "Part
		/// Field " (with a trailing space). They are collected first so removal does not disturb
		/// the iteration.
		/// </summary>
		public static void ReduceComponentUnnecessaryParameters(ISchDataComponent component)
		{
			var parameters = new List<ISchDataParameter>();

			var iterator = new SchDataIterator(component);
			iterator.SetDepth(TLookupDepth.eLookupFirstLevel);
			iterator.AddObjectIdFilter(SchDataConsts.ParameterObjectSet);

			foreach (var item in iterator)
			{
				if (item is ISchDataParameter parameter)
				{
					string paramText = parameter.GetText();
					string paramName = parameter.GetName();

					if (string.IsNullOrEmpty(paramText) || paramText == "*")
					{
						if (string.IsNullOrEmpty(paramName) || paramName.Contains("Part Field "))
						{
							parameters.Add(parameter);
						}
					}
				}
			}

			parameters.ForEach(deletedParameter => component.RemoveEx(deletedParameter));
		}

		/// <summary>
		/// Replaces only the first case-insensitive occurrence. Null or empty data is returned
		/// unchanged.
		/// </summary>
		private static string ReplaceSubstring(string data, string oldStr, string newStr)
		{
			if (string.IsNullOrEmpty(data))
			{
				return data;
			}

			int n = data.IndexOf(oldStr, StringComparison.OrdinalIgnoreCase);
			if (n != -1)
			{
				return data.Remove(n, oldStr.Length).Insert(n, newStr);
			}

			return data;
		}

		/// <summary>
		/// The pattern also matches an empty string, so the result is true for "".
		/// </summary>
		private static bool IsAlphaNumeric(string value)
		{
			var regexAlphaNumeric = new Regex(@"^[a-zA-Z0-9_]*$");
			return regexAlphaNumeric.IsMatch(value);
		}

		private static bool IsNumeric(string value)
		{
			var regexAlphaNumeric = new Regex(@"^[0-9]*$");
			return regexAlphaNumeric.IsMatch(value);
		}

		/// <summary>
		/// "Resistor(R)" gives "RESISTOR". Text without '(' is returned as is, without
		/// upper-casing.
		/// </summary>
		public static string GetSpiceType(string simulationType)
		{
			int n = simulationType.IndexOf('(');
			if (n != -1)
			{
				return simulationType.Substring(0, n).ToUpperInvariant();
			}

			return simulationType;
		}

		/// <summary>
		/// Returns the upper-cased character after the first '(', so "Resistor(r)" gives "R". It
		/// returns an empty string when there is no '(' or nothing follows it.
		/// </summary>
		public static string GetSpicePrefix(string simType)
		{
			var sb = new StringBuilder(string.Empty);
			int n = simType.IndexOf('(');
			if (n != -1)
			{
				++n;

				if (n < simType.Length)
				{
					sb.Append(simType[n].ToString().ToUpperInvariant());
				}
			}

			return sb.ToString();
		}
		/// <summary>
		/// Removes the first "{MODEL_PATH}" token, together with one backslash after it, and
		/// inserts the configured model path ending in a backslash. For example,
		/// "{MODEL_PATH}\Diode.mdl" with path "Lib\Sim" gives "Lib\Sim\Diode.mdl". With no path
		/// configured, the token is only removed.
		/// </summary>
		public static string ModelFilename_ReplaceModelPath(string filename)
		{
			string modelPathStr = "{MODEL_PATH}";

			int n = filename.IndexOf(modelPathStr, StringComparison.OrdinalIgnoreCase);
			if (n == -1)
			{
				return filename;
			}

			int length = modelPathStr.Length;

			if (filename[n + length] == '\\')
			{
				++length;
			}

			string newStr = filename.Remove(n, length);

			string modelPath = (IoCProvider.ResolveOptional<Rt_AdvSim.ISimSupportPreferences>()?.GetModelPath() ?? string.Empty);

			if (modelPath.Length == 0)
			{
				return newStr;
			}

			if (modelPath.Last() != '\\')
			{
				modelPath += '\\';
			}

			return newStr.Insert(n, modelPath);
		}

		/// <summary>
		/// Rebuilds the port map so that each old pin name gets the 1-based position of the same
		/// name in the simulation pin list. For example, old map "(p:1) (n:1)" with pins
		/// "[R:p,R:n]" gives "(p:1), (n:2)".
		/// </summary>
		public static string TranslateSimulationPinsToPortMap(string simPins, string oldPortMap)
		{
			var listOldPinNames = new List<string>();
			var listOldPortMap = new List<string>();
			string s = string.Empty;

			// port map like this:
			// "(1:1) (2:1) (3:1)"

			foreach (char c in oldPortMap)
			{
				if (PortDelim.Contains(c))
				{
					if (!string.IsNullOrEmpty(s))
					{
						// Tokens alternate between pin name and port, so a name is added whenever
						// both lists have the same length.
						if (listOldPinNames.Count == listOldPortMap.Count)
						{
							listOldPinNames.Add(s);
						}
						else
						{
							listOldPortMap.Add(s);
						}

						s = string.Empty;
					}
				}
				else
				{
					s += c;
				}
			}

			// A name without a port makes the map unusable, so an empty string is returned.
			if (listOldPinNames.Count != listOldPortMap.Count)
			{
				return string.Empty;
			}

			// sim pins like this:
			// "[R:p,R:n]"
			// "[X0:a0,X0:a1,X0:a2,X0:a3,X0:a4,X0:a5,X0:a6,X0:a7,X0:a8,X0:a9,X0:a10,X0:cs1,X0:cs2,X0:oe,X0:wr,Y0:d0,Y0:d1,Y0:d2,Y0:d3,Y0:d4,Y0:d5,Y0:d6,Y0:d7]"

			int pin = 0;
			foreach (char c in simPins)
			{
				if (PinsDelim.Contains(c))
				{
					switch(c)
					{
						case ':':
							// The first ':' starts counting at 1. Later colons only separate a
							// prefix from the pin name.
							if (pin == 0)
							{
								pin = 1;
							}
							break;
						case ',':
						case ']':
							// At ',' or ']', s holds the text after the last delimiter, which is
							// the pin name after the colon. It is looked up among the old names.
							int i = listOldPinNames.IndexOf(s);
							if (i != -1)
							{
								listOldPortMap[i] = pin.ToString();
							}
							pin++;
							break;
					}
					s = string.Empty;
				}
				else
				{
					s += c;
				}
			}

			var sb = new StringBuilder("(");
			for (int i = 0; i < listOldPinNames.Count; ++i)
			{
				sb.Append(listOldPinNames[i] + ":" + listOldPortMap[i]);
				if (i == listOldPinNames.Count - 1)
				{
					sb.Append(")");
				}
				else
				{
					sb.Append("), (");
				}
			}

			return sb.ToString();
		}

		/// <summary>
		/// Does nothing when the type is empty or no client is registered. The model name defaults
		/// to the SPICE type. The data file kind comes from the client, and the Netlist and Spice
		/// Prefix parameters are always added.
		/// </summary>
		public static void AddComponentSimulationImplementation(SCHInterfaces.ISchComponent component,
			string simulationType, string simulationModel, string simulationFile,
			string simulationPins, string simulationNetlist, string simulationDefaults)
		{
			if (string.IsNullOrEmpty(simulationType))
			{
				return;
			}

			if (string.IsNullOrEmpty(simulationModel))
			{
				simulationModel = GetSpiceType(simulationType);
			}

			var client = IoCProvider.ResolveOptional<Client>();

			if (client is null)
			{
				return;
			}

			var implementation = component.AddImplementation(simulationModel, "SIM", GetSpiceType(simulationType));

			simulationFile = ModelFilename_ReplaceModelPath(simulationFile);
			if (!string.IsNullOrEmpty(simulationFile))
			{
				string datafileKind = client.GetDocumentKindFromDocumentPath(simulationFile);
				implementation.AddDataFileLink(simulationModel, simulationFile, datafileKind);
			}

			var imlementationPinMap = implementation.GetState_MapAsString();
			string newPinMap = TranslateSimulationPinsToPortMap(simulationPins, imlementationPinMap);
			implementation.SetState_MapAsString(newPinMap);

			implementation.AddParameter(0, SimulationParameterNameNetlist, simulationNetlist);
			implementation.AddParameter(0, SimulationParameterNameSpicePrefix, GetSpicePrefix(simulationType));

			if (!string.IsNullOrEmpty(simulationDefaults))
			{
				implementation.AddParameter(0, ParameterNameTempSimDefaults, simulationDefaults);
			}
		}

		/// <summary>
		/// Unlike AddComponentSimulationImplementation, it goes on when no client is registered and
		/// takes the document kind from ClientUtils.
		/// </summary>
		public static void AddSimImplementationToComponent(SCHInterfaces.ISchComponent component, string simType,
			string simModel, string simFile, string simPins, string simNetList, string simDefaults)
		{
			if (string.IsNullOrEmpty(simType))
			{
				return;
			}

			string spiceType = GetSpiceType(simType);

			if (string.IsNullOrEmpty(simModel))
			{
				simModel = spiceType;
			}

			SCHInterfaces.IImplementation implementation = component.AddImplementation(simModel, "SIM", spiceType);
			simFile = ModelFilename_ReplaceModelPath(simFile);
			if (!string.IsNullOrEmpty(simFile))
			{
				string documentKind = ClientUtils.Instance.GetDocumentKindFromDocumentPath(simFile, null);
				implementation.AddDataFileLink(simModel, simFile, documentKind);
			}

			string portMap = implementation.GetState_MapAsString();
			portMap = TranslateSimulationPinsToPortMap(simPins, portMap);
			implementation.SetState_MapAsString(portMap);
			implementation.AddParameter(0, SimulationParameterNameNetlist, simNetList);
			implementation.AddParameter(0, SimulationParameterNameSpicePrefix, GetSpicePrefix(simType));

			if (!string.IsNullOrEmpty(simDefaults))
			{
				implementation.AddParameter(0, ParameterNameTempSimDefaults, simDefaults);
			}
		}

        /// <summary>
        /// True when the name ends with either the metric or the imperial default primitives
        /// extension.
        /// </summary>
        public static bool IsGlobalDefaultsFile(string fileName)
        {
            return fileName.EndsWith(Rt_Schematic.Consts.cDefaultPrimitivesFileExtension[Rt_Schematic.TUnitSystem.eMetric]) ||
                   fileName.EndsWith(Rt_Schematic.Consts.cDefaultPrimitivesFileExtension[Rt_Schematic.TUnitSystem.eImperial]);
        }
    }
}
