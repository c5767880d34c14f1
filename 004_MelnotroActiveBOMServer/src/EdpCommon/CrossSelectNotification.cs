/*
 * Builds and broadcasts the cross-select notifications that report which parts ActiveBOM has
 * selected. A selection is sent as a batch: a Begin bound (code 310), one Part notification (code
 * 300) per designator, then an End bound (code 320). CrossSelectionHandler uses these bounds to
 * apply the parts together. The notification exposes its private state through the GetState_
 * accessors of IFastCrossSelectNotification. Sending can be deferred to mouse-up, and an optional
 * Handle counts sends that are still pending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Melnotro.ActiveBOM.Server.Common;
using EDP.Common.Notifications;
using RT_ClientServerInterface;
using RT_Library;

namespace Melnotro.ActiveBOM.Server.EdpCommon;

[ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
public class CrossSelectNotification : DXP.BaseNotification, IFastCrossSelectNotification {
	/// <summary>
	/// CrossSelectionHandler switches on these codes, so changing a value here changes how received
	/// notifications are treated.
	/// </summary>
	internal const int PartSelectionCode = 300;
	internal const int BatchBeginCode = 310;
	internal const int BatchEndCode = 320;

	private static readonly MouseUpDeferred mouseUpDeferred = new();

	protected CrossSelectNotification(int code)
		: base(typeof (IFastCrossSelectNotification).GUID.ToString(), code, null) { }

	/// <summary>
	/// Lazy iterator: for designators R1 and R2 it yields Begin, Part R1, Part R2, End. A null or
	/// empty designator throws when the enumerator reaches it.
	/// </summary>
	public static IEnumerable<IFastCrossSelectNotification> BatchFor(IEnumerable<string> physicalDesignator) {
		yield return ForBatchBound(tip: CrossSelectNotification.BatchBound.Begin);
		foreach (string designator in physicalDesignator) {
			if (string.IsNullOrEmpty(designator) && string.IsNullOrEmpty(designator)) {
				throw new System.ArgumentException("Trying to send cross select notification: designator can't be empty or null.");
			}

			yield return ForPart(physicalDesignator: designator);
		}

		yield return ForBatchBound(tip: CrossSelectNotification.BatchBound.End);
	}

	public static IFastCrossSelectNotification ForBatchBound(BatchBound tip) {
		// Begin maps to 310 and End to 320. Bound notifications leave their object fields empty,
		// so only the code tells them apart.
		return new CrossSelectNotification(code: tip == BatchBound.Begin ? BatchBeginCode : BatchEndCode) {
			ObjectType = "",
			ObjectDesignator = "",
			SourceKind = "ActiveBOM",
			SelectionState = true,
			ClearExisting = true,
			ParameterString = "",
			LibIdentifierKind = default,
			LibIdentifier = "",
			DesignItemId = ""
		};
	}

	public static IFastCrossSelectNotification ForPart(string physicalDesignator) {
		return new CrossSelectNotification(code: PartSelectionCode) {
			ObjectType = "Part",
			ObjectDesignator = physicalDesignator,
			SourceKind = "ActiveBOM",
			SelectionState = true,
			ClearExisting = true,
			ParameterString = "",
			LibIdentifierKind = default,
			LibIdentifier = "",
			DesignItemId = ""
		};
	}

	/// <summary>
	/// The handle is occupied at once and released in the finally block after sending, so
	/// Handle.IsRunning stays true while the send is pending or running. The designators are copied
	/// with ToList now, so later changes to the source sequence don't affect what is sent.
	/// </summary>
	public static void SendSelectedDifferedOnMouseUp(IClient client, IEnumerable<string> physicalDesignators, Handle? handle = null) {
		handle?.Occupy();
		var designators = physicalDesignators.ToList();
		mouseUpDeferred.Do(delegate {
			try {
				CrossSelectNotification.SendSelected(client, designators);
			} finally {
				handle?.Release();
			}
		});
	}

	public static void SendSelected(IClient client, IEnumerable<string> physicalDesignators) {
		foreach (IFastCrossSelectNotification notification in CrossSelectNotification.BatchFor(physicalDesignators)) {
			// Broadcast in iteration order, so receivers see Begin first and End last.
			client.BroadcastNotification((INotification)notification);
		}
	}

	public bool GetState_ClearExisting() {
		return ClearExisting;
	}

	public string GetState_DesignItemId() {
		return DesignItemId;
	}

	public string GetState_LibIdentifier() {
		return LibIdentifier;
	}

	public TLibIdentifierKind GetState_LibIdentifierKind() {
		return LibIdentifierKind;
	}

	public string GetState_ObjectDesignator() {
		return ObjectDesignator;
	}

	public string GetState_ObjectType() {
		return ObjectType;
	}

	public string GetState_ParameterString() {
		return ParameterString;
	}

	public bool GetState_SelectionState() {
		return SelectionState;
	}

	public string GetState_SourceKind() {
		return SourceKind;
	}

	private bool ClearExisting { get; set; }
	private string DesignItemId { get; set; }
	private string LibIdentifier { get; set; }
	private TLibIdentifierKind LibIdentifierKind { get; set; }
	private string ObjectDesignator { get; set; }
	private string ObjectType { get; set; }
	private string ParameterString { get; set; }
	private bool SelectionState { get; set; }
	private string SourceKind { get; set; }

	public enum BatchBound {
		Begin,
		End
	}

	public class Handle
	{
		/// <summary>
		/// Counts pending sends. Overlapping sends each add one, and Interlocked keeps the count
		/// consistent across threads.
		/// </summary>
		private int occupyCount;

		public bool IsRunning => Volatile.Read(location: ref occupyCount) > 0;

		internal void Release() {
			Interlocked.Decrement(location: ref occupyCount);
		}

		internal void Occupy() {
			Interlocked.Increment(location: ref occupyCount);
		}
	}
}
