/*
 * Captures a text frame's text and its text reference items at construction. The items are copied
 * into a list, and null becomes an empty list.
 */
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using RT_Workspace;
using System.Collections.Generic;

namespace Melnotro.Har.Base.Design;

public abstract class HarnessTextFrameBase : PlaceableObject {

	protected HarnessTextFrameBase(Layer2Id id, ISchDataTextFrame dataObject) : base(id, dataObject) {
		// When the data has no reference items and its owner is a SchTextFrame, that frame is
		// asked to check them. The items are then read again.
		if (dataObject.GetOwner() is SchTextFrame sch && dataObject.TextReferenceItems() == null) {
			sch.CheckAndReportIfContainsAnyReferenceItems();
		}
		var refs = dataObject.TextReferenceItems();
		TextReferenceItems = refs == null ? new List<ITextReferenceItem>() : new List<ITextReferenceItem>(refs);
		Text = dataObject.GetText();
	}

	protected HarnessTextFrameBase(HarnessTextFrameBase harnessTextFrame) : base(harnessTextFrame) {
		// The copy shares the same reference-item list instance.
		TextReferenceItems = harnessTextFrame.TextReferenceItems;
		Text = harnessTextFrame.Text;
	}
	
	#region Methods
	
	#endregion

	#region Utility

	#endregion
	#region Internal Details

	#endregion

	public IReadOnlyList<ITextReferenceItem> TextReferenceItems { get; }

    public string Text { get; }
}
