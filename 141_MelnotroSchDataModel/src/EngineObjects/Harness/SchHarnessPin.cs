/*
 * A harness pin that tracks the unique ids of the wires connected to it and owns lists of cavity
 * parts keyed by part type. Reads go through the data object's Cavities dictionary. Set and add
 * calls are delegated to HarnessAssociatedPartUtils. Each item returned is the owner of a cavity
 * data entry, cast to ISch_HarnessComponent.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Base;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Objects.Harness;
using Basic;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Harness
{
	public class SchHarnessPin : SchPin, ISch_HarnessPin, ISch_Pin, ISch_ParametrizedGroup, ISch_GraphicalObject, ISch_BasicContainer, ISchHarnessPin, ISchPin, IParametrizedGroup, IGraphicalObject, IBasicContainer, ISch_HarnessCavityPartsOwner
	{
		/// <summary>
		/// Hides the base DataObject with the typed harness pin data. It falls back to the base
		/// object when the constructor receives null.
		/// </summary>
		public new SchDataHarnessPin DataObject { get; }

		protected SchHarnessPin(SchDataHarnessPin dataObject)
			: base(dataObject)
		{
			DataObject = dataObject ?? (base.DataObject as SchDataHarnessPin);
		}

		public static SchHarnessPin Create(SchDataHarnessPin dataObject)
		{
			SchHarnessPin schHarnessPin = new SchHarnessPin(dataObject);
			schHarnessPin.Init();
			return schHarnessPin;
		}

		protected override SchBasicContainer CreateInstanceByOwnerAnalysis(IBasicContainer dstOwner)
		{
			// Passes null so the constructor takes its data object from the base.
			return Create(null);
		}

		protected override SchBasicContainer CreateInstance(object dataObject)
		{
			return Create(dataObject as SchDataHarnessPin);
		}

		public override TObjectId GetState_ObjectId()
		{
			return TObjectId.eHarnessPin;
		}

		public string GetState_ConnectedWireUniqueId(int index)
		{
			return DataObject.ConnectedWiresUniqueIds[index];
		}

		public int GetState_ConnectedWiresUniqueIdsCount()
		{
			return DataObject.ConnectedWiresUniqueIds.Count;
		}

		public bool GetState_IsConnectedToAnyWire()
		{
			return DataObject.IsConnectedToAnyWire();
		}

		public override void ClearScrapCompileChanges()
		{
			// The connected-wire ids are emptied before the base clears its own compile changes.
			DataObject.ConnectedWiresUniqueIds = ListUtils.EmptyStringList;
			base.ClearScrapCompileChanges();
		}

		public int GetCount(THarnessCavityPartType itemType)
		{
			// A part type that has no list yields 0 rather than null.
			return GetCavitiesOfType(itemType)?.Count ?? 0;
		}

		public ISch_HarnessComponent GetItem(THarnessCavityPartType itemType, int index)
		{
			// Returns null when the type has no list or when the cavity's owner is not an
			// ISch_HarnessComponent. An index outside the list is not checked here.
			return GetCavitiesOfType(itemType)?[index].GetOwner() as ISch_HarnessComponent;
		}

		public ISch_HarnessComponent GetFirst(THarnessCavityPartType itemType)
		{
			return GetItem(itemType, 0);
		}

		public bool SetItem(THarnessCavityPartType itemType, int index, ISch_HarnessComponent item)
		{
			return HarnessAssociatedPartUtils.SetCavity(DataObject, itemType, index, item);
		}

		public bool SetFirst(THarnessCavityPartType itemType, ISch_HarnessComponent item)
		{
			return SetItem(itemType, 0, item);
		}

		public bool AddItem(THarnessCavityPartType itemType, ISch_HarnessComponent item)
		{
			return AddItem(itemType, item, preserveId: false);
		}

		public bool AddItem(THarnessCavityPartType itemType, ISch_HarnessComponent item, bool preserveId)
		{
			return HarnessAssociatedPartUtils.AddCavity(DataObject, itemType, item, preserveId);
		}

		/// <summary>
		/// The type must already have a list. GetCavitiesOfType returns null otherwise, and
		/// RemoveAt is then called on null.
		/// </summary>
		public void Remove(THarnessCavityPartType itemType, int index)
		{
			var cavities = GetCavitiesOfType(itemType);
			cavities.RemoveAt(index);
		}

		public void RemoveAll()
		{
			DataObject.Cavities.Clear();
		}

		public void RemoveAllOfType(THarnessCavityPartType itemType)
		{
			// Drops the whole list for that type, so GetCount then returns 0 and GetItem returns
			// null.
			DataObject.Cavities.Remove(itemType);
		}

		/// <summary>
		/// Returns the live list held in the dictionary, so Remove changes the pin's data directly.
		/// </summary>
		private List<Melnotro.Sch.Interfaces.Objects.Harness.ISchDataHarnessComponent> GetCavitiesOfType(THarnessCavityPartType itemType) => DataObject.Cavities.TryGetValue(itemType, out var cavities) ? cavities : null;
	}
}
