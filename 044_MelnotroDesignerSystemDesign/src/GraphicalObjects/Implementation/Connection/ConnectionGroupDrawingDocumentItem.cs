/*
 * Represents one whole connection on a page as a group item whose descendants are its points and
 * lines. It holds the module entries the connection is plugged into and a fallback connection
 * type. Its font and line styles are pushed down to every matching descendant. Designator,
 * connection type, source and comment id come from the attached LogicalConnection when there is
 * one, and otherwise from local fallbacks. Linked labels are placed by two behaviours:
 * Parameters-group labels go to the slot machine behaviour, and all other labels go to the
 * designator behaviour. The designator behaviour is given its anchor point lazily, the first time
 * a position or bounds is needed.
 */
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using System.Windows;
using JetBrains.Annotations;
using Melnotro.DataStore;
using Melnotro.Designer.SdDrawing.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.Application.UndoRedo.DocumentItems;
using Melnotro.Designer.SystemDesign.Binding;
using Melnotro.Designer.SystemDesign.ExternalData;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Special;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Interfaces;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles.Corner;
using Melnotro.Infrastructure.Helpers;
using RT_SystemDesign.ECO;
using FontStyle = Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;

public class ConnectionGroupDrawingDocumentItem : GroupDrawingDocumentItem,
  IRelativePositionProvider<LinkedPropertyDocumentItem, LinkedItemRelativePosition>, ILinkedPropertyBoundsProvider, ILineStyleHolder, ICommentableDocumentItem
{

  /// <summary>
  /// Used as ConnectionType only while no LogicalConnection is attached.
  /// </summary>
  private readonly TSdConnectionType connectionType;
  /// <summary>
  /// A private list filled from the constructor array and changed only through PlugModuleEntry and
  /// UnPlugModuleEntry; callers see it read-only.
  /// </summary>
  private readonly List<ModuleEntry> moduleEntries;
  /// <summary>
  /// Kept in a field as well as registered as a behaviour, so designator positioning can call it
  /// directly without a behaviour lookup.
  /// </summary>
  private readonly ConnectionDesignatorPositionBehaviour connectionDesignatorPosition;
  private FontStyle fontStyle;
  private LineStyle lineStyle;

  public ConnectionPointDocumentItem DesignatorPoint
  {
    get { return connectionDesignatorPosition.BranchPoint; }
    set { connectionDesignatorPosition.BranchPoint = value; }
  }

  public ConnectionGroupDrawingDocumentItem(int id, ModuleEntry[] moduleEntries)
    : this(id, moduleEntries, TSdConnectionType.sdctUnassigned)
  {
  }

  public ConnectionGroupDrawingDocumentItem(int id, ModuleEntry[] moduleEntries, TSdConnectionType connectionType)
    : base(id, string.Empty)
  {
    RegisterBehaviour(new ParametersSlotMachineBehaviour());
    RegisterBehaviour(connectionDesignatorPosition = new ConnectionDesignatorPositionBehaviour());
    this.connectionType = connectionType;
    // The array is copied, so later changes to the caller's array don't reach this group; a null
    // array makes the List constructor throw.
    this.moduleEntries = new List<ModuleEntry>(moduleEntries);
    // Exposes Designator as a linked property in the Designator group, which GetRelativePosition
    // routes to the designator behaviour.
    PropertySources.Add("Designator", new PropertySettings(ExpressionHelper.GetFullPropertyName(() => Designator), true)
    {
      GroupType = LinkedPropertyGroupType.Designator
    });
  }

  [ObservableProperty]
  public string Designator
  {
    // Without a logical connection, reading gives "Connection" and writing is silently ignored,
    // with no change notification.
    get { return LogicalConnection?.Designator ?? "Connection"; }
    set
    {
      if (LogicalConnection != null)
      {
        LogicalConnection.Designator = value;
        OnPropertyChanged(nameof(Designator));
      }
    }
  }

  public FontStyle FontStyle
  {
    get { return fontStyle; }
    set
    {
      // With no equality check, every assignment re-applies the font to all
      // LinkedPropertyDocumentItem descendants and invalidates them.
      fontStyle = value;
      ApplyFontStyleToChildren();
    }
  }

  public override DrawingDocumentItemType ItemType
  {
    get { return DrawingDocumentItemType.ConnectionGroup; }
  }


  public LineStyle LineStyle
  {
    get
    {
      return lineStyle;
    }
    set
    {
      if (lineStyle == value)
        return;

      // The assigned style object itself is changed: its ThicknessPresetId is cleared before it is
      // actualized and copied to the children, so the caller's instance is altered too.
      lineStyle = value;
      lineStyle.ThicknessPresetId = null;
      ActualizeLineStyle(lineStyle);
      ApplyLineStyleToChildren();
    }
  }

  public override IEnumerable<Point> LinkedPropertySnapPoints
  {
    get
    {
      // Only branch connections are used, sorted left to right by the X of their midpoints. Within
      // each branch, its line children are sorted the same way, and each line gives its first
      // point, midpoint and second point. A line from (0,0) to (10,0) gives (0,0), (5,0), (10,0).
      return GraphicConnectionHelper.GetBranches(this)
        .Where(connection => connection.IsBranch)
        .OrderBy(connection => PointHelper.MiddlePoint(connection.FirstPosition, connection.SecondPosition).X)
        .SelectMany(branch => branch.Children.OfType<ConnectionDocumentItem>().OrderBy(
          line => PointHelper.MiddlePoint(line.FirstPosition, line.SecondPosition).X).SelectMany(connection => new[] 
          { connection.FirstPosition,  
            PointHelper.MiddlePoint(connection.FirstPosition, connection.SecondPosition),
            connection.SecondPosition}));
    }
  }

  public LogicalConnection LogicalConnection { get; set; }

  public IReadOnlyList<ModuleEntry> ModuleEntries
  {
    get { return moduleEntries; }
  }

  public string Source
  {
    // Read through IExternalDataConsumer, but written only when the logical connection is a
    // HarnessConnection and only when the value differs.
    get { return (LogicalConnection as IExternalDataConsumer)?.Source.SourceProject; }
    set
    {
      var harnessConnection = LogicalConnection as HarnessConnection;
      if (harnessConnection != null && harnessConnection.Source.SourceProject != value)
      {
        harnessConnection.Source.SourceProject = value;
      }
    }
  }

  public TSdConnectionType ConnectionType
  {
    get { return LogicalConnection?.ConnectionType ?? connectionType; }
  }

  public override DrawingDocumentItem CloneToDocument(DrawingDocument document)
  {
    // The clone gets a fresh id from the target document, no module entries and an unassigned
    // type; no styles, children or logical connection are carried over.
    return new ConnectionGroupDrawingDocumentItem(document.GenItemId(), new ModuleEntry[0]);
  }

  public override Rect GetBounds()
  {
    // The group's bounds are the designator label area, not the extent of its lines.
    return GetLinkedPropertyBounds();
  }

  public LinkedItemRelativePosition GetRelativePosition([NotNull] LinkedPropertyDocumentItem linkedProperty)
  {
    if (linkedProperty.Group == LinkedPropertyGroupType.Parameters)
    {
      return this.GetBehaviour<ParametersSlotMachineBehaviour>().GetRelativePosition(linkedProperty);
    }

    // The designator behaviour needs an anchor point, so one is found before delegating.
    InitDesignatorPoint();
    return connectionDesignatorPosition.GetRelativePosition(linkedProperty);
  }

  public Rect GetLinkedPropertyBounds()
  {
    InitDesignatorPoint();
    return connectionDesignatorPosition.GetLinkedPropertyBounds();
  }

  public void PlugModuleEntry(ModuleEntry entry)
  {
    moduleEntries.Add(entry);
  }

  public IEnumerable<ConnectionPointDocumentItem> ConnectionPoints { get { return Children.OfType<ConnectionPointDocumentItem>(); } }

  private void InitDesignatorPoint()
  {
    // The anchor is searched for only once; after it is set, later calls reuse it until
    // DesignatorPoint is assigned again.
    if (DesignatorPoint == null)
    {
      DesignatorPoint = GraphicConnectionHelper.FindNewConnectionPointForConnectionDesignator(this, null);
    }
  }

  public void ResetPosition(LinkedPropertyDocumentItem linkedPropertyDocumentItem)
  {
    if (linkedPropertyDocumentItem.Group == LinkedPropertyGroupType.Parameters)
    {
      // Only Parameters-group labels are reset; other labels are left where they are.
      this.GetBehaviour<ParametersSlotMachineBehaviour>().ResetPosition(linkedPropertyDocumentItem);
    }
  }

  public void UnPlugModuleEntry(ModuleEntry entry)
  {
    moduleEntries.Remove(entry);
  }

  private void ApplyFontStyleToChildren()
  {
    this.ApplyToChild<LinkedPropertyDocumentItem>(this, item => item.PropertyFont = FontStyle);
  }

  private void ApplyLineStyleToChildren()
  {
    this.ApplyToChild<ConnectionDocumentItem>(this, item => item.LineStyle = LineStyle);
    // Points get only the group's colour, written onto their existing LineStyle object; lines
    // receive the group's style object itself.
    this.ApplyToChild<ConnectionPointDocumentItem>(this, item => item.LineStyle.Color = LineStyle.Color);
  }

  private void ApplyToChild<T>(ItemsHostDrawingDocumentItem host, Action<T> action) where T : DrawingDocumentItem
  {
    // The flattened children are copied to an array first, so the actions run over a fixed
    // snapshot. Each matching child is invalidated after its action, even when the action is null.
    foreach (var child in GetAllChildrenFlat(host).ToArray().OfType<T>())
    {
      action?.Invoke(child);
      child.InvalidateVisual();
    }
  }

  public override void InvalidateVisual()
  {
    // The group has no visual of its own, so invalidating it only redraws its children.
    InvalidateChildren();
  }

  public void SetRelativePosition(LinkedPropertyDocumentItem item, LinkedItemRelativePosition position)
  {
    // Every label, including Parameters-group ones, is positioned through the designator
    // behaviour.
    connectionDesignatorPosition.SetRelativePosition(item, position);
  }

  public bool CanApplyRelativePosition(LinkedPropertyDocumentItem item)
  {
    return true;
  }

  int? ICommentableDocumentItem.PersistentId
  {
    // The comment id comes from the logical connection and is null when none is attached; the
    // comment area is empty and there is no default mark position.
    get { return LogicalConnection?.Id; }
  }

  Rect ICommentableDocumentItem.GetArea()
  {
    return Rect.Empty;
  }

  Point? ICommentableDocumentItem.GetCommentMarkDefaultPosition()
  {
    return null;
  }
}
