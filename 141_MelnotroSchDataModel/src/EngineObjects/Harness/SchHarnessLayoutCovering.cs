/*
 * Represents a covering laid over a chain of harness bundles and connection points. State lives in
 * a data object, and the outline, end points and length are derived from a path through a covering
 * tree. Setters that change covered items, thickness or end distances call CalculatePolygon, which
 * gets the tree and bundle length from a tree calculator and the polygons from a path calculator,
 * then moves an auto-positioned designator and comment. BeginUpdate and EndUpdate nest, and while
 * the counter is above zero every recalculation is skipped so EndUpdate can do it once. Library,
 * parameter and designator behaviour is forwarded to helper implementations and library utilities.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Edp.Interfaces;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.EdpUtils;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.CoveringPathCalculator;
using Melnotro.Sch.DataModel.EngineObjects.Extensions;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Events.Interfaces;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces;
using Basic;
using NLog;
using RT_ComponentSearch;
using RT_Library;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Harness
{
  public class SchHarnessLayoutCovering : SchGraphicalObject, Rt_Schematic.ISch_HarnessLayoutCovering, Rt_Schematic.ISch_GraphicalObject, Rt_Schematic.ISch_BasicContainer, ISchHarnessLayoutCovering, IGraphicalObject, IBasicContainer, ISchematicHarnessLayoutCovering, IDesignatorOwner, ISchLibraryComponent, Rt_Schematic.ISch_LibraryComponent, Rt_Schematic.ISch_ParametrizedGroup, IParametrizedGroup, Rt_Schematic.ISch_HarnessDesignatorAndCommentOwner, Rt_Schematic.ISupplierLinksOwner
  {
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    private readonly ParametrizedGroupImplementation parametrizedImplementation;
    private readonly DesignatorOwnerImplementation designatorOwnerImplementation;
    private readonly SupplierLinksKeywordsImplementation supplierLinksKeywordsImplementation;
    private readonly SchDesignator designator;
    private readonly SchParameter comment;
    /// <summary>
    /// Cache of outline polygons. Null means not yet computed or nothing to draw, and the Polygons
    /// getter recomputes it on the next read.
    /// </summary>
    private List<List<Point>> polygons;
    /// <summary>
    /// Nesting depth of BeginUpdate calls; CalculatePolygon does nothing while it is nonzero.
    /// </summary>
    private int updateCount;
    /// <summary>
    /// Path nodes from the last polygon calculation, kept so the next calculation can tell whether
    /// the path direction flipped. Within this class it is only replaced or cleared, never modified
    /// in place.
    /// </summary>
    private Node[] currentPath;
    /// <summary>
    /// Design item ID captured in PreProcess_Import_FromUser and compared in
    /// PostProcess_Import_FromUser.
    /// </summary>
    private string saveDesignItemId;
    private SchDataHarnessLayoutCovering DataObject { get; }

    public List<List<Point>> Polygons
    {
      get
      {
        // An empty list is installed before CalculatePolygon runs, so CalculatePolygon's own reads
        // of Polygons find a list instead of re-entering this branch.
        if (polygons == null)
        {
          polygons = new List<List<Point>>();
          CalculatePolygon();
        }
        // If the calculation cleared the cache because the bundle length was zero, callers get a
        // throwaway list holding one empty polygon. Nothing is cached, so the next read calculates
        // again.
        return polygons ?? new List<List<Point>> { new List<Point>() };
      }
    }

    public Point StartPoint { get; private set; }

    public Point StartVisualPoint { get; private set; }

    public Point EndPoint { get; private set; }

    public Point EndVisualPoint { get; private set; }

    public Point DefaultDesignatorPosition
    {
      get
      {
        return new Point(DataObject.DefaultDesignatorPosition.X, DataObject.DefaultDesignatorPosition.Y);
      }
    }

    public bool ShouldBeDrawn
    {
      // LINQ All returns true for an empty sequence, so a covering with no items reports that it
      // should be drawn.
      get =>
        DataObject.CoveredItems.All(item => item.GetState_GraphicalObject().GetState_EnableDraw());
    }

    protected SchHarnessLayoutCovering(SchDataHarnessLayoutCovering dataObject)
      : base(dataObject)
    {
      this.saveDesignItemId = string.Empty;
      // When no data object is given, the typed data object falls back to the one the base class
      // holds.
      this.DataObject = dataObject ?? base.DataObject as SchDataHarnessLayoutCovering;
      this.parametrizedImplementation = new ParametrizedGroupImplementation(this);
      this.designatorOwnerImplementation = new DesignatorOwnerImplementation(this);
      this.supplierLinksKeywordsImplementation = new SupplierLinksKeywordsImplementation(this);
      // Reuses the designator wrapper that already owns the data designator if there is one, and
      // creates a new one otherwise; the comment on the next line is handled the same way.
      this.designator = ((ISchDataObject) this.DataObject.GetDesignator()).GetOwner() as SchDesignator ?? SchDesignator.Create((SchDataDesignator) this.DataObject.GetDesignator());
      this.comment = ((ISchDataObject) this.DataObject.GetComment()).GetOwner() as SchParameter ?? SchParameter.Create((SchDataParameter) this.DataObject.GetComment());
    }

    public static SchHarnessLayoutCovering Create(SchDataHarnessLayoutCovering dataObject)
    {
      // Construction and Init are split because Init reaches SetState_Default, which uses the
      // designator and comment fields. It must therefore run only after the constructor has
      // assigned them.
      SchHarnessLayoutCovering instance = new SchHarnessLayoutCovering(dataObject);
      instance.Init();
      return instance;
    }

    protected override SchBasicContainer CreateInstance(object dataObject)
    {
      return Create(dataObject as SchDataHarnessLayoutCovering);
    }

    protected override void Init()
    {
      base.Init();
      SetState_Default(this.DefaultUnitSystem, true, this.CreatedByDataObject);
    }

    public override bool ObjectAttributesSame(IBasicContainer g, bool skipServerParameters, bool ignoreUndoRedoAttributes = false)
    {
      // A differing base attribute, a different type, or any differing display or physical
      // distance or length makes the objects unequal before the items are compared.
      if (!base.ObjectAttributesSame(g, skipServerParameters, ignoreUndoRedoAttributes) || !(g is ISchHarnessLayoutCovering harnessLayoutCovering) || GetState_Length() != harnessLayoutCovering.GetState_Length() || GetState_StartPointDistance() != harnessLayoutCovering.GetState_StartPointDistance() || GetState_EndPointDistance() != harnessLayoutCovering.GetState_EndPointDistance() || GetState_PhysicalStartPointDistance() != harnessLayoutCovering.GetState_PhysicalStartPointDistance() || GetState_PhysicalEndPointDistance() != harnessLayoutCovering.GetState_PhysicalEndPointDistance() || GetState_PhysicalLength() != harnessLayoutCovering.GetState_PhysicalLength())
        return false;
      int state_ItemsCount = GetState_ItemsCount();
      if (state_ItemsCount != harnessLayoutCovering.GetState_ItemsCount())
        return false;
      // Items are compared by position and unique ID, so the same items in reverse order count as
      // different.
      for (int index = 0; index < state_ItemsCount; ++index)
      {
        if (GetState_Item(index).GetState_UniqueId() != harnessLayoutCovering.GetState_Item(index).GetState_UniqueId())
          return false;
      }
      return true;
    }

    protected override void CopyFieldsTo(SchBasicContainer container)
    {
      base.CopyFieldsTo(container);
      if (!(container is SchHarnessLayoutCovering harnessLayoutCovering))
        return;
      // In placement mode the copy gets no cached polygons and computes its own on first read.
      // Otherwise each inner point list is copied, so edits to one object's outline do not reach
      // the other.
      if (polygons == null || GetState_InPlacementMode())
        harnessLayoutCovering.polygons = null;
      else
        harnessLayoutCovering.polygons = polygons.Select<List<Point>, List<Point>>(l => new List<Point>(l)).ToList<List<Point>>();
      harnessLayoutCovering.StartPoint = StartPoint;
      harnessLayoutCovering.EndPoint = EndPoint;
      harnessLayoutCovering.DataObject.Length = GetState_Length();
      // The path array is shared by reference and not copied.
      harnessLayoutCovering.currentPath = this.currentPath;
    }

    protected override bool SetFromParameters(Dictionary<string, string> parameters)
    {
      // The non-short-circuit | makes sure ComponentKind is processed even when the base call
      // already returned true. The result is true if either step returns true.
      return base.SetFromParameters(parameters) | ParameterUtils.Process(parameters, "ComponentKind", (Action<int>) (v => this.DataObject.SetComponentKind((TComponentKind) v)));
    }

    public override void SetState_Default(TUnitSystem unit, bool isNewObject = false, bool byDataObject = false)
    {
      base.SetState_Default(unit, isNewObject, byDataObject);
      // When defaults are applied for a loaded data object, the designator and comment keep their
      // stored state and position.
      if (byDataObject)
        return;
      this.designator.SetState_Default(unit, false, false);
      this.comment.SetState_Default(unit, false, false);
      this.comment.SetState_Name("Comment");
      // Ownership of the field objects is set first, and then the designator and comment are
      // placed at the spot computed for the covering.
      this.SetOwnerContainerForFieldObjects();
      this.ResetDesignatorAndCommentPosition();
    }

    public void ResetDesignatorAndCommentPosition()
    {
      // Returns without changes when no tree or no designator location can be found, leaving the
      // stored default position as it was.
      CoveringTree treeForCovering = this.CreateCoveringTreeCalculator().GetTreeForCovering(this);
      if (treeForCovering == null)
        return;
      (bool Ok, Point Location) designatorLocation = this.CreateCoveringPathCalculator().GetLocationForDesignator(this, treeForCovering);
      if (!designatorLocation.Ok)
        return;
      TLocation tlocation = new TLocation(){ X = designatorLocation.Location.X, Y = designatorLocation.Location.Y };
      // The default position is stored even if neither text autopositions, so
      // MoveDesignatorAndCommentPosition can later shift the texts by the difference from it.
      this.DataObject.DefaultDesignatorPosition = tlocation;
      if (!this.designator.GetState_Autoposition() && !this.comment.GetState_Autoposition())
        return;
      if (this.designator.GetState_Autoposition())
      {
        this.designator.MoveToXY(tlocation.X, tlocation.Y);
        this.designator.SetState_Orientation(TRotationBy90.eRotate0);
        this.designator.UpDateFontFromOrientation();
      }
      if (!this.comment.GetState_Autoposition())
        return;
      // The comment keeps the same X and is shifted in negative Y by its own height, so it does
      // not sit on top of the designator.
      this.comment.MoveToXY(tlocation.X, tlocation.Y - this.comment.GetState_YSize());
      this.comment.SetState_Orientation(TRotationBy90.eRotate0);
      this.comment.UpDateFontFromOrientation();
    }

    public override TObjectId GetState_ObjectId()
    {
      return TObjectId.eHarnessCovering;
    }

    public override string GetState_IdentifierString()
    {
      return this.designator.GetState_Text();
    }

    public override string GetState_PopupString()
    {
      // Popup text is the display string for the object kind, a space, and the designator text.
      return Rt_Schematic.Consts.cStringForObjectId[this.GetState_ObjectId()] + " " + this.designator.GetState_Text();
    }

    public void SetState_BorderSize(TSize value)
    {
      this.DataObject.Border = value;
    }

    public void SetState_Transparent(bool value)
    {
      this.DataObject.Transparent = value;
    }

    public void SetState_Thickness(byte value)
    {
      // The byte values are compared, and the outline is recalculated only when the thickness
      // actually changed.
      if ((int) this.DataObject.Thickness == (int) value)
        return;
      this.DataObject.Thickness = value;
      this.CalculatePolygon();
    }

    public void SetState_StartPointDistance(int value)
    {
      // The value is stored even when unchanged, but only a real change triggers recalculation of
      // the outline.
      bool changed = this.DataObject.StartPointDistance != value;
      this.DataObject.StartPointDistance = value;
      if (!changed)
        return;
      this.CalculatePolygon();
    }

    public void SetState_EndPointDistance(int value)
    {
      bool changed = this.DataObject.EndPointDistance != value;
      this.DataObject.EndPointDistance = value;
      if (!changed)
        return;
      this.CalculatePolygon();
    }

    public void RemoveItem(ICoveredItem item)
    {
      // Recalculation happens only if the item was actually in the list.
      if (!this.DataObject.CoveredItems.Remove(item))
        return;
      this.CalculatePolygon();
    }

    public void RemoveAllItems()
    {
      this.DataObject.CoveredItems.Clear();
      this.CalculatePolygon();
    }

    public void SetState_ComponentKind(TComponentKind value)
    {
      this.DataObject.SetComponentKind(value);
    }

    public void SetState_PhysicalStartPointDistance(long value)
    {
      if (this.DataObject.PhysicalStartPointDistance == value)
        return;
      this.DataObject.PhysicalStartPointDistance = value;
      this.CalculatePolygon();
    }

    public void SetState_PhysicalEndPointDistance(long value)
    {
      if (this.DataObject.PhysicalEndPointDistance == value)
        return;
      this.DataObject.PhysicalEndPointDistance = value;
      this.CalculatePolygon();
    }

    public long GetState_PhysicalStartPointDistance()
    {
      return this.DataObject.PhysicalStartPointDistance;
    }

    public long GetState_PhysicalEndPointDistance()
    {
      return this.DataObject.PhysicalEndPointDistance;
    }

    public long GetState_PhysicalLength()
    {
      return this.DataObject.PhysicalLength;
    }

    public TComponentKind GetState_ComponentKind()
    {
      return this.DataObject.GetComponentKind();
    }

    public void SetState_Brush(THarnessBrush value)
    {
      this.DataObject.Brush = value;
    }

    public void SetState_UseLibraryName(bool value)
    {
      this.DataObject.SetUseLibraryName(value);
    }

    public bool GetState_UseLibraryName()
    {
      return this.DataObject.GetUseLibraryName();
    }

    public TSize GetState_BorderSize()
    {
      return this.DataObject.Border;
    }

    public bool GetState_Transparent()
    {
      return this.DataObject.Transparent;
    }

    public byte GetState_Thickness()
    {
      return this.DataObject.Thickness;
    }

    public void SetState_Item(int index, ICoveredItem item)
    {
      // Uses the stored item's Equals, so setting an equal item does nothing.
      if (this.DataObject.CoveredItems[index].Equals((object) item))
        return;
      this.DataObject.CoveredItems[index] = item;
      this.CalculatePolygon();
    }

    public THarnessBrush GetState_Brush()
    {
      return this.DataObject.Brush;
    }

    public void RemoveItem(int index)
    {
      this.DataObject.CoveredItems.RemoveAt(index);
      this.CalculatePolygon();
    }

    public int GetState_Length()
    {
      return this.DataObject.Length;
    }

    public ICoveredItem GetState_Item(int index)
    {
      return this.DataObject.CoveredItems[index];
    }

    public int GetState_StartPointDistance()
    {
      return this.DataObject.StartPointDistance;
    }

    public int GetState_EndPointDistance()
    {
      return this.DataObject.EndPointDistance;
    }

    public ICoveredItem AddComponentItem(
      ISch_HarnessComponent component,
      string firstPin,
      string lastPin)
    {
      // The as cast yields null for a component that does not implement ISchHarnessComponent, and
      // that null is what the data object receives.
      ICoveredItem coveredItem = this.DataObject.AddItem(component as ISchHarnessComponent, firstPin, lastPin);
      this.CalculatePolygon();
      return coveredItem;
    }

    public ICoveredItem AddConnectionPointItem(ISch_HarnessLayoutConnectionPoint connectionPoint)
    {
      ICoveredItem coveredItem = this.DataObject.AddItem(connectionPoint as ISchHarnessLayoutConnectionPoint);
      this.CalculatePolygon();
      return coveredItem;
    }

    public TLocation GetStartPoint()
    {
      return new TLocation(){ X = this.StartPoint.X, Y = this.StartPoint.Y };
    }

    public void SetStartPoint(TLocation point)
    {
      // Only stores the point; the outline is not recalculated.
      this.StartPoint = new Point(point.X, point.Y);
    }

    public TLocation GetEndPoint()
    {
      return new TLocation(){ X = this.EndPoint.X, Y = this.EndPoint.Y };
    }

    public void RemoveUnnecessaryItems()
    {
      // Plain cleanup: the covering stays on its bundle and the length is not preserved.
      this.RemoveUnnecessaryItemsExt(false, false);
    }

    /// <summary>
    /// Brings the covered item list back in line with the bundle tree after edits. It first drops
    /// leading and trailing items that cannot start or end a covering, then passes pending added,
    /// updated and deleted objects to the tree calculator. It then does one of three things: moves
    /// the covering to another bundle, trims it to the path the tree yields, or empties it. When
    /// keepLength is set and the recalculated length grew, the growth is added to one end distance.
    /// </summary>
    public void RemoveUnnecessaryItemsExt(
      bool canChangeAttachedBundle,
      bool keepLength,
      List<ISchDataObject> actionAdded = null,
      List<ISchDataObject> actionUpdated = null,
      List<ISchDataObject> actionDeleted = null,
      HashSet<ICoveredItem> removedItems = null)
    {
      // Set when items are removed from the front, so the start distance is reset further down.
      bool startChanged = false;
      while (this.DataObject.CoveredItems.Count > 0 && !this.DataObject.CoveredItems[0].GetState_CanBeAtBeginningOrEnd())
      {
        this.DataObject.CoveredItems.RemoveAt(0);
        startChanged = true;
      }
      bool endChanged = false;
      // Trailing items that cannot end a covering are dropped the same way, and the end distance
      // is reset later on.
      while (this.DataObject.CoveredItems.Count > 0 && !this.DataObject.CoveredItems[this.DataObject.CoveredItems.Count - 1].GetState_CanBeAtBeginningOrEnd())
      {
        this.DataObject.CoveredItems.RemoveAt(this.DataObject.CoveredItems.Count - 1);
        endChanged = true;
      }
      CoveringTreeCalculator coveringTreeCalculator = this.CreateCoveringTreeCalculator();
      CoveringPathCalculator.CoveringPathCalculator coveringPathCalculator = this.CreateCoveringPathCalculator();
      // Pending changes go to the calculator before the tree is requested, so the tree reflects
      // objects being added, updated or deleted in the same action.
      coveringTreeCalculator.PredictChanges(actionAdded, actionUpdated, actionDeleted, removedItems);
      CoveringTree treeForCovering = coveringTreeCalculator.GetTreeForCovering(this, out CoveringTree[] trees);
      if (treeForCovering == null)
      {
        if (trees == null)
          trees = coveringTreeCalculator.CollectTrees().ToArray<CoveringTree>();
        if (canChangeAttachedBundle)
        {
          if (this.TryToAttachToNewBundle(trees))
          {
            this.currentPath = null;
            return;
          }
          SchHarnessLayoutCovering.Logger.Info("New bundle to attach not found, covering will be removed: " + this.GetState_UniqueId());
        }
        // Clearing the items and zeroing both distances leaves a covering with nothing under it,
        // which the log message above reports as removal.
        this.DataObject.CoveredItems.Clear();
        this.DataObject.StartPointDistance = 0;
        this.DataObject.EndPointDistance = 0;
      }
      else
      {
        // While a tree still holds the covering, reattaching by the current end points is tried
        // first when allowed. On success the stored path is cleared, so the next calculation does
        // not compare against the old one.
        if (canChangeAttachedBundle && this.TryToReattachCovering(trees))
        {
          this.currentPath = null;
          return;
        }
        bool keepVisited = true;
        // keepVisited is true for this request but false for the later path requests.
        IEnumerable<Node> coveringPath = treeForCovering.GetPathForCovering(this, keepVisited);
        // Maps each path node's graphical object by its unique ID; ToDictionary throws if two
        // nodes share an ID.
        Dictionary<string, IGraphicalObject> coveringItems = coveringPath != null ? coveringPath.Select<Node, IGraphicalObject>(n => n.GraphicalObject).ToDictionary<IGraphicalObject, string>(o => o.GetState_UniqueId()) : (Dictionary<string, IGraphicalObject>) null;
        if (coveringItems == null || coveringItems.Count == 0)
        {
          SchHarnessLayoutCovering.Logger.Info("Failed to update the covering, it will be removed: " + this.GetState_UniqueId());
          this.DataObject.CoveredItems.Clear();
          this.DataObject.StartPointDistance = 0;
          this.DataObject.EndPointDistance = 0;
        }
        else
        {
          // Removes leading items whose object is missing from the path. The index is stepped back
          // so the loop checks position zero again, and the first item found on the path ends the
          // loop.
          for (int index = 0; index < this.DataObject.CoveredItems.Count; ++index)
          {
            if (!(this.DataObject.CoveredItems[index].GetState_GraphicalObject() is IGraphicalObject graphicalObject) || !coveringItems.ContainsKey(graphicalObject.GetState_UniqueId()))
            {
              this.DataObject.CoveredItems.RemoveAt(index);
              startChanged = true;
              --index;
            }
            else
              break;
          }
          // Same trimming from the end; counting down needs no index correction.
          for (int index = this.DataObject.CoveredItems.Count - 1; index >= 0; --index)
          {
            if (!(this.DataObject.CoveredItems[index].GetState_GraphicalObject() is IGraphicalObject graphicalObject) || !coveringItems.ContainsKey(graphicalObject.GetState_UniqueId()))
            {
              this.DataObject.CoveredItems.RemoveAt(index);
              endChanged = true;
            }
            else
              break;
          }
          // Each remaining item is looked up by its own unique ID. A hit replaces the item's
          // graphical object with the path's object, and a miss removes the item, even from the
          // middle of the list.
          for (int index = this.DataObject.CoveredItems.Count - 1; index >= 0; --index)
          {
            ICoveredItem coveredItem = this.DataObject.CoveredItems[index];
            if (coveringItems.TryGetValue(coveredItem.GetState_UniqueId(), out IGraphicalObject coveringItem))
              coveredItem.SetState_GraphicalObject((ISch_GraphicalObject) coveringItem);
            else
              this.DataObject.CoveredItems.RemoveAt(index);
          }
          // An end that lost items no longer begins where its distance was measured, so that
          // distance restarts at zero.
          if (startChanged)
            this.DataObject.StartPointDistance = 0;
          if (endChanged)
            this.DataObject.EndPointDistance = 0;
          if (!keepLength)
            return;
          // Example: old length 500 and a new length of 620 give a growth of 120. If the
          // recomputed start point equals the stored StartPoint, the end distance grows by 120. If
          // only the end point matches, the start distance grows instead, and if neither matches,
          // nothing is adjusted.
          int oldLength = this.DataObject.Length;
          int coveredBundleLength = coveringTreeCalculator.GetCoveredBundleLength(this, null);
          this.DataObject.CalculateLength(coveredBundleLength);
          int newLength = this.DataObject.Length;
          // Only growth is handled; a shorter or equal length keeps the distances as set above.
          if (newLength <= oldLength)
            return;
          IEnumerable<Node> path = treeForCovering.GetPathForCovering(this, false);
          Node[] nodeArray = path != null ? path.ToArray<Node>() : (Node[]) null;
          int growth = newLength - oldLength;
          TLocation startPoint;
          TLocation endPoint;
          TLocation startVisualPoint;
          TLocation endVisualPoint;
          // The polygons from this call are discarded; only the computed start and end points are
          // used, to find which end stayed in place.
          coveringPathCalculator.CalculatePolygonForCovering(this, nodeArray, out startPoint, out endPoint, out startVisualPoint, out endVisualPoint);
          if (this.StartPoint == new Point(startPoint.X, startPoint.Y))
            this.DataObject.EndPointDistance += growth;
          else
          {
            if (!(this.EndPoint == new Point(endPoint.X, endPoint.Y)))
              return;
            this.DataObject.StartPointDistance += growth;
          }
        }
      }
    }

    private bool TryToAttachToNewBundle(CoveringTree[] trees)
    {
      // Reattaching by both end points is preferred, and a single bundle is searched only when
      // that fails.
      if (this.TryToReattachCovering(trees))
        return true;
      // Bundles of all trees are scanned in order. The first bundle whose line passes through the
      // start point, or failing that the end point, receives the covering with that point as the
      // hit location.
      foreach (Node node in trees.SelectMany<CoveringTree, Node>(t => t.Bundles))
      {
        ISch_HarnessBundle graphicalObject = node.GraphicalObject as ISch_HarnessBundle;
        if (graphicalObject != null)
        {
          if (node.IsPointOnLine(new GeometryUtils.PointD(this.StartPoint)))
          {
            this.AttachToNewBundle(graphicalObject, new TLocation()
            {
              X = this.StartPoint.X,
              Y = this.StartPoint.Y
            });
            return true;
          }
          if (node.IsPointOnLine(new GeometryUtils.PointD(this.EndPoint)))
          {
            this.AttachToNewBundle(graphicalObject, new TLocation()
            {
              X = this.EndPoint.X,
              Y = this.EndPoint.Y
            });
            return true;
          }
        }
      }
      return false;
    }

    private bool TryToReattachCovering(CoveringTree[] trees)
    {
      TLocation startLocation = new TLocation()
      {
        X = this.StartPoint.X,
        Y = this.StartPoint.Y
      };
      TLocation endLocation = new TLocation()
      {
        X = this.EndPoint.X,
        Y = this.EndPoint.Y
      };
      // Each tree is tried in turn, and a tree qualifies only when both the stored start and end
      // points fall on its nodes.
      foreach (CoveringTree tree in trees)
      {
        Node startNode = tree.NodeFromPoint(startLocation, true);
        Node endNode = tree.NodeFromPoint(endLocation, true);
        if (startNode != null && endNode != null)
        {
          Node[] pathNodes = tree.GetPath(startNode, endNode).ToArray<Node>();
          // The distance from each point along the path is computed and passed to TrimPath by
          // reference, which may shorten the path and update both values.
          int lengthStart = tree.CalcDistanceToPoint(startLocation, pathNodes, startNode, CoveringLocation.StartLocation, -1);
          int lengthEnd = tree.CalcDistanceToPoint(endLocation, pathNodes, endNode, CoveringLocation.EndLocation, -1);
          pathNodes = CoveringTreeCalculator.TrimPath(pathNodes, null, ref lengthStart, ref lengthEnd);
          // An empty trimmed path ends the search, and the method reports failure without trying
          // later trees.
          if (pathNodes.Length == 0)
            break;
          this.DataObject.CoveredItems.Clear();
          // Items are rebuilt in path order from bundle and connection point nodes; any other node
          // kind is left out.
          foreach (Node node in pathNodes)
          {
            if (!(node.GraphicalObject is ISchHarnessBundle bundle))
            {
              if (node.GraphicalObject is ISchHarnessLayoutConnectionPoint connectionPoint)
                this.DataObject.AddItem(connectionPoint);
            }
            else
              this.DataObject.AddItem(bundle);
          }
          this.DataObject.StartPointDistance = lengthStart;
          this.DataObject.EndPointDistance = lengthEnd;
          // Clearing the cache and the stored path makes CalculatePolygon treat this as a fresh
          // layout, for which PathWasReversed returns false.
          this.polygons = null;
          this.currentPath = null;
          this.CalculatePolygon();
          return true;
        }
      }
      return false;
    }

    public void SetEndPoint(TLocation point)
    {
      this.EndPoint = new Point(point.X, point.Y);
    }

    public ICoveredItem AddBundleItem(ISch_HarnessBundle bundle)
    {
      ICoveredItem coveredItem = this.DataObject.AddItem(bundle as ISchHarnessBundle);
      this.CalculatePolygon();
      return coveredItem;
    }

    public void BeginUpdate()
    {
      // Pair each call with EndUpdate; nested pairs are counted.
      ++this.updateCount;
    }

    public void EndUpdate()
    {
      // Extra EndUpdate calls cannot drive the counter negative. Example: Begin, Begin, End leaves
      // the counter at 1 and skips the work, and the second End reaches 0, clears WasUndo,
      // recalculates and invalidates. An EndUpdate with no matching Begin also recalculates.
      if (this.updateCount > 0)
        --this.updateCount;
      if (this.updateCount != 0)
        return;
      this.WasUndo = false;
      this.CalculatePolygon();
      this.GraphicallyInvalidate();
    }

    public void AttachToNewBundle(ISch_HarnessBundle bundle, TLocation hitLocation)
    {
      // Called outside an update, the method still runs but logs an error. Called inside one, the
      // recalculation at its end is skipped and happens in EndUpdate instead.
      if (this.updateCount <= 0)
        SchHarnessLayoutCovering.Logger.Error("AttachToNewBundle called outside Begin/EndUpdate: " + this.GetState_UniqueId());
      // The hit point is rounded to the nearest multiple of 1000000 on each axis: X 2400000 gives
      // 2.4, which rounds to 2, giving 2000000. Math.Round without a mode rounds halves to even,
      // so 2500000 gives 2000000 while 3500000 gives 4000000.
      TLocation tlocation = new TLocation()
      {
        X = (int) System.Math.Round((double) hitLocation.X / 1000000.0, 0) * 1000000,
        Y = (int) System.Math.Round((double) hitLocation.Y / 1000000.0, 0) * 1000000
      };
      ISchHarnessBundle harnessBundle = bundle as ISchHarnessBundle;
      this.DataObject.CoveredItems.Clear();
      this.DataObject.AddItem(harnessBundle);
      // The snapped point becomes the start point before the tree calculator derives both
      // distances from it.
      this.SetStartPoint(tlocation);
      this.UpdateDistances(tlocation);
      this.polygons = null;
      this.currentPath = null;
      this.CalculatePolygon();
    }

    public void AttachToNewBundle2(IEnumerable<ISch_HarnessBundle> bundles, TLocation hitLocation)
    {
      // Works like AttachToNewBundle but covers every given bundle in order; a bundle that fails
      // the as cast is added as null.
      if (this.updateCount <= 0)
        SchHarnessLayoutCovering.Logger.Error("AttachToNewBundle called outside Begin/EndUpdate: " + this.GetState_UniqueId());
      TLocation location = new TLocation()
      {
        X = (int) System.Math.Round((double) hitLocation.X / 1000000.0, 0) * 1000000,
        Y = (int) System.Math.Round((double) hitLocation.Y / 1000000.0, 0) * 1000000
      };
      this.DataObject.CoveredItems.Clear();
      foreach (ISch_HarnessBundle bundle in bundles)
        this.DataObject.AddItem(bundle as ISchHarnessBundle);
      this.SetStartPoint(location);
      this.UpdateDistances(location);
      this.polygons = null;
      this.currentPath = null;
      this.CalculatePolygon();
    }

    private void UpdateDistances(TLocation hitLocation)
    {
      // Start and end distances are both replaced with the values the tree calculator computes for
      // the hit point.
      this.CreateCoveringTreeCalculator().CalculateNewDistances(this, hitLocation, out int startDistance, out int endDistance);
      this.DataObject.StartPointDistance = startDistance;
      this.DataObject.EndPointDistance = endDistance;
    }

    private ISchHarnessLayoutDrawing GetDocumentForPathCalculator()
    {
      ISchDocument state_doc = this.GetDocument();
      // The owner's document is consulted only when GetDocument returns null. Either way, the
      // result is null when the document found is not a harness layout drawing.
      return state_doc != null ? state_doc as ISchHarnessLayoutDrawing : this.DataObject.GetDocumentOwner().GetState_OwnerSchDocument() as ISchHarnessLayoutDrawing;
    }

    private CoveringPathCalculator.CoveringPathCalculator CreateCoveringPathCalculator()
    {
      // Fresh calculators are created for each use, so no calculator state carries over between
      // calls.
      return new CoveringPathCalculator.CoveringPathCalculator(this.GetDocumentForPathCalculator());
    }

    private CoveringTreeCalculator CreateCoveringTreeCalculator()
    {
      return new CoveringTreeCalculator(this.GetDocumentForPathCalculator());
    }

    /// <summary>
    /// Rebuilds the outline. It gets the tree and covered bundle length, updates the stored length
    /// and offsets, and takes the current path. If the path now runs the other way it flips the
    /// offsets, then refills the polygons, updates the end points and moves the designator and
    /// comment. It is skipped entirely while inside BeginUpdate and EndUpdate.
    /// </summary>
    private void CalculatePolygon()
    {
      if (this.updateCount != 0)
        return;
      CoveringTreeCalculator treeCalculator = this.CreateCoveringTreeCalculator();
      CoveringPathCalculator.CoveringPathCalculator coveringPathCalculator = this.CreateCoveringPathCalculator();
      CoveringTree treeForCovering = treeCalculator.GetTreeForCovering(this);
      int bundleLength = treeCalculator.GetCoveredBundleLength(this, treeForCovering);
      // A zero bundle length clears the cache and leaves length, offsets, end points, the stored
      // path and text positions untouched.
      if (bundleLength == 0)
      {
        this.polygons = null;
      }
      else
      {
        this.DataObject.CalculateLength(bundleLength);
        this.DataObject.RecalculateOffsets(bundleLength);
        Node[] nodeArray;
        if (treeForCovering == null)
        {
          nodeArray = null;
        }
        else
        {
          IEnumerable<Node> path = treeForCovering.GetPathForCovering(this, false);
          nodeArray = path != null ? path.ToArray<Node>() : (Node[]) null;
        }
        Node[] newPath = nodeArray;
        // The previous path is captured before it is replaced, so the reversal test compares old
        // against new.
        Node[] previousPath = this.currentPath;
        this.currentPath = newPath;
        // When the direction flipped, the data object's offsets are flipped before the polygons
        // are computed from them.
        if (this.PathWasReversed(previousPath, newPath))
          this.DataObject.FlipOffsets();
        this.Polygons.Clear();
        TLocation startPoint;
        TLocation endPoint;
        TLocation startVisualPoint;
        TLocation endVisualPoint;
        this.Polygons.AddRange(coveringPathCalculator.CalculatePolygonForCovering(this, newPath, out startPoint, out endPoint, out startVisualPoint, out endVisualPoint));
        // End points are updated only when the first polygon has points, so an empty result keeps
        // the previous end points.
        if (this.polygons?.Count > 0 && this.polygons[0]?.Count > 0)
        {
          this.StartPoint = new Point(startPoint.X, startPoint.Y);
          this.EndPoint = new Point(endPoint.X, endPoint.Y);
          this.StartVisualPoint = new Point(startVisualPoint.X, startVisualPoint.Y);
          this.EndVisualPoint = new Point(endVisualPoint.X, endVisualPoint.Y);
        }
        this.MoveDesignatorAndCommentPosition();
      }
    }

    /// <summary>
    /// Decides whether the new path runs through shared nodes in the opposite order. It takes the
    /// first old node that appears, by case-insensitive unique ID, in the new path with at least
    /// one line, and decides on that node alone. Matching first-line end points mean the same
    /// direction and swapped ones mean reversed. Otherwise the old-path positions of the node's new
    /// neighbours decide, and as a last resort the Reversed flags are compared. Missing or empty
    /// paths count as not reversed.
    /// </summary>
    private bool PathWasReversed(Node[] oldPath, Node[] newPath)
    {
      if (oldPath == null || newPath == null || oldPath.Length == 0 || newPath.Length == 0)
        return false;
      for (int oldIndex = 0; oldIndex < oldPath.Length; ++oldIndex)
      {
        Node oldNode = oldPath[oldIndex];
        int newIndex = newPath.FindFirstIndex(n => n.UniqueId.EqualsIgnoreCase(oldNode.UniqueId));
        if (newIndex >= 0)
        {
          Node node = newPath[newIndex];
          if (!node.Lines.IsEmpty<GeometryUtils.ThickLine>())
          {
            GeometryUtils.ThickLine newLine = node.Lines.First<GeometryUtils.ThickLine>();
            GeometryUtils.ThickLine oldLine = oldNode.Lines.First<GeometryUtils.ThickLine>();
            if (newLine.P1 == oldLine.P1 && newLine.P2 == oldLine.P2)
              return false;
            if (newLine.P1 == oldLine.P2 && newLine.P2 == oldLine.P1)
              return true;
            // Example: old path A,B,C and new path C,B,A with no line match at A. A is at new
            // index 2 with no successor, its predecessor is B, and B sits at old index 1, after
            // A's old index 0, so the path is reported reversed.
            if (newPath.Length > newIndex + 1)
            {
              Node next = newPath[newIndex + 1];
              // The successor is searched from the current old index onward; finding it there
              // means the order is kept.
              for (int laterIndex = oldIndex; laterIndex < oldPath.Length; ++laterIndex)
              {
                if (oldPath[laterIndex].UniqueId.EqualsIgnoreCase(next.UniqueId))
                  return false;
              }
              for (int earlierIndex = oldIndex - 1; earlierIndex >= 0; --earlierIndex)
              {
                if (oldPath[earlierIndex].UniqueId.EqualsIgnoreCase(next.UniqueId))
                  return true;
              }
            }
            // For the predecessor the meanings swap: found later in the old path means reversed,
            // and found earlier means the same order.
            if (newIndex > 0)
            {
              Node previous = newPath[newIndex - 1];
              for (int laterIndex = oldIndex; laterIndex < oldPath.Length; ++laterIndex)
              {
                if (oldPath[laterIndex].UniqueId.EqualsIgnoreCase(previous.UniqueId))
                  return true;
              }
              for (int earlierIndex = oldIndex - 1; earlierIndex >= 0; --earlierIndex)
              {
                if (oldPath[earlierIndex].UniqueId.EqualsIgnoreCase(previous.UniqueId))
                  return false;
              }
            }
            return node.Reversed != oldNode.Reversed;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Keeps autopositioned texts following the covering. A default position of int.MinValue on
    /// both axes marks one that was never set and triggers a full reset. Otherwise the texts move
    /// by the same shift as the default location, keeping their offset from it.
    /// </summary>
    private void MoveDesignatorAndCommentPosition()
    {
      if (!this.designator.GetState_Autoposition() && !this.comment.GetState_Autoposition())
        return;
      if (this.DataObject.DefaultDesignatorPosition.X == int.MinValue && this.DataObject.DefaultDesignatorPosition.Y == int.MinValue)
      {
        this.ResetDesignatorAndCommentPosition();
      }
      else
      {
        CoveringTree treeForCovering = this.CreateCoveringTreeCalculator().GetTreeForCovering(this);
        (bool Ok, Point Location) designatorLocation = this.CreateCoveringPathCalculator().GetLocationForDesignator(this, treeForCovering);
        if (!designatorLocation.Ok)
          return;
        TLocation defaultDesignatorPosition = this.DataObject.DefaultDesignatorPosition;
        // Example: a stored default of (100, 200) and a new location of (150, 180) give dx 50 and
        // dy -20, which are applied to each autopositioned text.
        int dx = designatorLocation.Location.X - defaultDesignatorPosition.X;
        int dy = designatorLocation.Location.Y - defaultDesignatorPosition.Y;
        this.DataObject.DefaultDesignatorPosition = new TLocation()
        {
          X = designatorLocation.Location.X,
          Y = designatorLocation.Location.Y
        };
        if (this.designator.GetState_Autoposition())
        {
          // The texts' own MoveByXY is used here; this object's override does nothing.
          this.designator.MoveByXY(dx, dy);
          this.designator.SetState_Orientation(TRotationBy90.eRotate0);
          this.designator.UpDateFontFromOrientation();
        }
        if (!this.comment.GetState_Autoposition())
          return;
        this.comment.MoveByXY(dx, dy);
        this.comment.SetState_Orientation(TRotationBy90.eRotate0);
        this.comment.UpDateFontFromOrientation();
      }
    }

    public bool PointInPolygon(TLocation point)
    {
      // A point counts as inside when any polygon contains it; reading Polygons may trigger a
      // calculation first.
      return this.Polygons.Any<List<Point>>(polygon => GeometryUtils.IsPointInsidePolygon(polygon, new GeometryUtils.PointD(point)));
    }

    public int GetState_ItemsCount()
    {
      return this.DataObject.CoveredItems.Count;
    }

    public override TCoordRect GetState_OwnBoundingRectangle()
    {
      // The start rectangle is widened by every polygon point, with the minimum Y going to Bottom
      // and the maximum to Top. With no points, the default rectangle is returned unchanged.
      TCoordRect maxMinRect = RtSchematicExt.DefaultMaxMinRect;
      foreach (Point point in this.Polygons.SelectMany<List<Point>, Point>(p => p))
      {
        maxMinRect.Left = System.Math.Min(maxMinRect.Left, point.X);
        maxMinRect.Right = System.Math.Max(maxMinRect.Right, point.X);
        maxMinRect.Bottom = System.Math.Min(maxMinRect.Bottom, point.Y);
        maxMinRect.Top = System.Math.Max(maxMinRect.Top, point.Y);
      }
      return maxMinRect;
    }

    public IDesignator GetState_Designator()
    {
      return this.designator;
    }

    public string SuggestedSearchKeywords()
    {
      // The callback supplies values by parameter name, ignoring case: "Comment" gives the
      // comment's display string, "Name" gives the library reference, and any other name gives
      // null.
      return this.supplierLinksKeywordsImplementation.SuggestSearchKeywords(parameterName =>
      {
        if (parameterName.EqualsIgnoreCase("Comment"))
          return this.GetState_Comment()?.GetState_DisplayString();
        return parameterName.EqualsIgnoreCase("Name") ? this.GetState_LibReference() : null;
      });
    }

    public bool InLibrary()
    {
      return false;
    }

    public string GetState_LibReference()
    {
      return this.DataObject.GetLibReference();
    }

    public Rt_Schematic.ISch_Designator GetState_SchDesignator()
    {
      return this.designator;
    }

    public void ResetDesignator()
    {
      this.designatorOwnerImplementation.ResetDesignator(this.designator);
    }

    public ISchParameter GetState_Comment()
    {
      return this.comment;
    }

    public Rt_Schematic.ISch_Parameter GetState_SchComment()
    {
      return this.comment;
    }

    protected override void GetFieldObjects(ICollection<SchBasicContainer> list)
    {
      // The designator and comment are the field objects reported to the base class, matching
      // HasFieldObjects returning true.
      list.Add(this.designator);
      list.Add(this.comment);
    }

    protected override bool HasFieldObjects() => true;

    public override void SetState_xSizeySize()
    {
      base.SetState_xSizeySize();
      this.designator.SetState_xSizeySize();
      this.comment.SetState_xSizeySize();
    }

    public override void InvalidateTextRect()
    {
      this.designator.InvalidateTextRect();
      this.comment.InvalidateTextRect();
      base.InvalidateTextRect();
    }

    /// <summary>
    /// The outline comes from the covered path in CalculatePolygon rather than from a stored
    /// position, and this override, Mirror and MoveByXY leave the object unchanged.
    /// </summary>
    public override void RotateBy90(TLocation centerLocation, TRotationBy90 rotateBy)
    {
    }

    public override void Mirror(TLocation axisLocation)
    {
    }

    public override void MoveByXY(int x, int y)
    {
    }

    public override void IncrementString(string incStringA, string incStringB, bool removeLeadingZero)
    {
      // A null increment string is treated as empty. The designator text is incremented through
      // the ref argument, written back, and then the text bounds are invalidated.
      if (incStringA == null)
        incStringA = string.Empty;
      string text = this.designator.GetState_Text();
      RtUtilEx.GeneralStringInc(ref text, incStringA, removeLeadingZero);
      this.designator.SetState_Text(text);
      this.InvalidateTextRect();
    }

    public void SetState_DesignatorLocked(bool value)
    {
      this.DataObject.DesignatorLocked = value;
    }

    public void SetState_VaultGUID(string value)
    {
      // Null library identifiers are stored as empty strings, and the setters that follow use the
      // same rule.
      this.DataObject.SetVaultGUID(value ?? string.Empty);
    }

    public void SetState_ItemGUID(string value)
    {
      this.DataObject.SetItemGUID(value ?? string.Empty);
    }

    public void SetState_RevisionGUID(string value)
    {
      this.DataObject.SetRevisionGUID(value ?? string.Empty);
    }

    public void SetState_DesignItemId(string value)
    {
      this.DataObject.SetDesignItemId(value ?? string.Empty);
    }

    public void SetState_SourceLibraryName(string value)
    {
      this.DataObject.SetSourceLibraryName(value ?? string.Empty);
    }

    public void SetState_LibraryPath(string value)
    {
      this.DataObject.SetLibraryPath(value ?? string.Empty);
    }

    public bool GetState_DesignatorLocked()
    {
      return this.DataObject.DesignatorLocked;
    }

    public string GetState_VaultGUID()
    {
      return this.DataObject.GetVaultGUID();
    }

    public string GetState_ItemGUID()
    {
      return this.DataObject.GetItemGUID();
    }

    public string GetState_RevisionGUID()
    {
      return this.DataObject.GetRevisionGUID();
    }

    public string GetState_DesignItemId()
    {
      return this.DataObject.GetDesignItemId();
    }

    public string GetState_SourceLibraryName()
    {
      return this.DataObject.GetSourceLibraryName();
    }

    public string GetState_LibraryPath()
    {
      return this.DataObject.GetLibraryPath();
    }

    public TLibIdentifierKind GetState_LibIdentifierKind()
    {
      return RtLibraryExt.GetLibIdentifierKindFromIdentifier(this.DataObject.GetSourceLibraryName(), this.DataObject.GetVaultGUID());
    }

    public string GetState_LibraryIdentifier()
    {
      // The third argument to the identifier calculation is always an empty string here.
      return RtLibraryExt.CalculateLibraryIdentifier(this.GetState_LibIdentifierKind(), this.DataObject.GetSourceLibraryName(), string.Empty, this.DataObject.GetVaultGUID());
    }

    public void ValidateLink()
    {
      ComponentLibraryUtils.ValidateLink((ISchLibraryComponent) this);
    }

    public void ApplyChosenComponent(TComponentSearchResult destComponent)
    {
      ComponentLibraryUtils.ApplyChosenComponent(destComponent, (Melnotro.Sch.Interfaces.Objects.ISchDataLibraryComponent) this.DataObject, this.GetState_Comment());
    }

    public void ShowInVaultExplorer()
    {
      ComponentLibraryUtils.ShowInVaultExplorer((ISchLibraryComponent) this);
    }

    public void UpdatePart_PreProcess()
    {
      // The object invalidates first and then notifies the robot manager if one is registered. The
      // post-process step sends its message first and invalidates last, so a redraw is requested
      // on both sides of the update.
      this.GraphicallyInvalidate();
      IRobotManager optional = IoCProvider.ResolveOptional<IRobotManager>();
      if (optional == null)
        return;
      optional.SendMessage((object) this, new IntPtr(0), (ushort) 2, (object) new IntPtr(0));
    }

    public void UpdatePart_PostProcess()
    {
      IoCProvider.ResolveOptional<IRobotManager>()?.SendMessage((object) this, new IntPtr(0), (ushort) 3, (object) new IntPtr(0));
      this.GraphicallyInvalidate();
    }

    protected override ISchParameter DoAddParameter()
    {
      // A parameter is created by the base class and then handed to the parametrized helper, which
      // returns the result.
      return this.parametrizedImplementation.DoAddParameter(base.DoAddParameter());
    }

    public bool Import_FromUser_Parameters()
    {
      return this.parametrizedImplementation.Import_FromUser_Parameters();
    }

    public void ResetAllSchParametersPosition()
    {
      this.parametrizedImplementation.ResetAllSchParametersPosition();
    }

    public bool AddImageParameter(string name, string value, out Rt_Schematic.ISch_Parameter parameter)
    {
      return this.parametrizedImplementation.AddImageParameter(name, value, out parameter);
    }

    public bool Add_Parameter(string name, string value, out Rt_Schematic.ISch_Parameter parameter)
    {
      return this.parametrizedImplementation.Add_Parameter(name, value, out parameter);
    }

    public bool Remove_Parameter(Rt_Schematic.ISch_Parameter parameter)
    {
      return this.parametrizedImplementation.Remove_Parameter(parameter);
    }

    public Rt_Schematic.ISch_Parameter AddSchParameter()
    {
      return (Rt_Schematic.ISch_Parameter) this.AddParameter();
    }

    public void RemoveAllParameters()
    {
      this.parametrizedImplementation.RemoveAllParameters();
    }

    public void GetState_AllParameters(ISafeInterfaceList list)
    {
      this.parametrizedImplementation.GetState_AllParameters(list);
    }

    public void OffsetParameters_Default()
    {
      this.parametrizedImplementation.OffsetParameters_Default();
    }

    public override void PreProcess_Import_FromUser()
    {
      base.PreProcess_Import_FromUser();
      // The design item ID from before the user import is saved so the post-import step can detect
      // a change.
      this.saveDesignItemId = this.DataObject.GetDesignItemId();
    }

    public override void PostProcess_Import_FromUser()
    {
      this.UpdateFromLibraryIfNecessary(this.saveDesignItemId);
    }

    /// <summary>
    /// When the design item ID changed, the component is refreshed from the library using the saved
    /// ID. Separately, a comment whose text still equals the old ID, ignoring case, is replaced
    /// with the current ID, and a comment with other text is left alone.
    /// </summary>
    private void UpdateFromLibraryIfNecessary(string designItemId)
    {
      if (!string.Equals(designItemId, this.DataObject.GetDesignItemId(), StringComparison.OrdinalIgnoreCase))
        HarnessLibraryUtils.UpdateHarnessLibraryComponentFromLibrary(this, this.parametrizedImplementation, this.saveDesignItemId, false);
      if (!string.Equals(this.GetState_Comment().GetState_Text(), designItemId, StringComparison.OrdinalIgnoreCase))
        return;
      this.GetState_Comment().SetState_Text(this.DataObject.GetDesignItemId());
    }

    public bool UpdateFromLibrary(ISchComponent newComponent)
    {
      return ComponentLibraryUtils.UpdateComponent((Rt_Schematic.ISch_LibraryComponent) this, newComponent, this.parametrizedImplementation);
    }

    public override void HandleAfterImportEvent(ISchDataImportExportEvent schDataEvent)
    {
      base.HandleAfterImportEvent(schDataEvent);
      ISchDocument document = this.GetDocument();
      // Only version-1 imports are adjusted. Drawings older than 13 get their offsets recalculated
      // and drawings older than 14 get offsets flipped where needed, so a drawing older than 13
      // receives both steps in that order.
      if (TFileFormatVersion.eFormatVersion1 == schDataEvent.GetVersion() && document.IsHarnessLayoutDrawingOlderThan(13))
        this.DataObject.RecalculateOffsetsAfterImportIfNeeded();
      if (TFileFormatVersion.eFormatVersion1 != schDataEvent.GetVersion() || !document.IsHarnessLayoutDrawingOlderThan(14))
        return;
      this.DataObject.FlipOffsetsIfNeeded(true, this.CreateCoveringPathCalculator());
    }
  }
}
