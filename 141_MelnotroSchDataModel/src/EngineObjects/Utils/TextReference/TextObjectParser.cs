/*
 * Turns a text frame's display string that contains "@{...}" JSON references into laid-out pieces
 * of text, with each resolved reference becoming an item that carries a handle and a cross-probe
 * string. Process drives the pipeline: ExpandToItems splits the string into plain and reference
 * items, ExpandToLines breaks them at newlines, and CalcRectsForItems measures and places every
 * item. Optional word wrap, clipping and alignment then rework those rectangles before the items
 * are handed back to the frame. A reference is resolved by decoding the handle in its JSON,
 * fetching that document and searching the document's object lists by type. The painter used for
 * all text measurement is a static field set on the first Process call, so the measuring helpers
 * rely on Process having run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro.Edp.Interfaces.SchematicInterfaces.ReferenceObjects;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects;
using Newtonsoft.Json;
using rt_basic;
using Rt_Schematic;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.TextReference;

public static class TextObjectParser
{
    /// <summary>
    /// A reference starts with this marker; ExpandToItems keeps the text from its brace up to the
    /// first closing brace as JSON.
    /// </summary>
    private const string ReferenceBegin = "@{";
    private const string ReferenceEnd = "}";
    /// <summary>
    /// Pads each resolved reference's display text on both sides, and is also the sample string
    /// whose measured width and height give the size of one space.
    /// </summary>
    private const string ReferenceSpace = " ";

    /// <summary>
    /// Shown in place of a reference whose JSON fails to parse or whose object can't be found.
    /// </summary>
    private static readonly string NotFoundText = " Not found ";

    /// <summary>
    /// Measures strings for layout; fetched from PainterFactory the first time Process needs it and
    /// reused after that.
    /// </summary>
    private static ISCHPainter painter;

    /// <summary>
    /// Every item rectangle is inset by this amount on each side, so item bounds lie inside the
    /// measured text box.
    /// </summary>
    private const int RectMargin = 33333;

    /// <summary>
    /// Returns true only when the string contains "@{" and its first "}" comes after the first
    /// "@{". For example "a @{x} b" passes, while "} @{x}" fails because its first "}" sits before
    /// the marker; null or empty gives false.
    /// </summary>
    public static bool NeedParsing(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return false;
        }
        var index = value.IndexOf(ReferenceBegin, StringComparison.Ordinal);
        return index > -1 && value.IndexOf(ReferenceEnd, StringComparison.Ordinal) > index;
    }

    /// <summary>
    /// Counts "@{" markers that each have a "}" somewhere after them. Each pass cuts the text to
    /// start at the next marker, then cuts again at the closing brace, so the next search begins
    /// past that reference. "@{a} x @{b}" yields 2, and a marker with no later "}" ends the count.
    /// </summary>
    public static int GetLinksCount(ISchDataTextFrame dataTextFrame)
    {
        var text = dataTextFrame.GetText();
        int result = 0;
        while (text.Length > 0)
        {
            var beginStart = text.IndexOf(ReferenceBegin, StringComparison.Ordinal);
            if (beginStart < 0)
            {
                break;
            }
            text = text.Substring(beginStart);
            var beginEnd = text.IndexOf(ReferenceEnd, StringComparison.Ordinal);
            // The text now starts with "@{", so "}" can't be at index 0; this break fires only
            // when no closing brace remains.
            if (beginEnd <= 0)
            {
                break;
            }
            result++;
            text = text.Substring(beginEnd);
        }

        return result;
    }

    /// <summary>
    /// Returns false and leaves the frame untouched when the display string has no reference.
    /// Otherwise it lays out the text, adds one TextReferenceItem per laid-out item (plain text
    /// included) and returns true.
    /// </summary>
    public static bool Process(SchTextFrame textFrame)
    {
        var value = textFrame.GetState_DisplayString();
        if (!NeedParsing(value))
        {
            return false;
        }
        if (painter == null)
        {
            painter = PainterFactory.Instance.GetPainter();
        }

        var lines = ExpandToLines(ExpandToItems(value, textFrame.GetProject()));
        // The inset from the frame edge is the frame's text margin plus the border line width,
        // looked up by the frame's line-width setting.
        int margin = textFrame.GetState_TextMargin() + RtSchematicExt.LineWidthArray[(int)textFrame.GetState_LineWidth()];
        CalcRectsForItems(lines, textFrame.GetState_Location(), textFrame.GetState_Corner(), textFrame.GetState_FontId(),
            margin);

        // Wrapping runs before clipping, and both run before alignment, so alignment shifts lines
        // using their final widths.
        if (textFrame.GetState_WordWrap())
        {
            ApplyWordWrap(lines, margin, textFrame.GetState_Location(), textFrame.GetState_Corner(), textFrame.GetState_FontId());
        }

        if (textFrame.GetState_ClipToRect())
        {
            ApplyClipToRect(lines, margin, textFrame.GetState_Location(), textFrame.GetState_Corner(), textFrame.GetState_FontId());
        }

        if (textFrame.GetState_Alignment() != THorizontalAlign.eLeftAlign)
        {
            ApplyAlignment(lines, margin, textFrame.GetState_Location(), textFrame.GetState_Corner(), textFrame.GetState_Alignment());
        }

        // Plain text items, empty-line placeholders and resolved or failed references all become
        // reference items, in line order.
        var referenceItems = lines.SelectMany(line => line.Items);
        foreach (var item in referenceItems)
        {
            textFrame.AddTextReferenceItem(new TextReferenceItem(item.Rect, item.TextPos, item.Text, item.CrossProbe,
                item.IsOnlyText, item.Error, item.SchHandle, item.ObjectType.ToWorkspaceObjectId()));
        }

        return true;
    }

    /// <summary>
    /// Builds the line list, starting with one empty line. Each "\n" inside an item's text closes
    /// the current line and opens a new one, and every piece keeps the handle, cross-probe and
    /// flags of the item it came from. For "A\r\nB" the result is a line holding "A" and a line
    /// holding "B".
    /// </summary>
    private static List<TextLineData> ExpandToLines(List<TextItemData> items)
    {
        var result = new List<TextLineData> { new TextLineData() };

        foreach (var item in items)
        {
            string tmpText = item.Text;
            var passageIndex = tmpText.IndexOf("\n", StringComparison.Ordinal);
            while (passageIndex != -1)
            {
                // A '\r' directly before the '\n' is dropped with it. When nothing else precedes
                // the break, the line gets an empty placeholder and the break is skipped.
                var lineLength = passageIndex > 0 && tmpText[passageIndex - 1] == '\r' ? passageIndex - 1 : passageIndex;
                if (lineLength == 0)
                {
                    result.Last().AddEmptyItem();
                    tmpText = tmpText.Substring(passageIndex + 1);
                }
                else
                {
                    // Cuts at lineLength, which leaves out a '\r' before the '\n'.
                    result.Last().AddItem(tmpText.Substring(0, lineLength), item);
                    tmpText = tmpText.Substring(passageIndex + 1);
                }
                result.Add(new TextLineData());
                passageIndex = tmpText.IndexOf("\n", StringComparison.Ordinal);
            }

            // Text after the last break stays on the current line, where the next item continues;
            // a trailing "\n" leaves a new line with no items.
            if (!string.IsNullOrEmpty(tmpText))
            {
                result.Last().AddItem(tmpText, item);
            }
        }
        return result;
    }

    /// <summary>
    /// Normalises the two corners into a rectangle with Left &lt;= Right and Top &lt;= Bottom, then
    /// insets it by margin on every side. The start is clamped to the centre and the size to zero,
    /// so a small box collapses rather than inverting. Corners (0,0) and (100,40) with margin 30
    /// give Left 30, Right 70 and Top = Bottom = 20.
    /// </summary>
    private static TRect GetTextRect(TLocation pt1, TLocation pt2, int margin)
    {
        var rect = new TRect()
        {
            Left = Math.Min(pt1.X, pt2.X),
            Top = Math.Min(pt1.Y, pt2.Y),
            Right = Math.Min(pt1.X, pt2.X) + Math.Abs(pt2.X - pt1.X),
            Bottom = Math.Min(pt1.Y, pt2.Y) + Math.Abs(pt2.Y - pt1.Y),
        };
        var startX = Math.Min(rect.Left + margin, (rect.Left + rect.Right) / 2);
        var startY = Math.Min(rect.Top + margin, (rect.Top + rect.Bottom) / 2);
        var width = Math.Max(0, rect.Right - rect.Left - 2 * margin);
        var height = Math.Max(0, rect.Bottom - rect.Top - 2 * margin);
        return new TRect
        {
            Left = startX,
            Top = startY,
            Right = startX + width,
            Bottom = startY + height
        };
    }

    private static void ApplyAlignment(List<TextLineData> lines, int margin, TLocation location, TLocation corner,
        THorizontalAlign alignment)
    {

        var rect = GetTextRect(location, corner, margin);
        var rectWidth = Math.Abs(rect.Right - rect.Left);

        foreach (var line in lines)
        {
            var startX = 0;
            switch (alignment)
            {
                case THorizontalAlign.eHorizontalCentreAlign:
                    startX = (rectWidth - line.Width) / 2;
                    break;
                case THorizontalAlign.eRightAlign:
                    startX = rectWidth - line.Width;
                    break;
            }

            line.MoveByXY(startX, 0);
        }
    }

    /// <summary>
    /// Splits the display string into a flat list. Text before a marker becomes a plain item, each
    /// "@{...}" becomes a reference item, and a marker with no closing brace leaves the rest of the
    /// string as plain text. A reference that can't be resolved becomes a NotFoundText item flagged
    /// as an error, with an empty handle and cross-probe.
    /// </summary>
    private static List<TextItemData> ExpandToItems(string value, IProject project)
    {
        var result = new List<TextItemData>();
        while (value.Length > 0)
        {
            var beginStart = value.IndexOf(ReferenceBegin, StringComparison.Ordinal);
            if (beginStart == -1)
            {
                string txt = value;
                value = string.Empty;
                result.Add(new TextItemData(txt));
            }
            else if (beginStart > 0)
            {
                string txt = value.Substring(0, beginStart);
                value = value.Substring(beginStart);
                result.Add(new TextItemData(txt));
            }
            else
            {
                var beginEnd = value.IndexOf(ReferenceEnd, StringComparison.Ordinal);

                if (beginEnd > 0)
                {
                    // Starts at index 1 to skip the "@" and takes beginEnd characters, which ends
                    // exactly on the first "}". So "@{...} tail" yields the braced JSON object and
                    // leaves " tail" for the next pass.
                    string referenceData = value.Substring(1, beginEnd);
                    value = value.Substring(beginEnd += 1);

                    result.Add(FindObjectByJson(referenceData, project.DM_GetDocumentByDocumentId, out var text, out var schHandle, out var crossProbe, out var objectType)
                        ? new TextItemData(text, schHandle, crossProbe, isOnlyText: false, objectType: objectType)
                        : new TextItemData(NotFoundText, string.Empty, string.Empty, isOnlyText: false, error: true));
                }
                else
                {
                    result.Add(new TextItemData(value));
                    value = string.Empty;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Places a line whose text is empty: it gets the height of one space and moves the running
    /// offset down by that height. Only a line holding exactly one item, its empty placeholder,
    /// gets a zero-width rectangle at the left edge; a line with no items just takes the offsets.
    /// </summary>
    private static void AddEmptyLines(TextLineData line, int frameLeft, int frameBottom,
        int spaceHeight, ref int lineOffsetY)
    {
        line.OffsetX = frameLeft;
        line.OffsetY = frameBottom + lineOffsetY;
        line.Height = spaceHeight;
        lineOffsetY -= spaceHeight;
        if (line.Items.Count != 1)
        {
            return;
        }
        var item = line.Items[0];
        item.TextPos = new Basic.TPoint()
        {
            X = frameLeft + RectMargin,
            Y = line.OffsetY
        };
        item.Rect = new TRect()
        {
            Left = frameLeft + RectMargin,
            Right = frameLeft + RectMargin,
            Top = line.OffsetY - RectMargin,
            Bottom = line.OffsetY - spaceHeight + RectMargin
        };
    }

    /// <summary>
    /// Lays lines out from the top down, starting at the inset box's left edge and at its Bottom,
    /// the larger Y, and lowers lineOffsetY by each line's measured height. Within a line, offsetX
    /// advances item by item. Leading and trailing spaces are stripped from each item's text and
    /// counted as multiples of one space width instead of being measured.
    /// </summary>
    private static void CalcRectsForItems(List<TextLineData> lines, TLocation location, TLocation corner, int fontId,
        int margin)
    {
        int w = 0, h = 0;

        var rect = GetTextRect(location, corner, margin);
        int startX = rect.Left;
        int startY = rect.Bottom;

        int lineOffsetY = 0;

        int spaceWidth = 0, spaceHeight = 0;
        // One space is measured once per layout and reused for space runs and empty lines.
        painter.GetStringWidthAndHeight(ref spaceWidth, ref spaceHeight, ReferenceSpace, fontId, true, true, true);

        foreach (var line in lines)
        {
            // An empty line has no text to measure, so it takes the height of a single space.
            if (string.IsNullOrEmpty(line.ToString()))
            {
                AddEmptyLines(line, startX, startY, spaceHeight, ref lineOffsetY);
                continue;
            }

            // The whole line's text is measured once to get the line height; each item's width is
            // measured separately below.
            painter.GetStringWidthAndHeight(ref w, ref h, line.ToString(), fontId, true, true, true);

            line.OffsetX = startX;
            line.OffsetY = startY + lineOffsetY;
            line.Height = h;
            lineOffsetY -= h;

            int offsetX = line.OffsetX;

            foreach (var item in line.Items)
            {
                string s = item.Text;
                int itemStringLength = s.Length;

                // A whitespace-only item gets a zero-width rectangle placed after its spaces, and
                // only the width of those spaces is added to offsetX.
                if (s.Trim().Length == 0)
                {                    
                    item.TextPos = new Basic.TPoint()
                    {
                        X = offsetX + RectMargin + spaceWidth * itemStringLength,
                        Y = line.OffsetY
                    };
                    item.Rect = new TRect()
                    {
                        Left = offsetX + RectMargin + spaceWidth * itemStringLength,
                        Right = offsetX + RectMargin + spaceWidth * itemStringLength,
                        Top = line.OffsetY - RectMargin,
                        Bottom = line.OffsetY - h + RectMargin
                    };
                    offsetX += spaceWidth * itemStringLength;
                    continue;
                }

                // Counts leading spaces; only ' ' counts here, although Trim below also removes
                // other whitespace.
                int startIndex = 0;
                for (; startIndex < itemStringLength; startIndex++)
                {
                    if (s[startIndex] != ' ')
                    {
                        break;
                    }
                }
                int endIndex = 0;
                // Counts trailing spaces the same way, from the end.
                for (; s[itemStringLength - 1 - endIndex] == ' ' && itemStringLength - 1 - endIndex >= 0; endIndex++) ;

                s = s.Trim();
                item.Text = s;
                painter.GetStringWidthAndHeight(ref w, ref h, s, fontId, true, true, true);
                item.TextPos = new Basic.TPoint()
                {
                    X = offsetX + RectMargin + spaceWidth * startIndex,
                    Y = line.OffsetY
                };

                // A plain text rectangle covers only the visible characters. A reference rectangle
                // starts at the item's left edge and also reaches over its trailing spaces, so the
                // padding spaces around a reference stay inside its area. With a space width of 10
                // and " R1 " measured 40 wide, the reference spans offsetX to offsetX+60, each
                // side inset by RectMargin.
                if (item.IsOnlyText)
                {
                    item.Rect = new TRect()
                    {
                        Left = offsetX + RectMargin + spaceWidth * startIndex,
                        Right = offsetX + w - RectMargin + spaceWidth * startIndex,
                        Top = line.OffsetY - RectMargin,
                        Bottom = line.OffsetY - h + RectMargin
                    };
                }
                else
                {
                    item.Rect = new TRect()
                    {
                        Left = offsetX + RectMargin,
                        Right = offsetX + w - RectMargin + spaceWidth * startIndex + spaceWidth * endIndex,
                        Top = line.OffsetY - RectMargin,
                        Bottom = line.OffsetY - h + RectMargin
                    };
                }
                // Advances past the visible text and both space runs, for example 40 + 10 + 10 =
                // 60 for " R1 ".
                offsetX += w + spaceWidth * startIndex + spaceWidth * endIndex;
            }
        }
    }

    /// <summary>
    /// Breaks each line that is wider than the inset box, moving the items past the right edge onto
    /// a new line inserted below it. The new line is visited next, so a remainder that is still too
    /// wide is wrapped again, and one long line can cascade into several.
    /// </summary>
    private static void ApplyWordWrap(List<TextLineData> lines, int margin, TLocation location, TLocation corner,
        int fontId)
    {
        var rect = GetTextRect(location, corner, margin);
        var rectWidth = Math.Abs(rect.Right - rect.Left);
        for (int lineIndex = 0; lineIndex < lines.Count; lineIndex++)
        {
            var curLine = lines[lineIndex];
            if (curLine.Width <= rectWidth)
            {
                continue;
            }

            // Walks forward to the first item whose rectangle reaches the box's right edge; after
            // the decrement, itemIndex points at that item. For example, if Items[0] fits and
            // Items[1] crosses, itemIndex ends at 1.
            int itemIndex = 0;
            var curItem = curLine.Items[itemIndex];
            while (curItem.Rect.Right < rect.Right)
            {
                curItem = curLine.Items[itemIndex];
                itemIndex += 1;
            }

            itemIndex = Math.Max(0, itemIndex -= 1);
            curItem = curLine.Items[itemIndex];

            int substringLen;

            // A plain text item is cut inside itself when it is first on the line or when a space
            // gives a break point; itemIndex then points at the cut-off remainder. Otherwise the
            // whole item moves down.
            if (curItem.IsOnlyText && curItem.Text.Length > 0)
            {
                (substringLen, bool isSpaceSplit) = GetSubstringLengthByWidth(curItem.Text, rect.Right - curItem.Rect.Left, fontId);
                if ((itemIndex == 0 || isSpaceSplit))
                {
                    SplitItemByPos(curLine, itemIndex, substringLen, false, fontId);
                    itemIndex += 1;
                }
            }
            else if (itemIndex == 0) //first object in line
            {
                // A reference or empty item that is first on the line stays there, so the current
                // line always keeps its first item.
                itemIndex += 1;
            }

            // Nothing moves when no item follows the ones kept on this line.
            if (itemIndex > curLine.Items.Count - 1)
            {
                continue;
            }

            var newTextLine = new TextLineData
            {
                Height = curLine.Height 
            };

            // The new line takes the current line's height and is placed right after it, so the
            // for loop visits it next.
            lines.Insert(lineIndex + 1, newTextLine);

            while (itemIndex < curLine.Items.Count)
            {
                newTextLine.AddItem(curLine.RemoveItem(itemIndex));
            }

            //correct offset for first item in Line (where spaces are)
            newTextLine.MoveByXY(rect.Left - newTextLine.Items[0].Rect.Left+RectMargin, newTextLine.Height);

            //move all others
            for (var j = lineIndex + 2; j < lines.Count; j++)
            {
                // To make room for the inserted line, each later line shifts down by its own
                // Height.
                lines[j].MoveByXY(0, lines[j].Height);
            }          
        }
    }

    /// <summary>
    /// Cuts an item's text at splitIndex. The first part stays in place, with its right edge
    /// recomputed from the measured width of its text. The remainder, with leading spaces and tabs
    /// removed, becomes a new plain item inserted right after it; when dropNewItem is set, as
    /// clipping does, the remainder is discarded instead.
    /// </summary>
    private static void SplitItemByPos(TextLineData line, int itemIndex, int splitIndex, bool dropNewItem, int fontId)
    {
        var curItem = line.Items[itemIndex];

        var firstItemText = curItem.Text.Substring(0, splitIndex);
        var secondItemText = curItem.Text.Substring(splitIndex).TrimStart(' ', '\t');

        curItem.Text = firstItemText;

        int firstItemWidth = GetTextWidth(firstItemText, fontId);

        var curItemRect = curItem.Rect;
        curItem.Rect = new TRect()
        {
            Left = curItemRect.Left,
            Right = curItemRect.Left + firstItemWidth,
            Top = curItemRect.Top,
            Bottom = curItemRect.Bottom
        };

        if (dropNewItem)
        {
            return;
        }

        // The new item spans from the end of the first part to the old right edge, and its text
        // position takes the old rectangle's Top as Y.
        var secondItem = new TextItemData(secondItemText)
                         {
                             Rect = new TRect()
                                        {
                                            Left = curItemRect.Left + firstItemWidth,
                                            Right = curItemRect.Right,
                                            Top = curItemRect.Top,
                                            Bottom = curItemRect.Bottom
                                        },
                             TextPos = new Basic.TPoint()
                                           {
                                               X = curItemRect.Left + firstItemWidth,
                                               Y = curItemRect.Top
                                           }
                         };
        line.InsertItem(secondItem, itemIndex + 1);
    }

    /// <summary>
    /// Finds how much of text fits in maxWidth by summing per-character widths, then prefers a
    /// break at the last space or tab. With every character 10 wide, "ab cd" with maxWidth 45
    /// reaches 50 after five characters and keeps four ("ab c"). It then finds the space at index 2
    /// and returns (2, true); the returned length never includes the space itself.
    /// </summary>
    private static (int substringLen, bool isSpaceSplit) GetSubstringLengthByWidth(string text, int maxWidth, int fontId)
    {
        int totalWidth = 0, i = 0;
        for (; totalWidth <= maxWidth && i < text.Length; i++)
        {
            totalWidth += GetTextWidth(text[i].ToString(), fontId);
        }
        // The loop stops one character after the width is exceeded, so one character is taken
        // back; the fit never drops below one character before the space search.
        i = Math.Max(1, i -= 1);

        // It also counts as a space split when the first character left out is a space or tab.
        var isSpaceSplit = text.Length > 1 && (text[i] == ' ' || text[i] == '\t');

        text = text.Substring(0, i);

        i = text.Trim().LastIndexOfAny(new[] { ' ', '\t' });

        if (i > -1)
        {
            text = text.Substring(0, i);
            isSpaceSplit = true;
        }
        //without space
        return (text.Length, isSpaceSplit);
    }

    /// <summary>
    /// Only the measured width is returned; the height output is ignored.
    /// </summary>
    private static int GetTextWidth(string text, int fontId)
    {
        int itemTextWidth = 0, h = 0;
        painter.GetStringWidthAndHeight(ref itemTextWidth, ref h, text, fontId, true, true, true);
        return itemTextWidth;
    }

    /// <summary>
    /// Trims the laid-out lines to the inset box. The first line whose lowest item edge falls below
    /// the box's Top is removed, together with every line after it. An overwide line loses
    /// everything past the right edge, found with the same item search and split rules as
    /// ApplyWordWrap.
    /// </summary>
    private static void ApplyClipToRect(List<TextLineData> lines, int margin, TLocation location, TLocation corner, 
        int fontId)
    {
        var rect = GetTextRect(location, corner, margin);
        var rectWidth = Math.Abs(rect.Right - rect.Left);
        var minTop = Math.Min(rect.Top, rect.Bottom);

        for (int lineIndex = 0; lineIndex < lines.Count; lineIndex++)
        {
            var curLine = lines[lineIndex];
            if (curLine.Bottom < minTop)
            {
                // Removes lines from the end until only those before lineIndex remain.
                while (lineIndex < lines.Count)
                {
                    lines.RemoveAt(lines.Count - 1);
                }
                return;
            }

            if (curLine.Width <= rectWidth)
            {
                continue;
            }

            int itemIndex = 0;
            var curItem = curLine.Items[itemIndex];
            while (curItem.Rect.Right < rect.Right)
            {
                curItem = curLine.Items[itemIndex];
                itemIndex += 1;
            }

            itemIndex = Math.Max(0, itemIndex -= 1);
            curItem = curLine.Items[itemIndex];

            int substringLen;

            if (curItem.IsOnlyText && curItem.Text.Length > 0)
            {
                (substringLen, bool isSpaceSplit) = GetSubstringLengthByWidth(curItem.Text, rect.Right - curItem.Rect.Left, fontId);
                if ((itemIndex == 0 || isSpaceSplit))
                {
                    // Passing true drops the cut-off remainder, so only the fitting part stays;
                    // itemIndex then points at the first item to remove.
                    SplitItemByPos(curLine, itemIndex, substringLen, true, fontId);
                    itemIndex += 1;
                }
            }
            else if (itemIndex == 0) //first object in line
            {
                itemIndex += 1;
            }

            //remove other items
            while (itemIndex < curLine.Items.Count)
            {
                curLine.RemoveItem(itemIndex);
            }
        }
    }

    /// <summary>
    /// Resolves a handle to an object of the given type. The handle decodes into a document id and
    /// an item id, and null is returned when decoding fails, when the project has no such document,
    /// or when the type's search finds nothing.
    /// </summary>
    public static IReferenceObjectInfo GetObjectByType(ReferenceObjectType objectType, string schHandle, IProject project)
    {
        if (!SchDataUtils.DecodeHandle(schHandle, out var documentId, out var itemId))
        {
            return null;
        }
        var document = project.DM_GetDocumentByDocumentId(documentId);
        if (document == null)
        {
            return null;
        }
        return GetObjectByType(objectType, schHandle, itemId, document);
    }

    /// <summary>
    /// Dispatches on type. Parts and pins share the part search, and harness wires and bus entries
    /// share one search. Nets are looked up by the whole handle, while every other type uses the
    /// item id; types without a case give null.
    /// </summary>
    private static IReferenceObjectInfo GetObjectByType(ReferenceObjectType objectType, string schHandle, string itemId, IDocument document)
    {
        switch (objectType)
        {
            case ReferenceObjectType.Part:
            case ReferenceObjectType.Pin:
                return FindPart(itemId, document);
            case ReferenceObjectType.SchematicNet:
                return FindNet(schHandle, document);
            case ReferenceObjectType.HarnessWire:
            case ReferenceObjectType.BusEntry:
                return FindHarnessWireOrBundle(itemId, document);
            case ReferenceObjectType.Cable:
                return FindCable(itemId, document);
            case ReferenceObjectType.Splice:
                return FindSplice(itemId, document);
            case ReferenceObjectType.InlineSplice:
                return FindInlineSplice(itemId, document);
            case ReferenceObjectType.Covering:
                return FindCovering(itemId, document);
            case ReferenceObjectType.LayoutLabel:
                return FindLayoutLabel(itemId, document);
            case ReferenceObjectType.NoConnect:
                return FindNoConnect(itemId, document);
            case ReferenceObjectType.ConnectionPoint:
                return FindConnectionPoint(itemId, document);
            case ReferenceObjectType.Shield:
                return FindShield(itemId, document);
            case ReferenceObjectType.Twist:
                return FindTwist(itemId, document);
            default:
                return null;
        }
    }

    /// <summary>
    /// Scans the objects built from count and getterFunc and skips any that aren't
    /// IReferenceObjectInfo. It returns the first whose SchHandle equals itemId by exact,
    /// case-sensitive comparison, or null.
    /// </summary>
    private static IReferenceObjectInfo GetReferenceObjectInfo<T>(string itemId, int count, Func<int, T> getterFunc)
    {
        var objects = ListUtils.GetObjects(count, getterFunc);
        foreach (var item in objects.OfType<IReferenceObjectInfo>())
        {
            if (string.Equals(itemId, item.SchHandle))
            {
                return item;
            }
        }
        return null;
    }


    /// <summary>
    /// Try parse json of a text frame reference. If json contains name, crossProbe, href to object.
    /// </summary>
    /// <param name="json">Json of the reference.</param>
    /// <param name="documentProvider">Returns the document for a document id.</param>
    /// <param name="text">Name of object.</param>
    /// <param name="schHandle">unique handle of object.</param>
    /// <param name="crossProbe">CrossProbe string for object.</param>
    /// <param name="objectType">type of Json object.</param>
    /// <returns>if parsed - true, else - false</returns>
    private static bool FindObjectByJson(string json, Func<string, IDocument> documentProvider, out string text, out string schHandle, out string crossProbe, out ReferenceObjectType objectType)
    {
        text = null;
        schHandle = null;
        crossProbe = null;
        objectType = ReferenceObjectType.None;
        
        // Backslashes are doubled before parsing, so a handle that joins a document id and an item
        // id with "\" survives JSON string escaping.
        var processedJson = json.Replace("\\", "\\\\");
        ReferenceData data = null;
        try
        {
            data = JsonConvert.DeserializeObject<ReferenceData>(processedJson);
        }
        catch (Exception)
        {
            // invalid reference data is reported as not found
        }

        // Malformed JSON, a failed parse or a missing Id all end here with false.
        if (string.IsNullOrEmpty(data?.Id))
        {
            return false;
        }

        if (!SchDataUtils.DecodeHandle(data.Id, out var documentId, out var itemId))
        {
            return false;
        }
        var document = documentProvider.Invoke(documentId);
        if (document == null)
        {
            return false;
        }

        schHandle = data.Id;
        objectType = data.ObjectType;
        // Without a stated type, the id is tried as a part first and then as a net; the first hit
        // also sets objectType, so callers know what was found.
        if (objectType == ReferenceObjectType.None)
        {
            var foundPart = FindPart(itemId, document);
            if (foundPart != null)
            {
                GetTextAndCrossProbe(foundPart, document, out text, out crossProbe);
                objectType = ReferenceObjectType.Part;
                return true;
            }
            var foundNet = FindNet(data.Id, document);
            if (foundNet != null)
            {
                GetTextAndCrossProbe(foundNet, document, out text, out crossProbe);
                objectType = ReferenceObjectType.SchematicNet;
                return true;
            }
        }
        else
        {
            // A stated type goes straight to its own search.
            var foundObject = GetObjectByType(objectType, data.Id, itemId, document);
            if (foundObject != null)
            {
                GetTextAndCrossProbe(foundObject, document, out text, out crossProbe);
                return true;
            }
        }

        // A false result from here on leaves schHandle and objectType holding the JSON's values,
        // while text and crossProbe stay null.
        return false;
    }

    /// <summary>
    /// Resolves a reference's JSON against the project's documents and returns only the cross-probe
    /// string, or null when the reference can't be resolved.
    /// </summary>
    public static string CrossProbeForJson(string json, IDDMProjectBase project)
    {
        if (!FindObjectByJson(json, project.GetDocumentByDocumentId, out _, out _, out var crossProbe, out _))
        {
            return null;
        }
        return crossProbe;
    }

    /// <summary>
    /// The display text is the object's text padded with one space on each side. The cross-probe
    /// string joins key=value pairs with "|": object kind name, primary id, handle, a fixed kind,
    /// file name and full path.
    /// </summary>
    private static void GetTextAndCrossProbe(IReferenceObjectInfo referenceObjectInfo, IDocument document, out string text, out string crossProbe)
    {
        var objectType = ((IDMObject)referenceObjectInfo).DM_ObjectKind();
        text = ReferenceSpace + referenceObjectInfo.DisplayText + ReferenceSpace;
        var schHandle = referenceObjectInfo.SchHandle;
        // A handle that doesn't decode is treated as a bare item id and prefixed with the document
        // id and a backslash, the form DecodeHandle reads.
        if (!string.IsNullOrEmpty(schHandle) && !SchDataUtils.DecodeHandle(schHandle, out _, out _))
        {
            //sch itemId doesn't contain documentId as a part of itemId.
            schHandle = document.DM_DocumentID() + "\\" + schHandle;
        }

        crossProbe = $"CrossProbeNotifySCH={"ObjectKind=" + Melnotro.Sch.Base.Utils.BasicTypes.GetWorkspaceObjectIdEnumAsString(objectType) +
                                           "|PrimaryId=" + referenceObjectInfo.CrossProbe +
                                           "|SchHandle=" + schHandle +
                                           "|Kind=ERCObject" + 
                                           "|TargetFilename=" + document.DM_FileName() +
                                           "|FullDocumentPath=" + document.DM_FullPath()}";
    }

    /// <summary>
    /// Harness-only search: returns null for any other document, and compiles the document before
    /// reading its shield list.
    /// </summary>
    private static IReferenceObjectInfo FindShield(string itemId, IDocument document)
    {
        var doc = document as IHarnessDocument;
        if (doc == null)
        {
            return null;
        }
        document.DM_Compile();

        return GetReferenceObjectInfo(itemId, doc.DM_ShieldCount(), doc.DM_Shields);
    }

    /// <summary>
    /// Same pattern as FindShield, over the twist list.
    /// </summary>
    private static IReferenceObjectInfo FindTwist(string itemId, IDocument document)
    {
        var doc = document as IHarnessDocument;
        if (doc == null)
        {
            return null;
        }
        document.DM_Compile();

        return GetReferenceObjectInfo(itemId, doc.DM_TwistCount(), doc.DM_Twists);
    }

    /// <summary>
    /// Same pattern as FindShield, over connection points.
    /// </summary>
    private static IReferenceObjectInfo FindConnectionPoint(string itemId, IDocument document)
    {
        var doc = document as IHarnessDocument;
        if (doc == null)
        {
            return null;
        }
        document.DM_Compile();

        return GetReferenceObjectInfo(itemId, doc.DM_ConnectionPointCount(), doc.DM_ConnectionPoints);
    }

    /// <summary>
    /// Same pattern as FindShield, over layout coverings.
    /// </summary>
    private static IReferenceObjectInfo FindCovering(string itemId, IDocument document)
    {
        var doc = document as IHarnessDocument;
        if (doc == null)
        {
            return null;
        }
        document.DM_Compile();

        return GetReferenceObjectInfo(itemId, doc.DM_LayoutCoveringCount(), doc.DM_LayoutCoverings);
    }

    /// <summary>
    /// Same pattern as FindShield, over inline splices.
    /// </summary>
    private static IReferenceObjectInfo FindInlineSplice(string itemId, IDocument document)
    {
        var doc = document as IHarnessDocument;
        if (doc == null)
        {
            return null;
        }
        document.DM_Compile();

        return GetReferenceObjectInfo(itemId, doc.DM_InlineSpliceCount(), doc.DM_InlineSplices);
    }

    /// <summary>
    /// Same pattern as FindShield, over splices.
    /// </summary>
    private static IReferenceObjectInfo FindSplice(string itemId, IDocument document)
    {
        var doc = document as IHarnessDocument;
        if (doc == null)
        {
            return null;
        }
        document.DM_Compile();

        return GetReferenceObjectInfo(itemId, doc.DM_SpliceCount(), doc.DM_Splices);
    }

    /// <summary>
    /// Same pattern as FindShield, over cables.
    /// </summary>
    private static IReferenceObjectInfo FindCable(string itemId, IDocument document)
    {
        var doc = document as IHarnessDocument;
        if (doc == null)
        {
            return null;
        }
        document.DM_Compile();

        return GetReferenceObjectInfo(itemId, doc.DM_CableCount(), doc.DM_Cables);
    }

    /// <summary>
    /// Scans every sub-part of every component and matches the id against each part's unique id
    /// name. Harness documents are compiled first; other documents are searched as they are.
    /// </summary>
    private static IReferenceObjectInfo FindPart(string partId, IDocument document)
    {
        if (document is IHarnessDocument)
        {
            document.DM_Compile();
        }
        for (int i = 0, componentCount = document.DM_ComponentCount(); i < componentCount; i++)
        {
            var component = document.DM_Components(i);
            for (int j = 0, partCount = component.DM_SubPartCount(); j < partCount; j++)
            {
                var part = component.DM_SubParts(j);
                if (string.Equals(partId, part.DM_UniqueIdName()))
                {
                    // The matched part is cast to IReferenceObjectInfo, so it must implement that
                    // interface.
                    return (IReferenceObjectInfo)part;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// net is only in flattened document.
    /// </summary>
    private static IReferenceObjectInfo FindNet(string schHandle, IDocument document)
    {
        // Looks the net up by the whole handle in the project's flattened document; a missing net
        // casts to null.
        return (IReferenceObjectInfo)document.DM_Project().DM_DocumentFlattened().DM_GetNet(schHandle);
    }

    /// <summary>
    /// Same harness-only pattern, searching the document's net list by item id for both wires and
    /// bus entries.
    /// </summary>
    private static IReferenceObjectInfo FindHarnessWireOrBundle(string itemId, IDocument document)
    {
        var doc = document as IHarnessDocument;
        if (doc == null)
        {
            return null;
        }
        document.DM_Compile();

        return GetReferenceObjectInfo(itemId, doc.DM_NetCount(), doc.DM_Nets);
    }

    /// <summary>
    /// Same harness-only pattern, over layout labels.
    /// </summary>
    private static IReferenceObjectInfo FindLayoutLabel(string itemId, IDocument document)
    {
        var doc = document as IHarnessDocument;
        if (doc == null)
        {
            return null;
        }
        document.DM_Compile();

        return GetReferenceObjectInfo(itemId, doc.DM_LayoutLabelCount(), doc.DM_LayoutLabels);
    }

    /// <summary>
    /// Same harness-only pattern, over no-connect markers.
    /// </summary>
    private static IReferenceObjectInfo FindNoConnect(string itemId, IDocument document)
    {
        var doc = document as IHarnessDocument;
        if (doc == null)
        {
            return null;
        }
        document.DM_Compile();

        return GetReferenceObjectInfo(itemId, doc.DM_NoConnectCount(), doc.DM_NoConnects);
    }

    /// <summary>
    /// One laid-out piece of text: plain text by default, or a reference with a handle, a
    /// cross-probe string and an object type. Text, Rect and TextPos change during layout, wrapping
    /// and splitting; the other values are fixed at construction.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ConvertToAutoProperty")]
    internal class TextItemData
    {
        public string Text { get; set; }
        public string CrossProbe { get; }

        /// <summary>
        /// True for plain text. References and not-found markers pass false, which widens their
        /// rectangles over the surrounding spaces and keeps wrapping from cutting them.
        /// </summary>
        public bool IsOnlyText { get; }
        /// <summary>
        /// Set only for the not-found marker built in ExpandToItems.
        /// </summary>
        public bool Error { get; }
        public TRect Rect { get; set; }
        public Basic.TPoint TextPos { get; set; }
        public ReferenceObjectType ObjectType { get; }
        public string SchHandle { get; }

        public TextItemData(string text,
            string schHandle = null,
            string crossProbe = null,
            bool isOnlyText = true,
            bool error = false,
            ReferenceObjectType objectType = ReferenceObjectType.None)
        {
            Text = text;
            CrossProbe = crossProbe;
            IsOnlyText = isOnlyText;
            Error = error;
            ObjectType = objectType;
            SchHandle = schHandle;
        }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// A row of items with its own offsets and height. Width runs from the first item's left edge
    /// to the last item's right edge; Bottom is the lowest item rectangle edge, falling back to
    /// OffsetY - Height for a line with no items.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "MemberCanBePrivate.Local")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "ConvertToAutoProperty")]
    internal class TextLineData
    {
        public int OffsetX { get; set; }
        public int OffsetY { get; set; }
        public int Height { get; set; }
        readonly List<TextItemData> items = new List<TextItemData>();
        public List<TextItemData> Items => items;
        public int Width => items.Count == 0 ? 0 : items.Last().Rect.Right - items.First().Rect.Left;

        public int Bottom => items.Count == 0 ? OffsetY - Height : items.Select(i => i.Rect.Bottom).Min();

        /// <summary>
        /// Concatenates the item texts; layout uses this to detect empty lines and to measure line
        /// height.
        /// </summary>
        public override string ToString()
        {
            return string.Join("", items);
        }

        /// <summary>
        /// An empty-text item is kept only as the line's first item, and a real item replaces a
        /// lone empty placeholder, so a placeholder survives only on a line that is otherwise
        /// empty.
        /// </summary>
        public void AddItem(TextItemData item)
        {
            if (string.IsNullOrEmpty(item.Text))
            {
                if (items.Count != 0)
                {
                    return;
                }
            }
            else if (items.Count == 1 && string.IsNullOrEmpty(items[0].Text))
            {
                items.RemoveAt(0);
            }
            items.Add(item);
        }

        public void AddItem(string text, TextItemData item)
        {
            AddItem(text, item.SchHandle, item.CrossProbe, item.IsOnlyText, item.Error, item.ObjectType);
        }

        private void AddItem(string text, string schHandle, string crossProbe, bool simpleText, bool error, ReferenceObjectType objectType)
        {
            AddItem(new TextItemData(text, schHandle, crossProbe, simpleText, error, objectType));
        }

        public void AddEmptyItem()
        {
            AddItem(new TextItemData(string.Empty, string.Empty));
        }

        public void InsertItem(TextItemData item, int index)
        {
            items.Insert(index, item);
        }

        /// <summary>
        /// Returns the removed item so that wrapping can move it to another line.
        /// </summary>
        public TextItemData RemoveItem(int index)
        {
            var item = items[index];
            items.RemoveAt(index);
            return item;
        }

        /// <summary>
        /// A positive dx moves items right and a positive dy moves them down, since Y values are
        /// lowered by dy.
        /// </summary>
        public void MoveByXY(int dx, int dy)
        {
            foreach (var item in items)
            {
                item.Rect = new TRect()
                {
                    Bottom = item.Rect.Bottom - dy,
                    Left = item.Rect.Left + dx,
                    Right = item.Rect.Right + dx,
                    Top = item.Rect.Top - dy
                };
                item.TextPos = new Basic.TPoint()
                {
                    X = item.TextPos.X + dx,
                    Y = item.TextPos.Y - dy
                };
            }
        }
    }

    /// <summary>
    /// Target of JSON deserialisation for a reference: Id is the handle that is decoded into
    /// document and item ids, and ObjectType selects the search, with None meaning part first, then
    /// net.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "UnassignedGetOnlyAutoProperty")]
    // ReSharper disable once ClassNeverInstantiated.Local
    internal class ReferenceData
    {
        public string Id { get; set; }
        public ReferenceObjectType ObjectType { get; set; }
    }
}
