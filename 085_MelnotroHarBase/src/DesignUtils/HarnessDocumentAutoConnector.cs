/*
 * Keeps a SurfaceObjects store sized to the document, with a proximity tolerance taken from the
 * unit system, beside a connections array manager. ResetContent rebuilds the store from a set of
 * objects. The connecting process opens with InitConnectingProcess and closes with
 * FinishConnectingProcess, which hands the executor to the manager. Subclasses fill in point
 * collection, point removal, connection creation and population. The two Get helpers merge pending
 * executor changes with the document's current objects.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.DesignUtils.Interfaces;
using Melnotro.Har.Base.Editor;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.DesignUtils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Har.Base.DesignUtils;

public abstract class HarnessDocumentAutoConnector {
	#region Properties
	protected SurfaceObjects SurfaceObjects { get; private set; }
	protected int ProximityDelta { get; private set; }
	HarnessDocument Document { get; }
	protected IHarnessDocumentConnectionsArrayManager ConnectionsArrayManager { get; }
	#endregion

	#region CTor
	protected HarnessDocumentAutoConnector(HarnessDocument document, IHarnessDocumentConnectionsArrayManager connectionsArrayManager) {
		// Runs before Document is assigned; it uses only its parameters.
		UpdateDocumentDetails(document, document.GetBoundingBox());
		Document = document;
		ConnectionsArrayManager = connectionsArrayManager;
	}
	#endregion

	#region Methods
	public void UpdateDocumentDetails(HarnessDocument document,Box2 documentBoundingBox) {
		// When the content reaches past the document size, the surface doubles the content's
		// extent. For example, SizeX 1000 with a box max X of 1500 gives a width of 3000.
		var newDocumentWidth = document.SizeX >= documentBoundingBox.Max.X
			? document.SizeX
			: documentBoundingBox.Max.X * 2;
		var newDocumentHeight = document.SizeY >= documentBoundingBox.Max.Y
			? document.SizeY
			: documentBoundingBox.Max.Y * 2;
		SurfaceObjects = CreateSurfaceObjects(newDocumentWidth, newDocumentHeight);
		UpdateDocumentUnitSystem(document.UnitSystem);
	}

	public void UpdateDocumentUnitSystem(Rt_Schematic.TUnitSystem documentUnitSystem) {
		// The store's proximity tolerance must match the current unit system, so it is reset
		// whenever the units change.
		ProximityDelta = documentUnitSystem.GetConnectivityTolerance();
		SurfaceObjects.SetProximityDelta(ProximityDelta);
	}
	public virtual void ResetContent(IEnumerable<PlaceableObject> placeableObjects) {
		// Both the store and the array are emptied first, so the content reflects only the given
		// objects.
		SurfaceObjects.Clear();
		ConnectionsArrayManager.ClearInternalArray();
		CollectPointsFromObjects(placeableObjects);
	}

	public void InitConnectingProcess() {
		ConnectionsArrayManager.InitChangingProcess();
	}

	protected IEnumerable<T> GetPlaceableObjects<T>(CommandsExecutor commandsExecutor) where T : PlaceableObject {
		List<Layer2Id> changedPlaceableObjectsIds = null;
		// New versions of changed objects come first, and deleted objects are skipped. Untouched
		// document objects follow. A null id list means there were no changes.
		foreach (var changeData in commandsExecutor.GetChanges<T>()) {
			changedPlaceableObjectsIds ??= new List<Layer2Id>();
			changedPlaceableObjectsIds.Add(changeData.Id);
			if (!changeData.IsDeleted) {
				yield return changeData.NewObject;
			}
		}

		foreach (var placeableObject in Document.GetPlaceableObjectsByType<T>()) {
			if (changedPlaceableObjectsIds == null || !changedPlaceableObjectsIds.Contains(placeableObject.Id)) {
				yield return placeableObject;
			}
		}
	}

	protected IEnumerable<T> GetCoreNonCanvasObjects<T>(CommandsExecutor commandsExecutor) where T : CoreNonCanvasObject {
		List<Layer2Id> changedCoreNonCanvasObjectsIds = null;
		// Works the same way as GetPlaceableObjects, but for non-canvas changes.
		foreach (var changeData in commandsExecutor.GetNonCanvasChanges<T>()) {
			changedCoreNonCanvasObjectsIds ??= new List<Layer2Id>();
			changedCoreNonCanvasObjectsIds.Add(changeData.Id);
			if (!changeData.IsDeleted) {
				yield return changeData.NewObject;
			}
		}

		foreach (var coreNonCanvasObject in Document.GetCoreNonCanvasObjectsByType<T>()) {
			if (changedCoreNonCanvasObjectsIds == null || !changedCoreNonCanvasObjectsIds.Contains(coreNonCanvasObject.Id)) {
				yield return coreNonCanvasObject;
			}
		}
	}

	protected bool IsConnectedObjectsIdsPopulationNeeded(IReadOnlyList<Layer2Id> orgConnectedObjectsIds, IReadOnlyList<Layer2Id> newConnectedObjectsIds) {
		// A missing original list always requires population.
		if (orgConnectedObjectsIds == null) {
			return true;
		}

		if (newConnectedObjectsIds.Count != orgConnectedObjectsIds.Count) {
			return true;
		}

		// Equal counts with every new id present means no population is needed, whatever the
		// order: [a,b] against [b,a] gives false.
		foreach (var newId in newConnectedObjectsIds) {
			if(!orgConnectedObjectsIds.Contains(newId))
				return true;
		}

		return false;
	}

	public abstract void CollectPointsFromObjects(IEnumerable<PlaceableObject> placeableObjects);
	public abstract void RemovePointsFromObjects(CommandsExecutor commandsExecutor, Func<Layer2Id, bool> isAutoConnectObject);
	public abstract void CreateConnectionsBetweenObjects(CommandsExecutor commandsExecutor, Func<Layer2Id, bool> isAutoConnectObject);
	public void FinishConnectingProcess(CommandsExecutor commandsExecutor) {
		ConnectionsArrayManager.FinishChangingProcess(commandsExecutor);
	}

	public abstract void PopulateConnectionsToLayer1(CommandsExecutor commandsExecutor);
	#endregion

	#region Utility
	#endregion
	#region Internal Details
	protected abstract SurfaceObjects CreateSurfaceObjects(int documentSizeX, int documentSizeY);
	#endregion
}
