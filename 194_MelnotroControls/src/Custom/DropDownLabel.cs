/*
 * Draws a clickable label made of a small triangle and the current selection's text, and shows a
 * ContextMenuStrip below it when the mouse is released over the label. Callers fill the menu
 * through LoadItems or AddToEnd, which turn MenuItemWrapper entries into ToolStripMenuItems whose
 * Name is the wrapper's ID and whose Tag is the wrapper itself. Clicks and the Select and
 * TriggerSelectionChange overloads all end in the private TriggerSelectionChange, which updates
 * the shown text and raises OnSelectionChange. RefreshBounds computes the arrow, text and hit-test
 * rectangles that painting and mouse handling share, so it runs again after any change to the
 * text, the direction or the size.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Melnotro.Controls.Custom;

public class DropDownLabel : UserControl
{
    /// <summary>
    /// The control is not focused, but mouse on control
    /// </summary>
    private bool isMouseOver;

    /// <summary>
    /// CM - context menu 
    /// </summary>
    private bool isMenuOpened;

    /// <summary>
    /// Selection change event
    /// </summary>
    public event EventHandler<MenuSelectionEventArgs> OnSelectionChange;

    /// <summary>
    /// AutoClose is off, so the menu stays open until it is closed in code: by the MouseUp toggle,
    /// by losing focus, or by ApplyText after a selection.
    /// </summary>
    private readonly ContextMenuStrip popup;
    private bool showFromLeftToRight;

    /// <summary>
    /// Read once in the constructor from DpiUtils. InitializePrimitives and AddCMItem multiply
    /// sizes by it, and nothing in this class updates it later.
    /// </summary>
    private double scaleIndex;

    // To scale the control, I have a coordination between scale index and image size and padding between image and text to fill.
    private Size defaultImageSize;
    /// <summary>
    /// Gap in pixels between the arrow and the text. It is 4 times scaleIndex, truncated, so a
    /// scale of 1.5 gives 6 and an arrow of 9 by 9.
    /// </summary>
    private int defaultPadding;

    /// <summary>
    /// The two fonts and the brush belong to this control. InitializePrimitives creates them and
    /// DisposePrimitives releases them, and the two calls are always made as a pair.
    /// </summary>
    private Font defaultFont;
    private Font hoverFont;
    private Brush defaultFontBrush;

    private Rectangle arrowBounds;
    private Rectangle textBounds;
    /// <summary>
    /// Union of the arrow and text rectangles, or the arrow alone when there is no text. Hover and
    /// clicks count only inside this area, not across the whole control.
    /// </summary>
    private Rectangle clientBounds;



    /// <summary>
    /// Selected item (that is showing)
    /// </summary>
    public ToolStripItem SelectedItem { get; private set; }


    public bool RecalculateWidthOnSelectionChange { get; set; }

    /// <summary>
    /// Context menu items
    /// </summary>
    [SuppressMessage("ReSharper", "ReturnTypeCanBeEnumerable.Global")]
    public ToolStripItemCollection ContextMenuItems => popup!.Items;

    /// <summary>
    /// LoadItems rebuilds the menu from this list. AddToEnd adds entries to the menu but not to
    /// this list, so the next LoadItems drops them.
    /// </summary>
    public readonly List<MenuItemWrapper> Items;

    /// <summary>
    /// Specifies the start position positions of the control
    /// if true, the control will have: |Text var...
    /// else |... var Text|
    /// </summary>
    public bool ShowFromLeftToRight
    {
        get => showFromLeftToRight;
        set
        {
            // The bounds depend on the direction, so they are recalculated before the repaint is
            // requested.
            showFromLeftToRight = value;
            RefreshBounds();
            Invalidate();
        }
    }

    [EditorBrowsable(EditorBrowsableState.Always)]
    public new string Text
    {
        // A null text reads as the placeholder, so measuring and painting always have something to
        // show. Only an explicit empty string hides the label.
        get => text ?? "[Not selected]";
        set
        {
            text = value;
            RefreshBounds();
            Invalidate();
        }
    }
    private string text;
    
    public Color TextColor
    {
        get => textColor;
        set
        {
            textColor = value;
            // The brush keeps the color it was created with, so both fonts and the brush are
            // disposed and then rebuilt. The old objects are released before the new ones are
            // made.
            DisposePrimitives();
            InitializePrimitives();
        }
    }
    private Color textColor;

    public Color BackgroundColor
    {
        get => backgroundColor;
        set
        {
            backgroundColor = value;
            Invalidate();
        }
    }
    private Color backgroundColor;

    public int FontSize
    {
        get => fontSize;
        set
        {
            fontSize = value;
            // Size is in points. Rebuilding also recomputes the arrow size and the padding from
            // scaleIndex.
            DisposePrimitives();
            InitializePrimitives();
        }
    }
    private int fontSize;

    public string FontFamily
    {
        get => fontFamily;
        set
        {
            fontFamily = value;
            DisposePrimitives();
            InitializePrimitives();
        }
    }
    private string fontFamily;

    /// <summary>
    /// Perform bolding on selected control's items.
    /// </summary>
    public bool ShowBoldSelection { get; set; }


    /// <summary>
    /// Reads and writes the open-menu flag directly. Setting it only changes which triangle
    /// GetArrowPoints draws at the next paint: it does not show or close the menu and does not
    /// request a repaint.
    /// </summary>
    public bool IsArrowUp
    {
        get => isMenuOpened;
        set => isMenuOpened = value;
    }

    public DropDownLabel()
    {
        DoubleBuffered = true;

        ShowBoldSelection = false;

        SelectedItem = null;

        popup = new ContextMenuStrip
        {
            AutoClose = false
        };

        // Fields are assigned directly, not through their properties. The setters call
        // RefreshBounds or DisposePrimitives, which would dereference fonts that do not exist yet.
        showFromLeftToRight = true;

        scaleIndex = DpiUtils.GetMultiplyScaleIndex(this);

        textColor = Style.HighlightTextColor;
        fontSize = 8;
        fontFamily = "Verdana";

        backgroundColor = Color.Transparent;

        Items = [];
        
        InitializeComponent();

        InitializeCustomControls();

        // Must come after the field assignments above, because it reads fontFamily, fontSize,
        // textColor and scaleIndex.
        InitializePrimitives();

        // Attached last, so the Size set in InitializeComponent cannot run RefreshBounds before
        // the fonts exist.
        Resize += (s, e) => { RefreshBounds(); };
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        // Releases the fonts and the brush that only this class knows about.
        DisposePrimitives();
    }

    private void DisposePrimitives()
    {
        defaultFont.Dispose();
        hoverFont.Dispose();
        defaultFontBrush.Dispose();
    }

    private void InitializePrimitives()
    {
        // Both fonts are bold. The hover font adds an underline, which together with the hand
        // cursor is the only sign of hovering.
        defaultFont = new Font(fontFamily, fontSize, FontStyle.Bold);
        hoverFont = new Font(fontFamily, fontSize, FontStyle.Bold | FontStyle.Underline);
        defaultFontBrush = new SolidBrush(textColor);
        // At a scale of 1 the arrow is 6 by 6 and the padding is 4. Values are truncated, so a
        // scale of 1.25 gives 7 and 5.
        defaultImageSize = new Size((int)(6 * scaleIndex), (int)(6 * scaleIndex));
        defaultPadding = (int)(4 * scaleIndex);
    }

    private void InitializeCustomControls()
    {
        /* Working with context menu*/

        MouseMove += (s, e) =>
        {
            // While the menu is open, hover state stays as the Opened handler set it, so moving
            // off the label keeps the underline.
            if (popup.Items.Count != 0 && isMenuOpened)
            {
                return;
            }

            // State changes only when the pointer crosses the edge of clientBounds, so a repaint
            // happens once per entry or exit rather than on every move.
            if (clientBounds.Contains(e.Location))
            {
                if (!isMouseOver)
                {
                    Cursor = Cursors.Hand;
                    isMouseOver = true;
                    Invalidate();
                }
            }
            else
            {
                if (isMouseOver)
                {
                    Cursor = Cursors.Default;
                    isMouseOver = false;
                    Invalidate();
                }
            }
        };

        MouseLeave += (s, e) =>
        {
            Cursor = Cursors.Default; 
            isMouseOver = false;
            Invalidate();
        };

        MouseUp += (s, e) =>
        {
            // Uses the current cursor position rather than the event's location. A release outside
            // the label, or with an empty menu, does nothing.
            if (!clientBounds.Contains(PointToClient(Cursor.Position)) || popup.Items.Count == 0)
                return;

            if (isMenuOpened)
            {
                popup.Close();
            }
            else
            {
                // Opens 2 pixels below the hit area, aligned to its left edge. For clientBounds
                // (0, 3, 91, 14) the menu appears at client point (0, 19).
                popup.Show(PointToScreen(new Point(clientBounds.X, clientBounds.Y + clientBounds.Height + 2)));
            }
        };

        LostFocus += (s, e) =>
        {
            // Needed because AutoClose is off. Without it the menu would stay open after focus
            // moves elsewhere.
            popup.Close();
        };

        popup.Opened += (s, e) =>
        {
            // The flag turns the arrow downward. Setting isMouseOver as well keeps the underlined
            // font while the menu is shown.
            isMenuOpened = true;
            Cursor = Cursors.Default;
            isMouseOver = true;
            Invalidate();
        };

        popup.Closed += (s, e) =>
        {
            isMenuOpened = false;
            Cursor = Cursors.Default;
            isMouseOver = false;
            Invalidate();
        };

        Paint += OnControlPaint;
    }
    /// <summary>
    /// Measures with the font being painted, so the hover font is used while the mouse is over the
    /// label. Each dimension is truncated and then increased by one pixel. Example at scale 1 and
    /// height 20, left to right, with text measuring 80.3 by 13.2: the size becomes 81 by 14, the
    /// arrow is (0, 7, 6, 6) and the text is (10, 3, 81, 14). Right to left in a width of 175, the
    /// arrow sits at x 169 and the text at 169 - 4 - 81 = 84.
    /// </summary>
    private void RefreshBounds()
    {
        using var g = CreateGraphics();
        var textSize = g.MeasureString(Text, isMouseOver ? hoverFont : defaultFont);
        var textSizeConverted = new Size(((int)textSize.Width) + 1, ((int)textSize.Height) + 1);

        if (ShowFromLeftToRight)
        {
            arrowBounds = new Rectangle(ClientRectangle.X, ClientRectangle.Y + (ClientRectangle.Height - defaultImageSize.Height) / 2, defaultImageSize.Width, defaultImageSize.Height);

            if (string.IsNullOrEmpty(Text))
            {
                textBounds = new Rectangle();
            }
            else
            {
                textBounds = new Rectangle(arrowBounds.Right + defaultPadding, ClientRectangle.Y + (ClientRectangle.Height - textSizeConverted.Height) / 2, textSizeConverted.Width, textSizeConverted.Height);
            }
        }
        else
        {
            arrowBounds = new Rectangle(ClientRectangle.Right - (defaultImageSize.Width), ClientRectangle.Top + (ClientRectangle.Height - defaultImageSize.Height) / 2, defaultImageSize.Width, defaultImageSize.Height);

            if (string.IsNullOrEmpty(Text))
            {
                textBounds = new Rectangle();
            }
            else
            {
                textBounds = new Rectangle(arrowBounds.Left - defaultPadding - textSizeConverted.Width, ClientRectangle.Top + (ClientRectangle.Height - textSizeConverted.Height) / 2, textSizeConverted.Width, textSizeConverted.Height);
            }
        }

        // Empty text leaves textBounds as the default rectangle, and this comparison detects that
        // case.
        clientBounds = textBounds == new Rectangle()
            ? arrowBounds
            : Rectangle.Union(arrowBounds, textBounds);
    }
    /// <summary>
    /// Nothing is drawn when Text is empty, not even the background or the arrow. Otherwise the
    /// background fills only the clip rectangle, and the text and the triangle share one brush. The
    /// previous smoothing and text hints are restored in finally, so later painting on the same
    /// Graphics is unaffected.
    /// </summary>
    private void OnControlPaint(object sender, PaintEventArgs e)
    {
        var fontBrush = defaultFontBrush;

        if (!string.IsNullOrEmpty(Text))
        {
            var mainFont = isMouseOver ? hoverFont : defaultFont;

            var previusTextRenderingHint = e.Graphics.TextRenderingHint;
            var previousSmoothingMode = e.Graphics.SmoothingMode;
            try
            {
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                using (var brush = new SolidBrush(backgroundColor))
                {
                    e.Graphics.FillRectangle(brush, e.ClipRectangle);
                }

                e.Graphics.DrawString(Text, mainFont, fontBrush, textBounds);
                e.Graphics.FillPolygon(fontBrush, GetArrowPoints(arrowBounds).ToArray());
            }
            finally
            {
                e.Graphics.TextRenderingHint = previusTextRenderingHint;
                e.Graphics.SmoothingMode = previousSmoothingMode;
            }
        }
    }

    /// <summary>
    /// A closed menu gives a right-pointing triangle and an open menu a downward one. For (0, 7, 6,
    /// 6): closed is (0,7), (6,10), (0,13); open is (0,7), (6,7), (3,13).
    /// </summary>
    private List<Point> GetArrowPoints(Rectangle rect)
    {
        var returnValue = new List<Point>();
        if (isMenuOpened)
        {
            returnValue.Add(new Point(rect.Left, rect.Top));
            returnValue.Add(new Point(rect.Right, rect.Top));
            returnValue.Add(new Point(rect.X + (rect.Right - rect.Left) / 2, rect.Bottom));
        }
        else
        {
            returnValue.Add(new Point(rect.Left, rect.Top));
            returnValue.Add(new Point(rect.Right, rect.Y + (rect.Bottom - rect.Top) / 2));
            returnValue.Add(new Point(rect.Left, rect.Bottom));
        }
        return returnValue;
    }

    /// <summary>
    /// If any items is available, will try to select item with the provided id if available, if non available, it will select first item
    /// within predecessor
    /// </summary>
    /// <param name="selectedID">Select provided item</param>
    /// <param name="argument"></param>
    public void Select(string selectedID, object argument = null)
    {
        if (popup.Items.Count == 0)
        {
            return;
        }

        // Name holds the wrapper ID that AddCMItem assigned.
        var item = popup.Items.Cast<ToolStripItem>().FirstOrDefault(item => item.Name.Equals(selectedID));
        if (item is null)
        {
            item = popup.Items[0];
        }

        TriggerSelectionChange(item, argument);
    }

    /// <summary>
    /// Add item to the end of the list
    /// </summary>
    /// <param name="item">Item to add</param>
    public ToolStripItem AddToEnd(MenuItemWrapper item)
    {
        return AddCMItem(item);
    }

    /// <summary>
    /// Load control items
    /// </summary>
    /// <param name="items">Control's items</param>
    /// <param name="autoSelectFirst">Automatically select first control</param>
    /// <param name="selectID">The selectID of the control that you would like to select after data is loaded.</param>
    /// <param name="argument">Argument action</param>
    public void LoadItems(List<MenuItemWrapper> items, bool autoSelectFirst = true, string selectID = "", object argument = null)
    {
        // A null or empty list keeps the current Items, so the call only rebuilds the menu and
        // runs the selection again.
        if (items is not null && items.Any())
        {
            Items.Clear();
            Items.AddRange(items);
        }

        popup.Items.Clear();

        for (var i = 0; i < Items.Count; i++)
        {
            var item = Items[i];

            AddCMItem(item);
        }

        ToolStripItem itemToSelect = null;
        // A matching selectID wins. Otherwise the first entry is selected when autoSelectFirst is
        // set, and otherwise the placeholder is shown. With autoSelectFirst set and an empty menu,
        // the current text stays as it is.
        if (!string.IsNullOrWhiteSpace(selectID))
        {
            itemToSelect = popup.Items.Cast<ToolStripItem>().FirstOrDefault(i => i.Name == selectID);
        }

        if (itemToSelect is not null)
        {
            TriggerSelectionChange(itemToSelect, argument);
        }
        else if (autoSelectFirst)
        {
            if (popup.Items.Count > 0)
            {
                TriggerSelectionChange(popup.Items[0], argument);
            }
        }
        else
        {
            Text = "[Not selected]";
        }
    }

    private ToolStripItem AddCMItem(MenuItemWrapper itemWrapper)
    {
        // A separator is only ever inserted between entries, never as the first entry of the menu.
        if (itemWrapper.AddSeparator && popup.Items.Count > 0)
        {
            var separator = new ToolStripSeparator();
            popup.Items.Add(separator);
        }

        var newItem = new ToolStripMenuItem
        {
            Text = itemWrapper.DisplayName,
            Tag = itemWrapper,
            Name = itemWrapper.ID,
        };
        // ItemClick handles clicks. The lookups by id match on Name, and TriggerSelectionChange
        // reads the wrapper from Tag.
        newItem.Click += ItemClick;
        if (itemWrapper.Image is not null)
        {
            // Above a scale of 1 the image is resized once here, and ImageScaling is turned off so
            // the menu keeps that size. At a scale of 1 or below the original image is used.
            if (scaleIndex > 1.0)
            {
                var imageSize = DpiUtils.GetScaledSize(scaleIndex, defaultImageSize);
                newItem.Image = DpiUtils.ResizeImage(itemWrapper.Image, imageSize);
                newItem.ImageScaling = ToolStripItemImageScaling.None;
            }
            else
            {
                newItem.Image = itemWrapper.Image;
            }

            // White pixels of the image are drawn as transparent.
            newItem.ImageTransparentColor = Color.White;
        }

        popup.Items.Add(newItem);

        return newItem;
    }

    /// <summary>
    /// Programmatically select item by id and trigger selection change with optional argument
    /// </summary>
    /// <param name="id">ID to select</param>
    /// <param name="argument">Argument</param>
    public void TriggerSelectionChange(string id, object argument = null)
    {
        // Searches only top-level entries. An unknown id changes nothing and raises no event.
        var item = popup.Items.Find(id, false);
        if (item.Any())
        {
            TriggerSelectionChange(item[0], argument);
        }
    }


    /// <summary>
    /// Programmatically select item by index and trigger selection change with optional argument
    /// </summary>
    /// <param name="index"></param>
    /// <param name="argument"></param>
    public void TriggerSelectionChange(int index, object argument = null)
    {
        // Out-of-range indexes are ignored. An index that points at a separator also does nothing,
        // because separators carry no Tag.
        if (index >= 0 && index < popup.Items.Count)
        {
            TriggerSelectionChange(popup.Items[index], argument);
        }
    }

    /// <summary>
    /// Programmatically select item and trigger selection change with optional argument
    /// </summary>
    /// <param name="selectedItem"></param>
    /// <param name="argument"></param>
    private void TriggerSelectionChange(ToolStripItem selectedItem, object argument = null)
    {
        // Entries without a Tag, such as separators, are ignored.
        if (selectedItem == null || selectedItem.Tag == null)
        {
            return;
        }

        // Tag is the MenuItemWrapper set by AddCMItem. When TriggerOnlySelectionEvent is set,
        // SelectedItem and the shown text stay unchanged and only OnSelectionChange is raised.
        if (!((MenuItemWrapper)selectedItem.Tag).TriggerOnlySelectionEvent)
        {
            SelectedItem = selectedItem;

            // Text and bounds are updated on the UI thread through a blocking Invoke, but the
            // event below is raised on the caller's thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    ApplyText(selectedItem);
                }));
            }
            else
            {
                ApplyText(selectedItem);
            }
        }

        if (OnSelectionChange is not null)
        {
            var args = new MenuSelectionEventArgs
            {
                SelectedItem = selectedItem.Tag as MenuItemWrapper,
                SelectedMenuItem = selectedItem,
                Argument = argument,
            };

            OnSelectionChange(this, args);
        }
    }

    private void ApplyText(ToolStripItem selectedItem)
    {
        // Writes the backing field instead of the Text property, then refreshes the bounds and
        // repaints here. It reads SelectedItem, which the caller has just set to the same entry.
        text = SelectedItem.Text;

        ApplyFont(selectedItem as ToolStripMenuItem);

        // Closed explicitly because AutoClose is off.
        popup.Close();

        RefreshBounds();
        Invalidate();
    }

    /// <summary>
    /// When ShowBoldSelection is on, the clicked entry is bolded before the selection is processed.
    /// Clicks pass no argument.
    /// </summary>
    private void ItemClick(object sender, EventArgs e)
    {
        if (ShowBoldSelection)
        {
            var selectedItem = sender as ToolStripMenuItem;

            ApplyFont(selectedItem);
        }

        TriggerSelectionChange(sender as ToolStripItem);
    }

    private void ApplyFont(ToolStripMenuItem selectedItem)
    {
        // Each menu entry gets a new font and its own old one is disposed; a font inherited from
        // the strip is left alone. Separators are skipped, and a null selection leaves every
        // entry regular.
        for (var i = 0; i < popup.Items.Count; i++)
        {
            if (popup.Items[i] is ToolStripMenuItem)
            {
                var item = popup.Items[i] as ToolStripMenuItem;
                var fontStyle = item != selectedItem ? FontStyle.Regular : FontStyle.Bold;
                // The new font keeps the entry's family and size; only the style changes.
                Font newFont = new Font(item.Font.FontFamily, item.Font.Size, fontStyle);
                if (item.Font != popup.Font)
                    item.Font?.Dispose();
                item.Font = newFont;
            }
        }
    }

    /// <summary>
    /// Uses DPI auto-scaling from a 96 DPI base, with a default size of 175 by 20.
    /// </summary>
    private void InitializeComponent()
    {
        SuspendLayout();
        AutoScaleDimensions = new SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        Font = new Font("Verdana", 8F, FontStyle.Regular, GraphicsUnit.Point, 0);
        Name = "DropDownImage";
        Size = new Size(175, 20);
        ResumeLayout(false);
    }
}

/// <summary>
/// Plain data for one menu entry. DisplayName is the menu text, ID becomes the entry's Name for
/// lookups, Image is optional, and AddSeparator puts a separator before the entry.
/// </summary>
public class MenuItemWrapper
{
    public MenuItemWrapper()
    {
    }
    /// <summary>
    /// Copies every property except AddSeparator, which stays false in the copy.
    /// </summary>
    public MenuItemWrapper(MenuItemWrapper menuItem)
    {
        DisplayName = menuItem.DisplayName;
        ID = menuItem.ID;
        Tag = menuItem.Tag;
        Image = menuItem.Image;
        TriggerOnlySelectionEvent = menuItem.TriggerOnlySelectionEvent;
    }

    public string DisplayName { get; set; }
    public string ID { get; set; }
    public object Tag { get; set; }
    public Image Image { get; set; }
    public bool TriggerOnlySelectionEvent { get; set; }
    public bool AddSeparator { get; set; }
}

/// <summary>
/// Carries the wrapper, the menu entry built from it, and the argument passed to Select, LoadItems
/// or TriggerSelectionChange.
/// </summary>
public class MenuSelectionEventArgs : EventArgs
{
    /// <summary>
    /// Selected item
    /// </summary>
    public MenuItemWrapper SelectedItem { get; set; }

    /// <summary>
    /// Underlying item that Selected item represents
    /// </summary>
    public ToolStripItem SelectedMenuItem { get; set; }

    /// <summary>
    /// Custom argument
    /// </summary>
    public object Argument { get; set; }
}
