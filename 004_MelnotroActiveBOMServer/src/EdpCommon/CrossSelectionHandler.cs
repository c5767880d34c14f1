/*
 * Receives cross-select notifications, keeps the set of currently selected designators and pushes
 * that set to a callback. Part notifications between Begin and End bounds are buffered and applied
 * together when the outermost End arrives. Outside a batch, each one is applied at once. When the
 * target reports itself hidden, the latest selection is stored and replayed by
 * OnTargetVisibilityCouldChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM;
using DevExpress.Mvvm.Native;
using EDP.Common.Notifications;

namespace Melnotro.ActiveBOM.Server.EdpCommon;

internal class CrossSelectionHandler
{
	private readonly HashSet<string> currentSelectionDesignators = new();
	private readonly Action<IEnumerable<string>> applySelectionsDesignators;
	private readonly List<NotificationSnapshot> batchCollected = new();
	/// <summary>
	/// Nesting depth of Begin bounds. The sequence Begin, Begin, End leaves it at 1, so nothing is
	/// applied yet.
	/// </summary>
	private int currentBatchDepth;
	private IList<string>? delayedSelectionDesignators;

	public CrossSelectionHandler(Action<IEnumerable<string>> applySelectionsDesignators) {
		this.applySelectionsDesignators = applySelectionsDesignators;
	}

	public Func<bool>? GetIsTargetVisible { get; set; }

	public void OnTargetVisibilityCouldChanged() {
		if (delayedSelectionDesignators?.Any() == true) {
			OnNeedSelect(delayedSelectionDesignators);
		}
	}

	public void OnNotification(IFastCrossSelectNotification notification) {
		switch (notification.GetCode()) {
		case CrossSelectNotification.BatchBeginCode: // Begin batching
			currentBatchDepth++;
			break;
		case CrossSelectNotification.BatchEndCode: // End batching
			// An End with no open batch is ignored, which keeps the depth from going negative.
			if (currentBatchDepth > 0) {
				currentBatchDepth--;
				if (currentBatchDepth == 0) {
					Apply(batchCollected);
					batchCollected.Clear();
				}
			}

			break;
		case CrossSelectNotification.PartSelectionCode: // Selection notification
			if (currentBatchDepth == 0) {
				Apply(new NotificationSnapshot(notification).YieldToArray());
			} else {
				batchCollected.Add(new NotificationSnapshot(notification));
			}

			break;
		}
	}

	private static IEnumerable<string> GetDesignators(NotificationSnapshot notification) {
		// Non-Part objects contribute no designator. On deselection FirstOrDefault then gives
		// null, and removing null from the set removes nothing.
		if (notification.ObjectType != "Part") {
			yield break;
		}

		yield return notification.ObjectDesignator;
	}

	private void Apply(IList<NotificationSnapshot> notifications) {
		// A single clearing notification empties the set before any item is applied, whatever its
		// position in the batch.
		if (notifications.Any(n => n.ClearExisting)) {
			currentSelectionDesignators.Clear();
		}

		foreach (NotificationSnapshot notification in notifications) {
			if (notification.SelectionState) {
				var designators = GetDesignators(notification);
				currentSelectionDesignators.AddRange(designators);
			} else {
				var designator = GetDesignators(notification).FirstOrDefault();
				currentSelectionDesignators.Remove(designator);
			}
		}

		OnNeedSelect(currentSelectionDesignators);
	}

	private void OnNeedSelect(IEnumerable<string> designators) {
		// A missing visibility check counts as visible. IsProcessingNow is true only while the
		// callback runs.
		if (GetIsTargetVisible?.Invoke() ?? true) {
			IsProcessingNow = true;
			try {
				applySelectionsDesignators(designators);
			} finally {
				IsProcessingNow = false;
			}

			delayedSelectionDesignators = null;
		} else {
			// Copied because currentSelectionDesignators keeps changing after this call.
			delayedSelectionDesignators = designators.ToList();
		}
	}

	public bool IsProcessingNow { get; private set; }

	private class NotificationSnapshot {
		public NotificationSnapshot(IFastCrossSelectNotification source) {
			this.ClearExisting = source.GetState_ClearExisting();
			this.SelectionState = source.GetState_SelectionState();
			this.ObjectType = source.GetState_ObjectType();
			this.ObjectDesignator = source.GetState_ObjectDesignator();
		}

		public bool ClearExisting { get; }

		public bool SelectionState { get; }

		public string ObjectType { get; }

		public string ObjectDesignator { get; }
	}
}
