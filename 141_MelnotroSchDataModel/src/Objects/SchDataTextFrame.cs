/*
 * Keeps a text frame's plain text and its encoded multi-line form in sync, along with font, color,
 * alignment, wrapping, border and margin settings. Every text change goes through SetTextInternal,
 * which recomputes whether the text contains a reference of the form @{...}. Reference items are
 * collected separately by AddReferenceItem, which counts them per workspace object id, and
 * ClearReferenceItems empties both collections. Moving the frame sets ForceCalculateReferenceItems
 * to flag that reference items need recalculating.
 */
using Melnotro.Sch.DataModel.FontManager;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using Rt_Schematic;
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.DataModel.Objects;

public class SchDataTextFrame : SchDataRectangle, ISchDataTextFrame, ISchDataRectangle, ISchDataGraphicalObject, ISchDataContainer, ISchDataObject
{
    private THorizontalAlign alignment;

    private bool clipToRect;

    /// <summary>
    /// Always the encoded counterpart of text: SetText encodes into it and SetEncodedText decodes
    /// from it.
    /// </summary>
    private string encodedText;

    private int fontID;

    private bool showBorder;

    private string text;

    private uint textColor;

    private int textMargin;

    private bool wordWrap;

    public SchDataTextFrame(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
    {
    }

    /// <summary>
    /// Set only by SetTextInternal; it reflects the text alone, not whether any reference items
    /// were added.
    /// </summary>
    private bool hasReferences;
    /// <summary>
    /// Both collections stay null until the first AddReferenceItem call, so the two getters below
    /// return null before then.
    /// </summary>
    private Dictionary<RT_Workspace.TWorkspaceObjectId, int> referencesByObjectId;
    private List<RT_Workspace.ITextReferenceItem> referenceObjects;

    public THorizontalAlign GetAlignment() => alignment;

    public bool GetClipToRect() => clipToRect;

    public string GetEncodedText() => encodedText;

    public int GetFontID() => fontID;

    public bool GetShowBorder() => showBorder;

    public string GetText() => text;

    public uint GetTextColor() => textColor;

    public int GetTextMargin() => textMargin;

    public bool GetWordWrap() => wordWrap;

    public void SetAlignment(THorizontalAlign value) => alignment = value;

    public void SetClipToRect(bool value) => clipToRect = value;

    public void SetEncodedText(string value)
    {
        // The decoded value is applied first; the raw string is then stored as given rather than
        // re-encoded.
        SetTextInternal(DXP.StringUtils.DecodeMultiline(value));
        encodedText = value;
    }

    public void SetFontID(int value) => fontID = value;

    public void SetShowBorder(bool value) => showBorder = value;

    public void SetText(string value)
    {
        SetTextInternal(value);
        encodedText = DXP.StringUtils.EncodeMultiLine(value);
    }

    private void SetTextInternal(string newText)
    {
        // Unchanged text returns early, so hasReferences is recomputed only when the text actually
        // changes.
        if (String.Equals(this.text, newText)) { return; }

        this.text = newText;
        if (string.IsNullOrEmpty(this.text))
        {
            this.hasReferences = false;
        }
        else
        {
            // Compares the first '@{' with the first '}' anywhere in the text: 'x @{a}' gives
            // true, but 'a} @{b}' gives false because its first '}' comes before the '@{'.
            int index = this.text.IndexOf("@{", System.StringComparison.Ordinal);
            this.hasReferences = index > -1 && this.text.IndexOf("}", System.StringComparison.Ordinal) > index;
        }
    }

    public bool HasReferences() => hasReferences;

    public void SetTextColor(uint value) => textColor = value;

    public void SetTextMargin(int value) => textMargin = value;

    public IReadOnlyDictionary<RT_Workspace.TWorkspaceObjectId, int> GetReferencesByObjectId() => referencesByObjectId;

    public IReadOnlyList<RT_Workspace.ITextReferenceItem> TextReferenceItems() => referenceObjects;

    public void SetWordWrap(bool value) => wordWrap = value;

    public override void MarkFontEntryInFontTable()
    {
        SchDataFontManager.Instance.SetSaveFlag(fontID);
        base.MarkFontEntryInFontTable();
    }

    public override void CopyFieldsTo(ISchDataObject argDataObject)
    {
        base.CopyFieldsTo(argDataObject);
        if (argDataObject is not ISchDataTextFrame argDataObject2)
        {
            return;
        }
        argDataObject2.SetFontID(fontID);
        argDataObject2.SetTextColor(textColor);
        argDataObject2.SetAlignment(alignment);
        argDataObject2.SetWordWrap(wordWrap);
        argDataObject2.SetShowBorder(showBorder);
        argDataObject2.SetClipToRect(clipToRect);
        argDataObject2.SetTextMargin(textMargin);
        // Text is set last through the target's SetText, which also derives the target's encoded
        // text and reference flag.
        argDataObject2.SetText(text);
    }

    public override void SetDefault(TUnitSystem argUnit)
    {
        base.SetDefault(argUnit);
        // SetText is used instead of assigning the field so the encoded text and reference flag
        // follow the default text.
        SetText(Resources.DefaultTextFrameText);
        showBorder = false;
        wordWrap = true;
        clipToRect = true;
        fontID = SchDataFontManager.Instance.GetDefaultHorizontalSysFontId();
        alignment = THorizontalAlign.eLeftAlign;
        textColor = SchDataColorPreferences.Instance.GetLongText();
        textMargin = GetDefaultTextMargin();
        SetColor(SchDataColorPreferences.Instance.GetBoxBorder());
        SetAreaColor(SchDataColorPreferences.Instance.GetBoxFill());
    }

    /// <summary>
    /// SetDefault uses this margin of 5; subclasses can return another value.
    /// </summary>
    protected virtual int GetDefaultTextMargin() => 5;

    public bool ForceCalculateReferenceItems { get; set; }


    public void AddReferenceItem(RT_Workspace.ITextReferenceItem item)
    {
        if (referencesByObjectId == null)
        {
            referencesByObjectId = new Dictionary<RT_Workspace.TWorkspaceObjectId, int>();
            referenceObjects = new List<RT_Workspace.ITextReferenceItem>();
        }

        // Each item is counted under its object id and also appended to the list, so two items
        // with the same id give a count of 2 and two list entries.
        if (referencesByObjectId.ContainsKey(item.GetState_ObjectId()))
        {
            referencesByObjectId[item.GetState_ObjectId()] += 1;
        }
        else
        {
            referencesByObjectId[item.GetState_ObjectId()] = 1;
        }

        referenceObjects.Add(item);
    }

    public void ClearReferenceItems()
    {
        // The null-conditional calls let this run before any item was added; once created, the
        // collections are emptied but kept.
        referencesByObjectId?.Clear();
        referenceObjects?.Clear();
    }

    protected override void SetLocation(int x, int y)
    {
        // Updating the location changes the position of the TextFrame which, for each item in the 'ReferenceItems' list,
        // causes the ReferenceItem (i.e. text) to be moved out of the textframe rect.
        ForceCalculateReferenceItems = true;

        base.SetLocation(x, y);
    }
}
