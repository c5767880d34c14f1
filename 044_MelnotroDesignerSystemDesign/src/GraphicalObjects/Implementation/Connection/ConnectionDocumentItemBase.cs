/*
 * Base class for the drawn parts of a connection: its points and lines. It keeps a normal and a
 * selected line style. Replacing the normal style rebuilds the selected one with the same
 * thickness. It finds the enclosing connection group by walking up the parent chain, and reads the
 * logical connection from that group. Subclasses override BranchItem and GetNodes, which here
 * return null and an empty sequence.
 */
using System.Windows;
using Melnotro.Designer.SdDrawing.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.HatchPatterns;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;

public abstract class ConnectionDocumentItemBase : ItemsHostDrawingDocumentItem
{
    private bool isCreating;
    /// <summary>
    /// Both styles start from rendering defaults: the geometry colour for normal drawing and the
    /// selection fill colour for selected drawing.
    /// </summary>
    private LineStyle lineStyle = new LineStyle { Color = RenderingDefaults.DefaultGeometryColor };
    private LineStyle selectedLineStyle = new LineStyle { Color = RenderingDefaults.DefaultObjectSelectedFillColor };
    protected static readonly Point EmptyPoint = new Point(0, 0);
    protected static readonly Size EmptySize = new Size(0, 0);

    protected ConnectionDocumentItemBase(int id, ConnectionDrawingItemTypes connectionItemType)
        : base(id)
    {
        ConnectionItemType = connectionItemType;
    }

    public virtual ConnectionDocumentItem BranchItem
    {
        get { return null; }
    }

    public ConnectionGroupDrawingDocumentItem ConnectionGroup
    {
        get
        {
            // For a Visual item with no grandparent, the result stays at Parent and is then
            // type-tested like any other candidate.
            var result = Parent;
            //If ConnectionDocumentItemBase is connector -> then it's parent is connection so need to look deeper 
            if (ConnectionItemType == ConnectionDrawingItemTypes.Visual)
                if (Parent?.Parent != null)
                    result = Parent.Parent;

            // The result is null if the resolved item is not a group. A null parent gives null.
            return result as ConnectionGroupDrawingDocumentItem;
        }
    }

    public ConnectionDrawingItemTypes ConnectionItemType { get; set; }

    [ObservableProperty]
    public LineStyle LineStyle
    {
        get { return lineStyle; }
        set
        {
            if (lineStyle == value)
                return;

            lineStyle = value;
            // The selected style is rebuilt as a new object with the selection colour and the new
            // style's thickness, so a style of thickness 2 gives a selected style of thickness 2.
            // Assigning through SelectedStyle also raises its change notification.
            SelectedStyle = new LineStyle { Color = RenderingDefaults.DefaultObjectSelectedFillColor, Thickness = value.Thickness};
            OnPropertyChanged(nameof(LineStyle));
        }
    }

    public LogicalObjects.Implementation.Connections.LogicalConnection LogicalConnection
    {
        get { return ConnectionGroup?.LogicalConnection; }
        // A connection item can only read the logical connection through its group; assigning
        // always throws.
        set { throw new InvalidOperationException("This operation not supported. Logical connection must be changed on ConnectionGroupDocumentItem"); }
    }

    [ObservableProperty]
    public bool IsCreating
    {
        get { return isCreating; }
        set
        {
            // There is no equality check, so each assignment raises IsCreating even when the value
            // is unchanged.
            isCreating = value;
            OnPropertyChanged(nameof(IsCreating));
        }
    }

    [ObservableProperty]
    public LineStyle SelectedStyle
    {
        get
        {
            // Every read passes the stored selected style through ActualizeLineStyle before
            // returning it.
            ActualizeLineStyle(selectedLineStyle);
            return selectedLineStyle;
        }
        set
        {
            if (selectedLineStyle == value)
                return;

            selectedLineStyle = value;
            OnPropertyChanged(nameof(SelectedStyle));
        }
    }

    /// <summary>
    /// The base item has no nodes; point items override this to list what they are attached to.
    /// </summary>
    public virtual IEnumerable<ConnectionDocumentItemBase> GetNodes()
        => Array.Empty<ConnectionDocumentItemBase>();
}
