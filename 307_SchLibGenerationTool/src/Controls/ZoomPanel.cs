/*
 * Shows a zoomable, pannable snapshot of an off-screen panel: callers get the panel through
 * GetControl, and each Refresh renders it into a square bitmap that OnPaint draws scaled by the
 * zoom factor and centred. Zoom changes set the auto-scroll minimum size so the scroll bars follow
 * the scaled image; Ctrl+wheel zooms, left-drag pans and arrow keys scroll. Nothing is drawn and
 * dragging does nothing until the panel exists and a Refresh has captured it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SchLibGenerationTool.Controls;

public class ZoomPanel : DevExpress.XtraEditors.XtraScrollableControl
{
    /// <summary>
    /// Side length in pixels of the panel and its canvas; the drawn size is this value times the
    /// zoom factor.
    /// </summary>
    private const int CVIEWPORTSIZE = 1024;
    private Panel panel = null!;
    private Image image = null!;
    private float zoomFactor = 0.2f;
    private bool isPanning;
    private bool isMouseDown;
    private Point mousePanStart;
    private Point startScrollPosition;
    private Bitmap panelCanvas = null!;
    public ZoomPanel()
    {
        DoubleBuffered = true;
    }

    public float ZoomFactor
    {
        get => this.zoomFactor;
        set
        {
            // Rejects factors whose scaled size truncates to zero or less, and factors of 100 or
            // more. Example: 0.2 gives 204 px; ZoomOut to 0.1 gives 102; another ZoomOut leaves
            // about 0, size 0, so that change is ignored.
            var size = (int)(CVIEWPORTSIZE * value);
            if (size > 0 && value < 100)
            {
                this.zoomFactor = value;
                this.MinHeight = size;
                this.MinWidth = size;
                Invalidate();
            }
        }
    }

    private Panel CreatePanel(int size)
    {
        this.panelCanvas = new Bitmap(size, size);

        return new Panel
        {
            Location = Point.Empty,
            Size = new Size(size, size)
        };
    }

    private int MinWidth
    {
        get => AutoScrollMinSize.Height;
        set => AutoScrollMinSize = new Size(value, this.AutoScrollMinSize.Height);
    }

    private int MinHeight
    {
        get => AutoScrollMinSize.Width;
        set => AutoScrollMinSize = new Size(AutoScrollMinSize.Width, value);
    }

    public Control GetControl
    {
        // Creates the panel and its same-sized canvas bitmap on first access and returns that same
        // panel afterwards.
        get => this.panel ?? (this.panel = CreatePanel(CVIEWPORTSIZE));
    }

    public void ZoomOut() => ZoomFactor -= 0.1f;

    public void ZoomIn() => ZoomFactor += 0.1f;

    private bool IsPanning
    {
        get => this.isPanning;
        set
        {
            if (this.isPanning != value)
            {
                this.isPanning = value;
                if (value)
                {
                    // Remembers where scrolling stood when the drag began so OnMouseMove can
                    // offset from it.
                    this.startScrollPosition = AutoScrollPosition;
                }
                Cursor = value ? Cursors.SizeAll : Cursors.Default;
            }
        }
    }

    protected override bool IsInputKey(Keys keyData)
    {
        // Claims the arrow keys as input keys so they reach OnKeyDown instead of moving focus.
        if ((keyData & Keys.Right) == Keys.Right |
            (keyData & Keys.Left) == Keys.Left |
            (keyData & Keys.Up) == Keys.Up |
            (keyData & Keys.Down) == Keys.Down)
        {
            return true;
        }

        return base.IsInputKey(keyData);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        base.OnKeyDown(e);
        // Plain arrows scroll by the small change; with any modifier held, by the large change.
        switch (e.KeyCode)
        {
            case Keys.Left:
                AdjustScroll(-(e.Modifiers == Keys.None ? HorizontalScroll.SmallChange : HorizontalScroll.LargeChange), 0);
                break;
            case Keys.Right:
                AdjustScroll(e.Modifiers == Keys.None ? HorizontalScroll.SmallChange : HorizontalScroll.LargeChange, 0);
                break;
            case Keys.Up:
                AdjustScroll(0, -(e.Modifiers == Keys.None ? VerticalScroll.SmallChange : VerticalScroll.LargeChange));
                break;
            case Keys.Down:
                AdjustScroll(0, e.Modifiers == Keys.None ? VerticalScroll.SmallChange : VerticalScroll.LargeChange);
                break;
        }
    }

    protected override void OnMouseWheelCore(MouseEventArgs ev)
    {
        base.OnMouseWheelCore(ev);
        if (this.panel != null)
        {
            // Zooms only when Ctrl is the sole modifier and the panel has been created.
            if (ModifierKeys == Keys.Control)
            {
                if (ev.Delta > 0)
                {
                    this.ZoomIn();
                }
                else
                {
                    this.ZoomOut();
                }
            }
        }
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        if (this.isMouseDown && this.image != null)
        {
            if (IsPanning)
            {
                // AutoScrollPosition reads back as negative offsets, so subtracting the start
                // value makes it positive. Example: start scroll (-100,0), press at x=50, move to
                // 30: x = 50 - 30 + 100 = 120, so dragging left scrolls right.
                var x = this.mousePanStart.X - e.Location.X - this.startScrollPosition.X;
                var y = this.mousePanStart.Y - e.Location.Y - this.startScrollPosition.Y;
                AutoScrollPosition = new Point(x, y);
            }
            else
            {
                // The first move after a left press only records the anchor point and switches to
                // panning.
                this.mousePanStart = e.Location;
                IsPanning = true;
            }
        }
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        // Only the left button starts a drag; focusing lets the arrow keys reach this control.
        this.isMouseDown = e.Button == MouseButtons.Left;

        if (this.isMouseDown)
        {
            this.Focus();
        }
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        // Any button release ends the drag.
        this.isMouseDown = false;
        IsPanning = false;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        // Shifts drawing by the scroll offset so the image moves with the scroll bars.
        e.Graphics.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);

        if (this.image != null)
        {
            // Centres the image when it is smaller than the control. Example: width 800, scaled
            // size 204: x = (800 - 204) / 2 = 298.
            int x = (MinWidth < Size.Width) ? (Size.Width - MinWidth) / 2 : 0;
            int y = (MinHeight < Size.Height) ? (Size.Height - MinHeight) / 2 : 0;

            var destRect = new Rectangle(x, y, MinWidth, MinHeight);
            e.Graphics.DrawImage(this.image, destRect);
        }
    }

    private void AdjustScroll(int x, int y)
    {
        // Turns the negative read-back position into a positive one and adds the step. Example:
        // position reads (-40,0), x=10: sets (50,0), i.e. 10 px further right.
        AutoScrollPosition = new Point(x - AutoScrollPosition.X, y - AutoScrollPosition.Y);
    }

    public override void Refresh()
    {
        // Captures the panel into the canvas before repainting.
        this.RefreshImage();
        base.Refresh();
    }

    private void RefreshImage()
    {
        if (this.panel != null)
        {
            // The image field is set only here, which is what enables painting and dragging.
            this.panel.DrawToBitmap(this.panelCanvas, new Rectangle(0, 0, this.panelCanvas.Width, this.panelCanvas.Height));
            this.image = this.panelCanvas;
            Invalidate();
        }
    }

    protected override void OnResize(EventArgs e)
    {
        // Repaints after a resize because the centring offsets depend on the control size.
        Invalidate();
        base.OnResize(e);
    }
}
