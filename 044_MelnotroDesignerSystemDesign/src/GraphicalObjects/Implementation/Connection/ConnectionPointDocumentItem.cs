/*
 * A single node of a connection: an end, bend or junction that lines attach to. Its changing
 * geometry sits in a private State object: position, direction, the item it is pinned to, and the
 * attached lines keyed by id, kept up to date by AddConnection and RemoveConnection. From these it
 * classifies itself as a closed end (pinned to a module entry), an open end (unpinned, idle, one
 * branch) or a junction, and the class picks its drawn size and bounds. Moving it flags every
 * attached visual line to recompute its direction and geometry. Entry properties prefer the linked
 * ConnectionEntry and fall back to local fields when it is absent.
 */
using System.Diagnostics;
using System.Windows;
using Melnotro.Designer.SdDrawing.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.Application.UndoRedo.DocumentItems;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Collision;
using Melnotro.Designer.SystemDesign.Binding;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Interfaces;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.HatchPatterns;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Infrastructure.Helpers;
using Rt_SystemDesign;
using RT_SystemDesign.ECO;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;

[DebuggerDisplay("ConnectionPoint Id:{Id} Parent:{Parent} PinItem:{PinItem.GetType().Name} ")]
public class ConnectionPointDocumentItem : ConnectionDocumentItemBase,
  IRelativePositionProvider<LinkedPropertyDocumentItem, LinkedItemRelativePosition>, ILinkedPropertyBoundsProvider, ILogicalDataHolder
{
    /// <summary>
    /// Points made by id alone are Visual, so they get a collider and their group is looked up two
    /// levels up.
    /// </summary>
    public ConnectionPointDocumentItem(int id) : this(id, ConnectionDrawingItemTypes.Visual)
    {

    }
    /// <summary>
    /// Holds position, direction, pin and attached lines together; State.Clone copies the line
    /// dictionary so two states never share it.
    /// </summary>
    private State current;
    private ConnectionEntry logicalObject;
    private bool isEditing;
    private ConnectionMattedPartDesignatorBehaviour branchDesignatorBehaviour;
    private TerminationType terminationType;
    private EntryType entryType = EntryType.Undefined;
    private TSdConnectionType connectionType = TSdConnectionType.sdctWire;

    public ConnectionPointDocumentItem(int id, ConnectionDrawingItemTypes connectionItemType) : base(id, connectionItemType)
    {
        current = new State();
        // Deleting the point first asks the user to confirm deleting the connection, with the
        // group id found through GraphicConnectionHelper.
        RegisterBehaviour(new GroupConfirmBehaviour(() => GraphicConnectionHelper.GetConnectionGroupId(this),
          ui => ui.AskConfirmationToDeleteConnection()));
        // Only Visual points take part in collision.
        if (connectionItemType == ConnectionDrawingItemTypes.Visual)
        {
            RegisterBehaviour(ColliderBehaviourFactory.CreateColliderBehaviour(this));
        }
        RegisterBehaviour(new ConnectionSelectionBehavior());
        RegisterBehaviour(branchDesignatorBehaviour = new ConnectionMattedPartDesignatorBehaviour());
        RegisterBehaviour(new ConnectionPointDragDropBehaviour());


        // The designator label sits at the middle centre of its anchor, is placed automatically
        // and uses the module-entry designator colour.
        PropertySources.Add(
        "Designator",
        new PropertySettings(ExpressionHelper.GetFullPropertyName(() => Designator), true)
        {
            Color = RenderingDefaults.ModuleEntry.DesignatorColor,
            GroupType = LinkedPropertyGroupType.Designator,
            Autoposition = true,
            AnchorType = AnchorType.MiddleCenter
        });
  }

  public ConnectionPointDocumentItem(int id, Point position, ConnectionDrawingItemTypes connectionItemType)
    : this(id, connectionItemType)
  {
    Position = position;
  }

  public override ConnectionDocumentItem BranchItem
  {
    get
    {
      // A Visual point belongs to the line that is its parent. Any other point has a branch only
      // when exactly one branch is attached; with zero, two or more it gives null.
      if (ConnectionItemType == ConnectionDrawingItemTypes.Visual)
        return Parent as ConnectionDocumentItem;
      return ConnectedBranches.Count() == 1 ? ConnectedBranches.Single() : null;
    }
  }

  [ObservableProperty]
  public IEnumerable<ConnectionDocumentItem> ConnectedBranches
  {
    get
    {
      // The filter runs lazily, so each enumeration reflects the attached lines at that moment.
      return current.ConnectedConnections.Values.Where(connection => connection.IsBranch);
    }
  }

  [ObservableProperty]
  public IEnumerable<DrawingDocumentItem> ConnectedItems
  {
    get
    {
      // Being an iterator, the Page check runs when enumeration starts, and a point not on a page
      // yields nothing.
      if (Page == null)
        yield break;

      foreach (var item in current.ConnectedConnections.Values)
      {
        yield return item;
      }
    }
  }

  [ObservableProperty]
  public IEnumerable<ConnectionDocumentItem> ConnectedLines
  {
    get
    {
      return current.ConnectedConnections.Values.Where(connection => connection.IsVisualLine);
    }
  }

  public Point ConnectToPosition
  {
    get { return GraphicConnectionHelper.ConnectTo(this, Page); }
  }

  [ObservableProperty]
  public string Designator
  {
    get
    {
      var result = string.Empty;
      // The point's own ConnectionEntry is used first; otherwise the entry mated to the pinned
      // module entry is used. A ConnectionEntry gives its designator alone, while other entries
      // get their owner's designator in front. If both give nothing, the result is "Point {Id}",
      // for example "Point 17".
      BaseEntry logicalObject = LogicalObject != null ? this.logicalObject :
        (PinItem as ModuleEntryDocumentItem)?.LogicalObject?.MatedEntry;

      if (logicalObject != null)
      {
        var owner = logicalObject.Owner != null ? EntryHelper.GetOwnerDesignator(logicalObject) : string.Empty;
        result = logicalObject is ConnectionEntry ? logicalObject.Designator : owner + logicalObject.Designator;
      }

      if (!string.IsNullOrEmpty(result))
        return result;

      return $"Point {Id}";
    }
  }

  [ObservableProperty]
  public Vector Direction
  {
    get { return current.Direction; }
    set
    {
      current.Direction = value;
      OnPropertyChanged(nameof(Direction));
    }
  }

  public bool IsClosedEnd
  {
    get { return PinItem is ModuleEntryDocumentItem; }
  }

  public bool IsEntry
  {
    get { return IsClosedEnd || IsOpenEnd; }
  }

  [ObservableProperty]
  public bool IsEditing
  {
    get { return isEditing; }
    set
    {
      isEditing = value;
      OnPropertyChanged(nameof(IsEditing));
    }
  }

  public bool IsJunction
  {
    // A point pinned onto a line counts as a junction, and so does one with three or more
    // branches; a point with exactly two branches is a plain bend.
    get { return PinItem is ConnectionDocumentItem || ConnectedBranches.Count() > 2; }
  }

  public bool IsOpenEnd
  {
    // A point being edited or still being created is never an open end, even when it is unpinned
    // with one branch.
    get { return PinItem == null && !IsEditing && !IsCreating && ConnectedBranches.Count() == 1; }
  }

  public ConnectionPointDocumentItem MatedConnectionPoint { get; set; }

  public override DrawingDocumentItemType ItemType
  {
    get { return DrawingDocumentItemType.ConnectionPoint; }
  }

  public override IEnumerable<Point> LinkedPropertySnapPoints
  {
    get
    {
      var bounds = GetLinkedPropertyBounds();
      // The single snap point is the centre of the label bounds: bounds at (10,20) of size 4×6
      // give (12,23).
      return new[] { new Point(bounds.TopLeft.X + bounds.Width / 2, bounds.TopLeft.Y + bounds.Height / 2) };
    }
  }

  public Rect GetLinkedPropertyBounds()
  {
    return branchDesignatorBehaviour.GetLinkedPropertyBounds();
  }

  public LinkedItemRelativePosition GetRelativePosition(LinkedPropertyDocumentItem linkedProperty)
  {
    return branchDesignatorBehaviour.GetRelativePosition(linkedProperty);
  }

  public void ResetPosition(LinkedPropertyDocumentItem linkedPropertyDocumentItem)
  {
    branchDesignatorBehaviour.ResetPosition(linkedPropertyDocumentItem);
  }

  public TerminationType TerminationType
  {
    // With a logical entry, reads and writes go to it and the local field is left untouched.
    get { return LogicalObject?.TerminationType ?? terminationType; }
    set
    {
      if (LogicalObject != null)
      {
        LogicalObject.TerminationType = value;
      }
      else
      {
        terminationType = value;
      }
    }
  }

  public string FirstChildDesignator
  {
    get { return LogicalObject?.FirstChildDesignator ?? string.Empty; }
    // Without a logical entry, writes are dropped and reads give an empty string.
    set
    {
      if (LogicalObject != null)
      {
        LogicalObject.FirstChildDesignator = value;
      }
    }
  }

  public EntryType EntryType
  {
    // The value is chosen in this order: the logical entry, then a type inferred from connected
    // items, then the local field.
    get { return LogicalObject?.EntryType ?? GraphicConnectionHelper.GetEntryTypeByConnected(this) ?? entryType; }
    set
    {
      if (LogicalObject != null)
      {
        LogicalObject.EntryType = value;
      }
      else
      {
        entryType = value;
      }
    }
  }

  public TSdConnectionType ConnectionType
  {
    // The setter writes only the local field, which the getter ignores while a logical connection
    // is reachable through the group.
    get { return LogicalConnection?.ConnectionType ?? connectionType; }
    set { connectionType = value; }
  }

  [ObservableProperty]
  public DrawingDocumentItem PinItem
  {
    get { return current.PinItem; }
    set
    {
      // A null value passes CanPin, so value.GetType() in the message is only reached for a
      // non-null item of a type that can't be pinned.
      if (!CanPin(value))
        throw new InvalidOperationException($"{value.GetType()} can't be {nameof(PinItem)} of {nameof(ConnectionPointDocumentItem)}");

      current.PinItem = value;
      OnPropertyChanged(nameof(PinItem));
    }
  }

  [ObservableProperty]
  public Point Position
  {
    get { return current.Position; }
    set
    {
      // Setting the same point returns early, with no notification and no line invalidation.
      if (current.Position.Equals(value))
        return;

      current.Position = value;
      OnPropertyChanged(nameof(Position));
      // Each visual line attached here must recompute its direction and be redrawn, because one of
      // its ends moved.
      foreach (var connectedLine in ConnectedLines)
      {
        connectedLine.InvalidateDirection();
        connectedLine.IsInvalidGeometry = true;
      }
    }
  }

  public void AddConnection(ConnectionDocumentItem connection)
  {
    // Keyed by id, so adding the same line twice keeps a single entry.
    current.ConnectedConnections[connection.Id] = connection;
  }

  public bool CanPin(DrawingDocumentItem item)
  {
    return item == null ||
      item is ModuleEntryDocumentItem ||
      item is PowerPortDocumentItem ||
      item is ConnectionDocumentItem ||
      item is ConnectionPointDocumentItem;
  }

  public override DrawingDocumentItem CloneToDocument(DrawingDocument document)
  {
    // The clone gets a fresh id and copies parent, direction, pin and position. Attached lines and
    // the logical entry are not copied. The second Position assignment matches the constructor's
    // value, so the setter returns early.
    return new ConnectionPointDocumentItem(document.GenItemId(), Position, ConnectionItemType)
    {
      Document = document,
      Parent = Parent,
      Direction = Direction,
      PinItem = PinItem,
      Position = Position
    };
  }

  public override Rect GetBounds()
  {
    // While being created, the point has zero size at its position.
    if (IsCreating)
      return new Rect(Position, EmptySize);

    var size = GetMatedSize();
    var p = Position;
    // Bounds are centred on Position: a point at (100,50) with size 10×6 gives a rectangle from
    // (95,47).
    p.Offset(-size.Width / 2, -size.Height / 2);
    return new Rect(p, size);
  }

  public Vector GetDirection(Point lookFrom)
  {
    // Always returns Vectors.Empty, whatever point it is looked at from.
    return Vectors.Empty;
  }

  public Size GetMatedSize()
  {
    // A point not on a page has no size.
    if (Page == null)
      return EmptySize;

    // Ends pointing exactly along an axis use the module-entry sizes. An end in any other
    // direction falls through to the square junction size, as junctions and bends do.
    if (IsClosedEnd || IsOpenEnd)
    {
      if (Direction == Vectors.Left || Direction == Vectors.Right)
      {
        return RenderingDefaults.ModuleEntry.HorizontalSize;
      }
      if (Direction == Vectors.Down || Direction == Vectors.Up)
      {
        return RenderingDefaults.ModuleEntry.VerticalSize;
      }
    }

    var junctionSize = RenderingDefaults.Connection.JunctionSize;
    return new Size(junctionSize, junctionSize);
  }

  public override IEnumerable<ConnectionDocumentItemBase> GetNodes()
    => ConnectedItems.OfType<ConnectionDocumentItemBase>();

  public void RemoveConnection(ConnectionDocumentItem connection)
  {
    // Removing an id that isn't present leaves the dictionary unchanged.
    current.ConnectedConnections.Remove(connection.Id);
  }

  public void ToggleDesignator()
  {
    // Only the first linked-property child is toggled.
    var designator = Children.OfType<LinkedPropertyDocumentItem>().FirstOrDefault();
    if (designator != null)
      designator.IsVisible = !designator.IsVisible;
  }

  public override string ToString()
  {
    return $"{Id} {ConnectionItemType} ({Position.X:N1},{Position.Y:N1}) Branches : {string.Join(",", ConnectedBranches.Select(c => c.Id))} "
      + $" Visuals : {string.Join(",", ConnectedLines.Select(c => c.Id))}) PinItem:{PinItem}";
  }

  public void SetRelativePosition(LinkedPropertyDocumentItem item, LinkedItemRelativePosition position)
  {
    item.SetPosition(position);
  }

  public bool CanApplyRelativePosition(LinkedPropertyDocumentItem item)
  {
    return true;
  }

  BaseLogicalObject ILogicalDataHolder.LogicalObject
    {
        get => LogicalObject;
        // Assigning through the interface casts the value, so a non-null object that isn't a
        // ConnectionEntry throws InvalidCastException; null passes through.
        set => LogicalObject = (ConnectionEntry)value;
    }

    public ConnectionEntry LogicalObject
    {
        get => logicalObject;
        set => logicalObject = value;
    }

  private class State
  {
    public Dictionary<int, ConnectionDocumentItem> ConnectedConnections { get; set; } = new Dictionary<int, ConnectionDocumentItem>();
    public Vector Direction { get; set; }
    public DrawingDocumentItem PinItem { get; set; }
    public Point Position { get; set; }

    public State Clone()
    {
      // The new state gets its own dictionary, but the line items in it are the same instances.
      return new State
      {
        Position = Position,
        PinItem = PinItem,
        ConnectedConnections = new Dictionary<int, ConnectionDocumentItem>(ConnectedConnections),
        Direction = Direction
      };
    }
  }
}
