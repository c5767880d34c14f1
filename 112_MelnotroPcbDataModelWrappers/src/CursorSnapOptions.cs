/*
 * Wraps cursor snapping settings held by an ICursorSnapOptionsImplementation. These cover near and
 * far object sets with their enable flags and near distance, snapping entities, guide and grid
 * switches, and electrical-grid range, multiplier and layer options. Construction creates the
 * implementation and initialises it against an optional board primitive. Nearly every member is a
 * public Get/Set method forwarding one value. The properties and the two indexers are built on
 * those methods, so a property and its method always reach the same implementation call. Settings
 * can also be moved in bulk through a parameter list.
 */
using System;
using CursorSnapOptions_intf;
using BaseImplementation_intf;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	public class CursorSnapOptions : BaseWrapper,CursorSnapOptions._SnappingEntity,CursorSnapOptions._NearObject
	{

		#region public interface

		/// <summary>
		/// aBoard defaults to null, and the null-conditional then passes null to InitAfterCreation
		/// instead of throwing. Otherwise it passes the board's implementation object rather than
		/// the wrapper itself.
		/// </summary>
		public CursorSnapOptions(Melnotro.Pcb.DataModel.Wrappers.Primitive aBoard = null) : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation(aBoard?.Implementation);
		}

		#endregion

		#region internal and private


		/// <summary>
		/// Creates no implementation, leaving that to whichever constructor chains here.
		/// </summary>
		protected CursorSnapOptions(bool dummy1, bool dummy2) : base(false, false)
		{}

		// For being able to create the class used in internal diagram constructors etc.
		internal static CursorSnapOptions CreateDefault()
		{
			// The returned object has no implementation created or initialised by this class.
			return new CursorSnapOptions(false, false);
		}

		#region Implementation handling
		/// <summary>
		/// IntPtr.Zero goes to the factory. The result fills the shared implementation field and is
		/// given this wrapper before being returned, so Implementation works right after.
		/// </summary>
		protected override IBaseImplementation CreateImplementation()
		{
			implementation = NativeImplementationFactory.Instance.CreateCursorSnapOptionsImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}
		
		// We need this to distinguish which qualifications are ours in case of multiple direct inheritance
		new internal ICursorSnapOptionsImplementation Implementation => (ICursorSnapOptionsImplementation)implementation;

		#endregion

		#region Methods

		/// <summary>
		/// Setters and getters in this region each forward one value. Nothing is cached in the
		/// wrapper, so a read after a write returns whatever the implementation stored.
		/// </summary>
		public void SetFarObjectSet(RT_PCB.TObjectSet value)
		{
			Implementation.SetFarObjectSet(value);
		}
		public void SetFarObjectsEnabled(bool value)
		{
			Implementation.SetFarObjectsEnabled(value);
		}
		public void SetNearDistance(int value)
		{
			Implementation.SetNearDistance(value);
		}
		public void SetNearObjectsEnabled(bool value)
		{
			Implementation.SetNearObjectsEnabled(value);
		}
		public void SetNearObjectSet(RT_PCB.TObjectSet value)
		{
			Implementation.SetNearObjectSet(value);
		}
		public void SetDrawGuides(bool value)
		{
			Implementation.SetDrawGuides(value);
		}
		public RT_PCB.TObjectSet GetFarObjectSet()
		{
			return Implementation.GetFarObjectSet();
		}
		public bool GetFarObjectsEnabled()
		{
			return Implementation.GetFarObjectsEnabled();
		}
		public int GetNearDistance()
		{
			return Implementation.GetNearDistance();
		}
		public bool GetNearObjectsEnabled()
		{
			return Implementation.GetNearObjectsEnabled();
		}
		public RT_PCB.TObjectSet GetNearObjectSet()
		{
			return Implementation.GetNearObjectSet();
		}
		public bool GetDrawGuides()
		{
			return Implementation.GetDrawGuides();
		}
		public RT_PCB.TSnappingEntitySet GetSnappingEntitySet()
		{
			return Implementation.GetSnappingEntitySet();
		}
		public int GetState_ElectricalGridRange()
		{
			return Implementation.GetState_ElectricalGridRange();
		}
		public double GetState_ElectricalGridMult()
		{
			return Implementation.GetState_ElectricalGridMult();
		}
		public void SetState_ElectricalGridRange(int value)
		{
			Implementation.SetState_ElectricalGridRange(value);
		}
		public void SetState_ElectricalGridMult(double value)
		{
			Implementation.SetState_ElectricalGridMult(value);
		}
		/// <summary>
		/// Import_FromParameters and Export_ToParameters move settings between the implementation
		/// and the given parameter list. Which entries are used is decided by the implementation,
		/// not by this wrapper.
		/// </summary>
		public void Import_FromParameters(RT_ParameterList.IParameterList parameters)
		{
			Implementation.Import_FromParameters(parameters);
		}
		public void Export_ToParameters(RT_ParameterList.IParameterList parameters)
		{
			Implementation.Export_ToParameters(parameters);
		}
		public void SetSnappingEntitySet(RT_PCB.TSnappingEntitySet value)
		{
			Implementation.SetSnappingEntitySet(value);
		}
		public bool GetState_SnappingEntity(RT_PCB.TSnappingEntity snappingEntity)
		{
			return Implementation.GetState_SnappingEntity(snappingEntity);
		}
		/// <summary>
		/// SetState_SnappingEntity and its Ex variant are distinct implementation calls. The
		/// SnappingEntity indexer below uses only the non-Ex one, so code that needs the Ex variant
		/// must call it directly. The same holds for SetState_NearObjectEx.
		/// </summary>
		public void SetState_SnappingEntity(RT_PCB.TSnappingEntity snappingEntity, bool value)
		{
			Implementation.SetState_SnappingEntity(snappingEntity, value);
		}
		public void SetState_SnappingEntityEx(RT_PCB.TSnappingEntity snappingEntity, bool value)
		{
			Implementation.SetState_SnappingEntityEx(snappingEntity, value);
		}
		public bool GetState_NearObject(RT_PCB.TObjectId objId)
		{
			return Implementation.GetState_NearObject(objId);
		}
		public void SetState_NearObject(RT_PCB.TObjectId objId, bool value)
		{
			Implementation.SetState_NearObject(objId, value);
		}
		public void SetState_NearObjectEx(RT_PCB.TObjectId objId, bool value)
		{
			Implementation.SetState_NearObjectEx(objId, value);
		}
		public void SetState_ElectricalGridSnapToBoardOutline(bool value)
		{
			Implementation.SetState_ElectricalGridSnapToBoardOutline(value);
		}
		public void SetState_PointGuideEnabled(bool value)
		{
			Implementation.SetState_PointGuideEnabled(value);
		}
		public void SetState_ManualGuideSnapEnabled(bool value)
		{
			Implementation.SetState_ManualGuideSnapEnabled(value);
		}
		public void SetState_GridSnapEnabled(bool value)
		{
			Implementation.SetState_GridSnapEnabled(value);
		}
		public bool GetState_ElectricalGridEnabled()
		{
			return Implementation.GetState_ElectricalGridEnabled();
		}
		public bool GetState_ElectricalGridSnapToBoardOutline()
		{
			return Implementation.GetState_ElectricalGridSnapToBoardOutline();
		}
		public bool GetState_ElectricalGridSnapToArcCenters()
		{
			return Implementation.GetState_ElectricalGridSnapToArcCenters();
		}
		public bool GetState_GridSnapEnabled()
		{
			return Implementation.GetState_GridSnapEnabled();
		}
		public bool GetState_ObjectGuideSnapEnabled()
		{
			return Implementation.GetState_ObjectGuideSnapEnabled();
		}
		public bool GetState_ManualGuideSnapEnabled()
		{
			return Implementation.GetState_ManualGuideSnapEnabled();
		}
		public bool GetState_PointGuideEnabled()
		{
			return Implementation.GetState_PointGuideEnabled();
		}
		public bool GetState_ElectricalGridUseAllLayers()
		{
			return Implementation.GetState_ElectricalGridUseAllLayers();
		}
		public RT_ThreeStatesSettingStorage.IUserThreeStatesSettingStorage GetState_SnappingTreeStateSettings()
		{
			return Implementation.GetState_SnappingTreeStateSettings();
		}
		public void SetState_ElectricalGridEnabled(bool value)
		{
			Implementation.SetState_ElectricalGridEnabled(value);
		}
		public void SetState_ElectricalGridSnapToArcCenters(bool value)
		{
			Implementation.SetState_ElectricalGridSnapToArcCenters(value);
		}
		public void SetState_ObjectGuideSnapEnabled(bool value)
		{
			Implementation.SetState_ObjectGuideSnapEnabled(value);
		}
		public void SetState_ElectricalGridUseAllLayers(bool value)
		{
			Implementation.SetState_ElectricalGridUseAllLayers(value);
		}
		/// <summary>
		/// NextObjectEnabledMode and the two Translate methods take no arguments and return
		/// nothing. Their effect shows only through later reads of the other settings.
		/// </summary>
		public void NextObjectEnabledMode()
		{
			Implementation.NextObjectEnabledMode();
		}
		public void TranslateSnappingEntitySetToOldDataStructure()
		{
			Implementation.TranslateSnappingEntitySetToOldDataStructure();
		}
		public void TranslateSnappingEntitySetFromOldDataStructure()
		{
			Implementation.TranslateSnappingEntitySetFromOldDataStructure();
		}
		/// <summary>
		/// Include and Exclude calls take a single object id or snapping entity. By contrast,
		/// SetNearObjectSet, SetFarObjectSet and SetSnappingEntitySet take a whole set value.
		/// </summary>
		public void IncludeNearObject(RT_PCB.TObjectId objId)
		{
			Implementation.IncludeNearObject(objId);
		}
		public void ExcludeNearObject(RT_PCB.TObjectId objId)
		{
			Implementation.ExcludeNearObject(objId);
		}
		public void IncludeFarObject(RT_PCB.TObjectId objId)
		{
			Implementation.IncludeFarObject(objId);
		}
		public void ExcludeFarObject(RT_PCB.TObjectId objId)
		{
			Implementation.ExcludeFarObject(objId);
		}
		public void IncludeSnappingEntity(RT_PCB.TSnappingEntity snappingEntity)
		{
			Implementation.IncludeSnappingEntity(snappingEntity);
		}
		public void ExcludeSnappingEntity(RT_PCB.TSnappingEntity snappingEntity)
		{
			Implementation.ExcludeSnappingEntity(snappingEntity);
		}
		/// <summary>
		/// The FarObjectsEnabled property reads through GetFarObjectsEnabled, not this Direct
		/// variant; the two are separate implementation calls.
		/// </summary>
		public bool GetFarObjectsEnabledDirect()
		{
			return Implementation.GetFarObjectsEnabledDirect();
		}


	#endregion

		#region Properties
		/// <summary>
		/// Each getter and setter below calls exactly one of the methods above, so behaviour
		/// changes belong in the methods or the implementation.
		/// </summary>
		public bool NearObjectsEnabled
		{
			get { return GetNearObjectsEnabled(); }
			set { SetNearObjectsEnabled(value); }
		}
		public RT_PCB.TObjectSet NearObjectSet
		{
			get { return GetNearObjectSet(); }
			set { SetNearObjectSet(value); }
		}
		public bool FarObjectsEnabled
		{
			get { return GetFarObjectsEnabled(); }
			set { SetFarObjectsEnabled(value); }
		}
		public RT_PCB.TObjectSet FarObjectSet
		{
			get { return GetFarObjectSet(); }
			set { SetFarObjectSet(value); }
		}
		public int NearDistance
		{
			get { return GetNearDistance(); }
			set { SetNearDistance(value); }
		}
		public bool DrawGuides
		{
			get { return GetDrawGuides(); }
			set { SetDrawGuides(value); }
		}
		public RT_PCB.TSnappingEntitySet SnappingEntitySet
		{
			get { return GetSnappingEntitySet(); }
			set { SetSnappingEntitySet(value); }
		}
		/// <summary>
		/// Electrical-grid properties go through the GetState_/SetState_ methods.
		/// ElectricalGridRange is an int while ElectricalGridMult is a double.
		/// </summary>
		public int ElectricalGridRange
		{
			get { return GetState_ElectricalGridRange(); }
			set { SetState_ElectricalGridRange(value); }
		}
		public double ElectricalGridMult
		{
			get { return GetState_ElectricalGridMult(); }
			set { SetState_ElectricalGridMult(value); }
		}
		public bool ElectricalGridEnabled
		{
			get { return GetState_ElectricalGridEnabled(); }
			set { SetState_ElectricalGridEnabled(value); }
		}
		public bool ElectricalGridSnapToBoardOutline
		{
			get { return GetState_ElectricalGridSnapToBoardOutline(); }
			set { SetState_ElectricalGridSnapToBoardOutline(value); }
		}
		public bool ElectricalGridSnapToArcCenters
		{
			get { return GetState_ElectricalGridSnapToArcCenters(); }
			set { SetState_ElectricalGridSnapToArcCenters(value); }
		}
		public bool GridSnapEnabled
		{
			get { return GetState_GridSnapEnabled(); }
			set { SetState_GridSnapEnabled(value); }
		}
		public bool ObjectGuideSnapEnabled
		{
			get { return GetState_ObjectGuideSnapEnabled(); }
			set { SetState_ObjectGuideSnapEnabled(value); }
		}
		public bool ManualGuideSnapEnabled
		{
			get { return GetState_ManualGuideSnapEnabled(); }
			set { SetState_ManualGuideSnapEnabled(value); }
		}
		public bool PointGuideEnabled
		{
			get { return GetState_PointGuideEnabled(); }
			set { SetState_PointGuideEnabled(value); }
		}
		public bool ElectricalGridUseAllLayers
		{
			get { return GetState_ElectricalGridUseAllLayers(); }
			set { SetState_ElectricalGridUseAllLayers(value); }
		}
		/// <summary>
		/// Returns this typed as _SnappingEntity, so options.SnappingEntity[e] = true routes to
		/// SetState_SnappingEntity(e, true).
		/// </summary>
		public _SnappingEntity SnappingEntity => this;

		bool _SnappingEntity.this[RT_PCB.TSnappingEntity snappingEntity]
		{
			get { return GetState_SnappingEntity(snappingEntity); }
			set { SetState_SnappingEntity(snappingEntity, value); }
		}

		/// <summary>
		/// Same pattern keyed by TObjectId: options.NearObject[id] reads GetState_NearObject(id),
		/// and assigning calls SetState_NearObject.
		/// </summary>
		public _NearObject NearObject => this;

		bool _NearObject.this[RT_PCB.TObjectId objId]
		{
			get { return GetState_NearObject(objId); }
			set { SetState_NearObject(objId, value); }
		}
		/// <summary>
		/// Read-only: the storage object comes from the implementation and cannot be replaced
		/// through this wrapper.
		/// </summary>
		public RT_ThreeStatesSettingStorage.IUserThreeStatesSettingStorage SnappingTreeStateSettings
		{
			get { return GetState_SnappingTreeStateSettings(); }
		}
		#endregion
		#region Indexers

		/// <summary>
		/// Each nested interface carries one indexer, letting the two keyed views exist side by
		/// side as explicit implementations on this class.
		/// </summary>
		public interface _SnappingEntity
		{
			bool this[RT_PCB.TSnappingEntity snappingEntity] { get; set; }
		}

		public interface _NearObject
		{
			bool this[RT_PCB.TObjectId objId] { get; set; }
		}

		#endregion

		#endregion
	}
}
