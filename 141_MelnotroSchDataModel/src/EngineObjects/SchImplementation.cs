/*
 * Wraps a data-layer implementation record and its pin map as a schematic engine object. The
 * record holds model name, type, description, a use-component-library flag, three GUIDs and
 * datafile links. Create builds the object and then runs Init, which seeds defaults for new
 * records, finds or builds the map wrapper and links it back. Importers parse parameter state
 * strings from a database, a design library or a GUID source, and write the values into this
 * object's parameters, the owning component or its pins. Editing and default-state updates go
 * through a model type manager that is resolved optionally and report false or null when it is
 * absent. Import and export handlers convert the v1 file-format fields into datafile links and
 * back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Events.Interfaces;
using Melnotro.Sch.DataModel.ImportExport;
using Melnotro.Sch.DataModel.Objects;
using Rt_Schematic;
using RT_IntegratedLibrary;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using Rt_SignalIntegrity;
using Rt_SiSupport;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects
{
	public class SchImplementation : SchBasicContainer, ISch_Implementation, IImplementation
	{
		/// <summary>
		/// Cast of the base data object. The members below use it directly, so they assume it is a
		/// SchDataImplementation.
		/// </summary>
		public SchDataImplementation DataObject => GetDataObject() as SchDataImplementation;

		public const int MaxV10Parameters = 8;

		public const int MatchingIndexOffset = 100;

		public const string ModelTypePCBLIB = "PCBLIB";

		private const string ModelTypeSIM = "SIM";

		/// <summary>
		/// Set by Init and linked back through its Implementation property. Every map call below
		/// needs Init to have run first.
		/// </summary>
		private SchImplementationMap implementationMap;

		protected SchImplementation(SchDataImplementation dataObject) : base(dataObject)
		{
		}

		/// <summary>
		/// Runs Init after construction. An instance made with the protected constructor alone has
		/// no map wrapper.
		/// </summary>
		public static SchImplementation Create(SchDataImplementation dataObject)
		{
			SchImplementation implementation = new SchImplementation(dataObject);
			implementation.Init();
			return implementation;
		}

		/// <summary>
		/// Factory hook for the base class. A data object of any other type reaches Create as null.
		/// </summary>
		protected override SchBasicContainer CreateInstance(object dataObject)
		{
			return Create(dataObject as SchDataImplementation);
		}

		protected override void Init()
		{
			base.Init();
			// Defaults are written only for fresh objects. When the object is built from an
			// existing data object, the loaded values are kept.
			if (!base.CreatedByDataObject)
			{
				DataObject.SetDescription(string.Empty);
				DataObject.SetUseComponentLibrary(false);
				DataObject.SetModelName(string.Empty);
				DataObject.SetModelType(string.Empty);
				DataObject.SetIsCurrent(false);
				DataObject.SetModelVaultGUID(string.Empty);
				DataObject.SetModelItemGUID(string.Empty);
				DataObject.SetModelRevisionGUID(string.Empty);
			}
			// Reuses the wrapper that already owns the data map, so a map that has a wrapper keeps
			// it. Otherwise a new wrapper is created around the map.
			implementationMap = (((ISchDataObject)DataObject.GetMap()).GetOwner() as SchImplementationMap) ?? SchImplementationMap.Create((SchDataImplementationMap)DataObject.GetMap());
			implementationMap.Implementation = this;
			SetState_Default(DefaultUnitSystem, true, base.CreatedByDataObject);
		}

		/// <summary>
		/// Null is stored as an empty string here, as in the other string setters of this class.
		/// </summary>
		public void SetState_Description(string value)
		{
			DataObject.SetDescription(value ?? string.Empty);
		}

		public void SetState_ModelName(string value)
		{
			DataObject.SetModelName(value ?? string.Empty);
		}

		public void SetState_ModelType(string value)
		{
			DataObject.SetModelType(value ?? string.Empty);
		}

		public void SetState_IntegratedModel(bool value)
		{
		}

		public void SetState_DatabaseModel(bool value)
		{
		}

		/// <summary>
		/// Both datalink setters, and SetState_UseComponentLibrary, write the same
		/// use-component-library flag. Changing any one of them changes all three getters.
		/// </summary>
		public void SetState_DatalinksLocked(bool value)
		{
			DataObject.SetUseComponentLibrary(value);
		}

		public void SetState_DatabaseDatalinksLocked(bool value)
		{
			DataObject.SetUseComponentLibrary(value);
		}

		public void SetState_IsCurrent(bool value)
		{
			DataObject.SetIsCurrent(value);
		}

		public void SetState_MapAsString(string value)
		{
			implementationMap.SetState_MapFromString(value ?? string.Empty);
		}

		public string GetState_Description()
		{
			return DataObject.GetDescription();
		}

		public string GetState_ModelName()
		{
			return DataObject.GetModelName();
		}

		public string GetState_ModelType()
		{
			return DataObject.GetModelType();
		}

		/// <summary>
		/// Derived, not stored. The container is tried first and the original container second. The
		/// result is true when the component's source library name is recognised as an integrated
		/// library, and false when neither container is a component.
		/// </summary>
		public bool GetState_IntegratedModel()
		{
			ISchComponent schComponent = GetState_Container() as ISchComponent ?? (GetState_OriginalContainer() as ISchComponent);
			if (schComponent != null)
			{
				return IntegratedLibrary.GlobalVars.IsIntLibrary(schComponent.GetState_SourceLibraryName());
			}
			return false;
		}

		/// <summary>
		/// Returns the same value as GetState_IntegratedModel.
		/// </summary>
		public bool GetState_DatabaseModel()
		{
			return GetState_IntegratedModel();
		}

		public bool GetState_DatalinksLocked()
		{
			return DataObject.GetUseComponentLibrary();
		}

		public bool GetState_DatabaseDatalinksLocked()
		{
			return DataObject.GetUseComponentLibrary();
		}

		public bool GetState_IsCurrent()
		{
			return DataObject.GetIsCurrent();
		}

		public string GetState_MapAsString()
		{
			return implementationMap.MapAsString();
		}

		public IMapDefiner GetState_DefinerByInterfaceDesignator(string s)
		{
			return implementationMap.GetState_DefinerByInterfaceDesignator(s ?? string.Empty);
		}

		public int GetState_DatafileLinkCount()
		{
			return DataObject.GetDatafileLinkList().GetCount();
		}

		/// <summary>
		/// Uses the same map lookup as GetState_DefinerByInterfaceDesignator, typed for the
		/// schematic interface.
		/// </summary>
		public ISch_MapDefiner GetState_SchDefinerByInterfaceDesignator(string s)
		{
			return implementationMap.GetState_DefinerByInterfaceDesignator(s ?? string.Empty);
		}

		/// <summary>
		/// The index is passed straight to the link list; valid values run from 0 to
		/// GetState_DatafileLinkCount() - 1.
		/// </summary>
		public ISch_ModelDatafileLink GetState_SchDatafileLink(int i)
		{
			return DataObject.GetDatafileLinkList().GetItem(i);
		}

		public void Map_Update_FromString(string value)
		{
			implementationMap.Update_MapFromString(value ?? string.Empty);
		}

		public void AddDataFileLink(string entityName, string location, string fileKind)
		{
			ISch_ModelDatafileLink schDatafileLink = DataObject.GetDatafileLinkList().AddNew();
			schDatafileLink.SetState_EntityName(entityName ?? string.Empty);
			schDatafileLink.SetState_Location(location ?? string.Empty);
			schDatafileLink.SetState_FileKind(fileKind ?? string.Empty);
		}

		/// <summary>
		/// Replaces the links rather than merging them. Existing links are cleared first, then each
		/// source link is copied field by field into a new entry. If the source is this object, its
		/// count is read after the clear, so nothing gets copied.
		/// </summary>
		public void CopyDatafileLinksFrom(IImplementation implementation)
		{
			ClearAllDatafileLinks();
			foreach (ISch_ModelDatafileLink schDatafileLink in ListUtils.GetObjects(implementation.GetState_DatafileLinkCount(), implementation.GetState_SchDatafileLink))
			{
				ISch_ModelDatafileLink newLink = DataObject.GetDatafileLinkList().AddNew();
				newLink.SetState_EntityName(schDatafileLink.GetState_EntityName());
				newLink.SetState_Location(schDatafileLink.GetState_Location());
				newLink.SetState_FileKind(schDatafileLink.GetState_FileKind());
			}
		}

		public void ClearAllDatafileLinks()
		{
			DataObject.GetDatafileLinkList().Clear();
		}

		/// <summary>
		/// Replaces the target's first-level parameters. Those parameters are removed and destroyed
		/// first, and then each of this object's parameters is added to the target as a replica
		/// made with I_Replicate_ForgetOriginal, not as the original.
		/// </summary>
		public void CopyParametersTo(IImplementation implementation)
		{
			foreach (ISchParameter objects in SchIterator.GetObjects<ISchParameter>(implementation, TLookupDepth.eLookupFirstLevel, TObjectId.eParameter))
			{
				implementation.RemoveContainedObject(objects);
				objects.DestroyObject();
			}
			foreach (ISchParameter objects2 in SchIterator.GetObjects<ISchParameter>(DataObject, TLookupDepth.eLookupFirstLevel, TObjectId.eParameter))
			{
				implementation.AddContainedObject(objects2.I_Replicate_ForgetOriginal());
			}
		}

		public void RemoveTrivialDefiners()
		{
			implementationMap.RemoveTrivialDefiners();
		}

		public bool Map_Import_FromUser(bool allowOneToMany)
		{
			return SchDataModel.Instance.Helper.Implementation_Map_Import_FromUser(this, allowOneToMany);
		}

		/// <summary>
		/// Clears every link's location and then sets the use-component-library flag.
		/// UnLockImplementation clears only the flag, so the locations are not restored.
		/// </summary>
		public void LockImplementation()
		{
			ISchDataModelDatafileLinkList datafileLinkList = DataObject.GetDatafileLinkList();
			foreach (ISch_ModelDatafileLink item in ListUtils.GetObjects(datafileLinkList.GetCount(), datafileLinkList.GetItem))
			{
				item.SetState_Location(string.Empty);
			}
			DataObject.SetUseComponentLibrary(true);
		}

		public void LockDatabaseImplementation()
		{
			LockImplementation();
		}

		public void UnLockImplementation()
		{
			DataObject.SetUseComponentLibrary(false);
		}

		public void UnLockDatabaseImplementation()
		{
			UnLockImplementation();
		}

		/// <summary>
		/// Acts only when the model type is SIM, compared without case; any other type leaves
		/// everything unchanged. The string is parsed into name/value pairs, and five "Simulation
		/// ..." entries are copied into local parameters with shorter names, for example
		/// "Simulation Kind" into "Kind".
		/// </summary>
		public void SetState_FromDatabaseParameters(ISchComponent component, string paramsString)
		{
			if (!string.Equals(DataObject.GetModelType(), "SIM", StringComparison.OrdinalIgnoreCase))
			{
				return;
			}
			Dictionary<string, string> databaseParameters = ParameterUtils.ParseParametersStateString(paramsString);
			// These five parameters are set or created even when their key is absent, using the
			// decoded result of the null value TryGetValue leaves.
			SetState_FromDatabaseParameter(databaseParameters, "Simulation Kind", "Kind");
			SetState_FromDatabaseParameter(databaseParameters, "Simulation SubKind", "SubKind");
			SetState_FromDatabaseParameter(databaseParameters, "Simulation SpicePrefix", "Spice Prefix");
			SetState_FromDatabaseParameter(databaseParameters, "Simulation ExcludedParts", "Excluded Parts");
			SetState_FromDatabaseParameter(databaseParameters, "Simulation Netlist", "Netlist");
			SetState_ParametersFromDatabaseParameters(component, databaseParameters);
			// Unlike the five entries above, the description and the port map change only when
			// their key is present.
			if (databaseParameters.TryGetValue("Simulation Description", out var databaseValue))
			{
				DataObject.SetDescription(ParameterUtils.DecodeParameterString(databaseValue));
			}
			if (databaseParameters.TryGetValue("Simulation PortMap", out databaseValue))
			{
				SetState_MapAsString(ParameterUtils.DecodeParameterString(databaseValue));
			}
		}

		/// <summary>
		/// The "Simulation Parameters" entry is itself an encoded state string, so it is decoded
		/// and parsed again. Each entry sets or creates a local string parameter. A key starting
		/// with '!' is stored without the '!' and kept off the component; any other key is also set
		/// or created on the component. Example: key "!Temp" with value "27" gives a local "Temp"
		/// only, while key "Vdd" with value "5" gives "Vdd" on both.
		/// </summary>
		private void SetState_ParametersFromDatabaseParameters(ISchComponent component, Dictionary<string, string> parameters)
		{
			if (!parameters.TryGetValue("Simulation Parameters", out var value))
			{
				return;
			}
			value = ParameterUtils.DecodeParameterString(value);
			foreach (KeyValuePair<string, string> parseParameters in ParameterUtils.ParseParametersStateString(value))
			{
				bool copyToComponent = parseParameters.Key[0] != '!';
				string parameterName = (copyToComponent ? parseParameters.Key : parseParameters.Key.Substring(1));
				ISchParameter state_ParameterByName = GetState_ParameterByName(parameterName);
				if (state_ParameterByName == null)
				{
					AddParameter(TParameterType.eParameterType_String, parameterName, parseParameters.Value);
				}
				else
				{
					state_ParameterByName.SetState_Text(parseParameters.Value);
				}
				if (copyToComponent)
				{
					// The variable is reused here to hold the component's parameter of the same
					// name.
					state_ParameterByName = component.GetState_ParameterByName(parameterName);
					if (state_ParameterByName == null)
					{
						component.AddParameter(TParameterType.eParameterType_String, parameterName, parseParameters.Value);
					}
					else
					{
						state_ParameterByName.SetState_Text(parseParameters.Value);
					}
				}
			}
		}

		private void SetState_FromDatabaseParameter(Dictionary<string, string> parameters, string databaseParameterName, string parameterName)
		{
			parameters.TryGetValue(databaseParameterName, out var value);
			value = ParameterUtils.DecodeParameterString(value);
			ISchParameter state_ParameterByName = GetState_ParameterByName(parameterName);
			if (state_ParameterByName == null)
			{
				AddParameter(TParameterType.eParameterType_String, parameterName, value);
			}
			else
			{
				state_ParameterByName.SetState_Text(value);
			}
		}

		/// <summary>
		/// Keys carry the model index as a suffix. For index 2 they are ModelDescription2,
		/// ModelMapAsString2, and numbered pairs Model2_ParameterName0/Model2_ParameterValue0,
		/// Model2_ParameterName1/Model2_ParameterValue1, and so on. The loop stops at the first
		/// missing name number, so a gap ends the import.
		/// </summary>
		public void SetState_FromDesignLibraryParameters(ISchComponent component, string paramsString, int index)
		{
			paramsString = paramsString ?? string.Empty;
			Dictionary<string, string> parameters = ParameterUtils.ParseParametersStateString(paramsString);
			string indexText = index.ToString();
			// The description is stored as found, without DecodeParameterString. The map is
			// applied only when it is non-empty.
			if (parameters.TryGetValue("ModelDescription" + indexText, out var entryValue))
			{
				DataObject.SetDescription(entryValue);
			}
			if (parameters.TryGetValue("ModelMapAsString" + indexText, out entryValue) && !string.IsNullOrEmpty(entryValue))
			{
				implementationMap.SetState_MapFromString(entryValue);
			}
			string nameKeyPrefix = "Model" + indexText + "_ParameterName";
			string valueKeyPrefix = "Model" + indexText + "_ParameterValue";
			int parameterNumber = 0;
			while (parameters.TryGetValue(nameKeyPrefix + parameterNumber, out var parameterName))
			{
				// A name without a matching value entry gets an empty value, which is then decoded
				// like the others.
				if (!parameters.TryGetValue(valueKeyPrefix + parameterNumber, out entryValue))
				{
					entryValue = string.Empty;
				}
				entryValue = ParameterUtils.DecodeParameterString(entryValue);
				// Names starting with "PinModel" set pin parameters instead of a parameter of this
				// implementation.
				if (parameterName.StartsWith("PinModel", StringComparison.OrdinalIgnoreCase))
				{
					SetStatePin_FromSiPinModelParameter(component, entryValue);
				}
				else
				{
					ISchParameter state_ParameterByName = GetState_ParameterByName(parameterName);
					if (state_ParameterByName == null)
					{
						AddParameter(TParameterType.eParameterType_String, parameterName, entryValue);
					}
					else
					{
						state_ParameterByName.SetState_Text(entryValue);
					}
				}
				parameterNumber++;
			}
		}

		/// <summary>
		/// Needs the optional SI support module. Nothing happens if the module is missing, if it
		/// builds no pin model from the string, or if no pin carries the model's designator.
		/// pinCount comes from the designator lookup across all modes, and the loop then takes pins
		/// by position 0 to pinCount - 1 through GetState_Pins_Pin.
		/// </summary>
		private void SetStatePin_FromSiPinModelParameter(ISchComponent component, string parameters)
		{
			ISiSupportServerModule siSupportModule = IoCProvider.ResolveOptional<ISiSupportServerModule>();
			ISiPinModel pinModel = siSupportModule?.CreateSiPinModel(parameters);
			if (pinModel == null)
			{
				return;
			}
			using (new ComWrapperExt<ISiPinModel>(pinModel, siSupportModule, false))
			{
				int pinCount = component.GetState_PinsByDesignator_ForAllModes_Count(pinModel.GetDesignator());
				if (pinCount == 0)
				{
					return;
				}
				string technology = pinModel.GetTechnology();
				string model = pinModel.GetModel();
				string inputModel = pinModel.GetInputModel();
				string outputModel = pinModel.GetOutputModel();
				for (int i = 0; i < pinCount; i++)
				{
					ISchPin pin = component.GetState_Pins_Pin(i);
					SetupPinParameter(pin, "TECH", technology);
					SetupPinParameter(pin, "SI_MODEL", model);
					SetupPinParameter(pin, "SI_INPUT_MODEL", inputModel);
					SetupPinParameter(pin, "SI_OUTPUT_MODEL", outputModel);
				}
			}
		}

		/// <summary>
		/// Skips empty values and "Default" in any case, leaving an existing pin parameter
		/// unchanged; for example, a technology of "default" writes nothing for TECH. Otherwise it
		/// updates the named parameter, creating it as a hidden parameter first if it is missing.
		/// </summary>
		private void SetupPinParameter(ISchPin pin, string paramName, string value)
		{
			if (!string.IsNullOrEmpty(value) && !string.Equals(value, "Default", StringComparison.OrdinalIgnoreCase))
			{
				ISchParameter pinParameter = pin.GetState_ParameterByName(paramName);
				if (pinParameter == null)
				{
					pinParameter = pin.AddParameter();
					pinParameter.SetState_Name(paramName);
					pinParameter.SetState_IsHidden(true);
				}
				pinParameter.SetState_Text(value);
			}
		}

		/// <summary>
		/// Each GUID key carries the index suffix, as in ModelVaultGUID0. Only non-empty values are
		/// written; a missing or empty entry leaves the current GUID as it is.
		/// </summary>
		public void SetState_FromGUIDParameters(ISchComponent component, string paramsString, int index)
		{
			paramsString = paramsString ?? string.Empty;
			Dictionary<string, string> parameters = ParameterUtils.ParseParametersStateString(paramsString);
			string indexText = index.ToString();
			if (parameters.TryGetValue("ModelVaultGUID" + indexText, out var guid) && !string.IsNullOrEmpty(guid))
			{
				SetState_ModelVaultGUID(guid);
			}
			if (parameters.TryGetValue("ModelItemGUID" + indexText, out guid) && !string.IsNullOrEmpty(guid))
			{
				SetState_ModelItemGUID(guid);
			}
			if (parameters.TryGetValue("ModelRevisionGUID" + indexText, out guid) && !string.IsNullOrEmpty(guid))
			{
				SetState_ModelRevisionGUID(guid);
			}
		}

		/// <summary>
		/// Returns false when the model type manager is not registered, the stored type name does
		/// not resolve, or the type has no editor. Otherwise it returns what the editor's
		/// SetDefaultModelState reports. isLibraryModel is true when the owning document is a
		/// schematic library.
		/// </summary>
		public bool UpdateForChange()
		{
			IModelTypeManager modelTypeManager = IoCProvider.ResolveOptional<IModelTypeManager>();
			if (modelTypeManager == null)
			{
				return false;
			}
			string modelType = DataObject.GetModelType();
			IModelType modelTypeInfo = modelTypeManager.ModelTypeFromName(modelType);
			if (modelTypeInfo == null)
			{
				return false;
			}
			using (new ComWrapperExt<IModelType>(modelTypeInfo, modelTypeManager, false))
			{
				using (ComWrapperExt<IModelEditor> modelEditorWrapper = new ComWrapperExt<IModelEditor>(modelTypeInfo.Editor(), modelTypeInfo, false))
				{
					if (modelEditorWrapper.Value != null)
					{
						bool isLibraryModel = GetOwnerDocumentExt() is ISchLib;
						return modelEditorWrapper.Value.SetDefaultModelState(this, Container as ISch_Component, isLibraryModel);
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Returns null when no model type manager is registered; otherwise it returns whatever
		/// ModelTypeFromName gives for the stored type name.
		/// </summary>
		public IModelType ModelTypeInfo()
		{
			IModelTypeManager modelTypeManager = IoCProvider.ResolveOptional<IModelTypeManager>();
			if (modelTypeManager == null)
			{
				return null;
			}
			string modelType = DataObject.GetModelType();
			return modelTypeManager.ModelTypeFromName(modelType);
		}

		/// <summary>
		/// Returns null unless an integrated library manager is registered. The resolved model type
		/// is held in a ComWrapper for the call, and its editor is returned, or null when no type
		/// resolves.
		/// </summary>
		public IModelEditor ModelEditor()
		{
			if (IoCProvider.ResolveOptional<IIntegratedLibraryManager>() == null)
			{
				return null;
			}
			using ComWrapper<IModelType> comWrapper = new ComWrapper<IModelType>(ModelTypeInfo());
			return comWrapper.Value?.Editor();
		}

		/// <summary>
		/// Returns null when there is no editor or the editor does not implement the highlighted
		/// interface.
		/// </summary>
		public IHighlightedModelEditor HighlightedModelEditor()
		{
			return ModelEditor() as IHighlightedModelEditor;
		}

		public void SetState_UseComponentLibrary(bool value)
		{
			DataObject.SetUseComponentLibrary(value);
		}

		public bool GetState_UseComponentLibrary()
		{
			return DataObject.GetUseComponentLibrary();
		}

		public void SetState_ModelVaultGUID(string value)
		{
			DataObject.SetModelVaultGUID(value ?? string.Empty);
		}

		public void SetState_ModelItemGUID(string value)
		{
			DataObject.SetModelItemGUID(value ?? string.Empty);
		}

		public void SetState_ModelRevisionGUID(string value)
		{
			DataObject.SetModelRevisionGUID(value ?? string.Empty);
		}

		public string GetState_ModelRevisionGUID()
		{
			return DataObject.GetModelRevisionGUID();
		}

		public string GetState_ModelItemGUID()
		{
			return DataObject.GetModelItemGUID();
		}

		public string GetState_ModelVaultGUID()
		{
			return DataObject.GetModelVaultGUID();
		}

		/// <summary>
		/// Builds a definer with exactly one implementation designator and offers it to the map.
		/// The definer is returned only if the map accepts it; otherwise the result is null and the
		/// definer is not in the map.
		/// </summary>
		public IMapDefiner AddDefiner(string designatorInterface, string designatorImplementation)
		{
			SchMapDefiner definer = SchMapDefiner.Create(null);
			definer.DataObject.SetDesignatorInterface(designatorInterface ?? string.Empty);
			definer.DataObject.GetImplementationDesignatorList().Add(designatorImplementation ?? string.Empty);
			if (implementationMap.AddMapDefinerIfPossible(definer))
			{
				return definer;
			}
			return null;
		}

		/// <summary>
		/// Matches every first-level definer whose interface designator equals the argument,
		/// ignoring case. Each one the map agrees to remove is destroyed; any the map refuses stay
		/// in it.
		/// </summary>
		public void RemoveAndFreeDefiner(string designatorInterface)
		{
			designatorInterface = designatorInterface ?? string.Empty;
			foreach (SchMapDefiner item in SchIterator.GetObjects<SchMapDefiner>(implementationMap.DataObject, TLookupDepth.eLookupFirstLevel, TObjectId.eMapDefiner).Where((SchMapDefiner mapDefiner) => string.Equals(designatorInterface, mapDefiner.GetState_Designator_Interface(), StringComparison.OrdinalIgnoreCase)))
			{
				if (implementationMap.RemoveMapDefinerIfPossible(item))
				{
					item.DestroyObject();
				}
			}
		}

		public override string GetState_Text()
		{
			return GetTextIdentifier();
		}

		/// <summary>
		/// The map wrapper is reported as this object's only field object; HasFieldObjects returns
		/// true to match.
		/// </summary>
		protected override void GetFieldObjects(ICollection<SchBasicContainer> list)
		{
			list.Add(implementationMap);
		}

		protected override bool HasFieldObjects()
		{
			return true;
		}

		public override bool Import_FromUser()
		{
			return DoImport_FromUser(readOnly: false);
		}

		public override bool Import_FromUser_ReadOnly()
		{
			return DoImport_FromUser(readOnly: true);
		}

		/// <summary>
		/// Returns false when no editor resolves. The edit context is Library when the owner
		/// document is a schematic library, and Project otherwise.
		/// </summary>
		private bool DoImport_FromUser(bool readOnly)
		{
			IModelTypeManager modelTypeManager = IoCProvider.ResolveOptional<IModelTypeManager>();
			using ComWrapperExt<IModelType> comWrapperExt = new ComWrapperExt<IModelType>(ModelTypeInfo(), modelTypeManager, false);
			using ComWrapperExt<IModelEditor> comWrapperExt2 = new ComWrapperExt<IModelEditor>(ModelEditor(), comWrapperExt.Value, false);
			if (comWrapperExt2.Value == null)
			{
				return false;
			}
			TModelEditContext editContext = ((!(GetOwnerDocumentExt() is ISchLib)) ? TModelEditContext.eProject : TModelEditContext.eModelEditContext_Library);
			// Read-only editing needs an editor that implements IModelEditor3. Otherwise it falls
			// through to the normal, editable EditModel.
			if (readOnly)
			{
				IModelEditor3 modelEditor3 = comWrapperExt2.Value as IModelEditor3;
				if (modelEditor3 != null)
				{
					return modelEditor3.EditModel_ReadOnly(this, Container as ISch_Component, editContext);
				}
			}
			return comWrapperExt2.Value.EditModel(this, Container as ISch_Component, editContext);
		}

		public override string GetState_IdentifierString()
		{
			return GetTextIdentifier();
		}

		/// <summary>
		/// Parameters are detached first, so the base save runs without them. They are then saved
		/// through a temporary list and moved back, which leaves this object owning them again
		/// afterwards.
		/// </summary>
		public override void AddAllToListForSave(ISafeInterfaceList oldObjectsList, ISafeInterfaceList newObjectsList)
		{
			SchParameterList schParameterList = SchParameterList.Create(null);
			foreach (ISchParameter objects in SchIterator.GetObjects<ISchParameter>(DataObject, TLookupDepth.eLookupFirstLevel, TObjectId.eParameter))
			{
				schParameterList.AddParameter(objects);
				RemoveContainedObject(objects);
			}
			// The old list's count is taken before the base call adds anything. It becomes the
			// owner index of the temporary parameter list.
			int count_ISafeInterfaceList = oldObjectsList.GetCount_ISafeInterfaceList();
			base.AddAllToListForSave(oldObjectsList, newObjectsList);
			schParameterList.SetOwnerIndexForSave(count_ISafeInterfaceList);
			schParameterList.AddAllForSave(oldObjectsList, newObjectsList);
			foreach (ISchParameter objects2 in SchIterator.GetObjects<ISchParameter>((ISchDataObject)((SchContainedObject)schParameterList).DataObject, TLookupDepth.eLookupFirstLevel, TObjectId.eParameter))
			{
				schParameterList.RemoveParameter(objects2);
				AddContainedObject(objects2);
			}
		}

		public override TObjectId GetState_ObjectId()
		{
			return TObjectId.eImplementation;
		}

		/// <summary>
		/// Only v1 files are converted. A legacy location becomes a datafile link: the entity is
		/// the model name, the location has its model path replaced, and the kind is the model
		/// type. With no location, links with an empty kind get the document kind, falling back to
		/// the model type when that is empty too.
		/// </summary>
		public override void HandleAfterImportEvent(ISchDataImportExportEvent schDataEvent)
		{
			base.HandleAfterImportEvent(schDataEvent);
			if (schDataEvent.GetVersion() != TFileFormatVersion.TFileFormatVersion_v1)
			{
				return;
			}
			SetState_IntegratedModel(DataObject.GetIntegratedModel());
			SetState_DatabaseModel(DataObject.GetDatabaseModel());
			ISchDataModelDatafileLinkList datafileLinkList = DataObject.GetDatafileLinkList();
			if (!string.IsNullOrEmpty(DataObject.GetLocation()))
			{
				ISch_ModelDatafileLink schDatafileLink = datafileLinkList.AddNew();
				schDatafileLink.SetState_EntityName(DataObject.GetModelName());
				schDatafileLink.SetState_Location(SchDataImporterExporterUtils.ModelFilename_ReplaceModelPath(DataObject.GetLocation()));
				schDatafileLink.SetState_FileKind(DataObject.GetModelType());
			}
			else
			{
				string documentKind = null;
				foreach (ISch_ModelDatafileLink item in ListUtils.GetObjects(datafileLinkList.GetCount(), datafileLinkList.GetItem))
				{
					if (string.IsNullOrEmpty(item.GetState_FileKind()))
					{
						if (documentKind == null)
						{
							// The lookup runs at most once and is shared by all links that lack a
							// kind.
							documentKind = ClientUtils.Instance.GetDocumentKindFromDocumentPath(DataObject.GetLocation(), null);
						}
						item.SetState_FileKind(documentKind);
						if (string.IsNullOrEmpty(item.GetState_FileKind()))
						{
							item.SetState_FileKind(DataObject.GetModelType());
						}
					}
				}
			}
			// A PCBLIB model that has no links at all gets one with an empty location and the kind
			// "PCBLib".
			if (datafileLinkList.GetCount() == 0 && string.Equals(DataObject.GetModelType(), "PCBLIB", StringComparison.OrdinalIgnoreCase))
			{
				ISch_ModelDatafileLink schDatafileLink2 = datafileLinkList.AddNew();
				schDatafileLink2.SetState_EntityName(DataObject.GetModelName());
				schDatafileLink2.SetState_Location(string.Empty);
				schDatafileLink2.SetState_FileKind("PCBLib");
			}
		}

		public override void HandleBeforeExportEvent(ISchDataImportExportEvent schDataEvent)
		{
			base.HandleBeforeExportEvent(schDataEvent);
			// Writes the derived integrated and database flags into the data object so that v1
			// output carries them.
			if (schDataEvent.GetVersion() == TFileFormatVersion.TFileFormatVersion_v1)
			{
				DataObject.SetIntegratedModel(GetState_IntegratedModel());
				DataObject.SetDatabaseModel(GetState_DatabaseModel());
			}
		}

		public override void ExportToDebug()
		{
			OutputDebug("   ModelName               " + DataObject.GetModelName());
			OutputDebug("   ModelType               " + DataObject.GetModelType());
			OutputDebug("   IsCurrent               " + DataObject.GetIsCurrent().ToString().FirstCharToUpper());
			OutputDebug("   DatalinksLocked         " + GetState_DatalinksLocked().ToString().FirstCharToUpper());
			OutputDebug("   DatabaseDatalinksLocked " + GetState_DatabaseDatalinksLocked().ToString().FirstCharToUpper());
			OutputDebug("   IntegratedModel         " + GetState_IntegratedModel().ToString().FirstCharToUpper());
			OutputDebug("   DatabaseModel           " + GetState_DatabaseModel().ToString().FirstCharToUpper());
			OutputDebug("   ModelVaultGUID          " + DataObject.GetModelVaultGUID());
			OutputDebug("   ModelItemGUID           " + DataObject.GetModelItemGUID());
			OutputDebug("   ModelRevisionGUID       " + DataObject.GetModelRevisionGUID());
			int index = 0;
			foreach (ISch_ModelDatafileLink item in ListUtils.GetObjects(GetState_DatafileLinkCount(), DataObject.GetDatafileLinkList().GetItem))
			{
				OutputDebug($"   ModelDatafileEntity  {index} {item.GetState_EntityName()}");
				OutputDebug($"   ModelDatafileLocation{index} {item.GetState_Location()}");
				OutputDebug($"   ModelDatafileKind    {index} {item.GetState_FileKind()}");
				index++;
			}
			implementationMap.ExportToDebug();
		}

		/// <summary>
		/// Model type and name joined by one space; for type "SIM" and name "RES" this gives "SIM
		/// RES".
		/// </summary>
		private string GetTextIdentifier()
		{
			return DataObject.GetModelType() + " " + DataObject.GetModelName();
		}
	}
}
