/*
 * Models one drawn line of a connection on a page: either a branch that owns child segments or a
 * visual segment between two connection points. Assigning FirstPoint or SecondPoint registers the
 * line with that point and clears the cached direction. LineDirection then recomputes the
 * direction once and feeds the horizontal, vertical and zero tests that Bounds relies on.
 * Selection and point editing are held by the branch: child segments read both through BranchItem,
 * and the branch tells its children when selection changes. GetCollisionBounds picks edited path
 * rectangles, child segment bounds or the segment's own bounds, depending on that editing state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation
{
    using System.Diagnostics;
    using Melnotro.Designer.SdDrawing.Implementation.Extensions;
    using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours;
    using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Collision;
    using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Connection;
    using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
    using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
    using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
    using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
    using Melnotro.Designer.SystemDesign.Helpers;
    using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
    using Melnotro.Designer.SystemDesign.Interfaces.UI;
    using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
    using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
    using RT_SystemDesign.ECO;

    /// <summary>
    /// The GraphicConnection represent connection in document 
    /// shows connection between each two connections
    /// </summary>
    [DebuggerDisplay("Connection Id:{Id} Parent:{Parent} Type:{ConnectionItemType}")]
    public class ConnectionDocumentItem : ConnectionDocumentItemBase
    {
        #region Constructors

        /// <summary>
        /// Creates a visual segment, the default kind of line.
        /// </summary>
        public ConnectionDocumentItem(int id)
            : this(id, ConnectionDrawingItemTypes.Visual)
        {
        }

        /// <summary>
        /// Sets up selection, group delete confirmation, collision, connection selection and
        /// drag-drop behaviours. Both endpoints start null, and the direction starts invalid so the
        /// first read of LineDirection computes it.
        /// </summary>
        public ConnectionDocumentItem(
            int id,
            ConnectionDrawingItemTypes connectionDrawingType)
            : base(id, connectionDrawingType)
        {
            VisualPointTolerance = RenderingDefaults.Connection.DefaultVisualPointTolerance;
            RegisterBehaviour(new SelectableBehaviour());
            RegisterBehaviour(new GroupConfirmBehaviour(
                                      () => GraphicConnectionHelper.GetConnectionGroupId(this),
                                      ui => ui.AskConfirmationToDeleteConnection()));

            RegisterBehaviour(ColliderBehaviourFactory.CreateColliderBehaviour(this));

            RegisterBehaviour(new ConnectionSelectionBehavior());
            RegisterBehaviour(new ConnectionDragDropHostBehaviour());

            isDirectionInvalid = true;

            point1 = null;
            point2 = null;
        }

        /// <summary>
        /// Adds the flag that marks a line still being drawn; IsEditing reports true while it is
        /// set.
        /// </summary>
        public ConnectionDocumentItem(
            int id,
            ConnectionDrawingItemTypes connectionDrawingType,
            bool isCreatingNew)
            : this(id, connectionDrawingType)
        {
            IsCreating = isCreatingNew;
        }

        #endregion // Constructors

        #region Properties
        /// <summary>
        /// Builds the box from the two endpoint positions. For a line classed as horizontal or
        /// vertical within VisualPointTolerance, both corners share one coordinate taken from the
        /// first point, so a slight offset in the second point is left out.
        /// </summary>
        public Rect Bounds
        {
            get
            {
                if (IsLineHorizontal)
                {
                    var bounds = new Bounds(FirstPosition.X, FirstPosition.Y, SecondPosition.X, FirstPosition.Y);
                    return bounds.BoundBox;
                }

                if (IsLineVertical)
                {
                    var bounds = new Bounds(FirstPosition.X, FirstPosition.Y, FirstPosition.X, SecondPosition.Y);
                    return bounds.BoundBox;
                }

                var boundsAll = new Bounds(FirstPosition.X, FirstPosition.Y, SecondPosition.X, SecondPosition.Y);
                return boundsAll.BoundBox;
            }
        }

        /// <summary>
        /// Get parent branch or branch if non parent branch 
        /// </summary>
        public override ConnectionDocumentItem BranchItem
        {
            // A branch returns itself; a segment returns its Parent cast to
            // ConnectionDocumentItem, or null when the parent is not one.
            get
            {
                if (IsBranch)
                {
                    return this;
                }

                return Parent as ConnectionDocumentItem;
            }
        }

        /// <summary>
        /// Get connection entries of the logical connection of this item
        /// </summary>
        public IEnumerable<ConnectionEntry> ConnectionEntries
        {
            get
            {
                // Yields null when no logical connection is found for this item.
                var con = GraphicConnectionHelper.GetLogicalConnection(this);
                return con?.GetConnectionEntries();
            }
        }

        public IEnumerable<ConnectionPointDocumentItem> ConnectionPoints
        {
            // Always yields two entries, point1 then point2, either of which may be null.
            get { return GetConnectionPoints(); }
        }

        public ConnectionPointDocumentItem FirstPoint
        {
            get { return point1; }

            // Keeps the point's own connection list in step with this line: the old point drops
            // the line and the new one adds it. Assigning the same point returns early, so the
            // line is not removed and added again. Any real change clears the cached direction.
            set
            {
                if (point1 == value)
                    return;

                if (point1 != null)
                {
                    point1.RemoveConnection(this);
                }

                point1 = value;

                if (point1 != null)
                {
                    point1.AddConnection(this);
                }
                InvalidateDirection();
            }
        }

        /// <summary>
        /// Get connection type
        /// </summary>
        public TSdConnectionType ConnectionType
        {
            get
            {
                var point = FirstPoint;
                // Falls back to the second point's type, then to Direct when neither endpoint is
                // set.
                return point?.ConnectionType ??
                       SecondPoint?.ConnectionType ??
                       TSdConnectionType.sdctDirect;
            }
        }

        public ConnectionPointDocumentItem SecondPoint
        {
            get { return point2; }

            // Mirrors FirstPoint: detaches from the old point, attaches to the new one and clears
            // the cached direction.
            set
            {
                if (point2 == value)
                    return;
                if (point2 != null)
                {
                    point2.RemoveConnection(this);
                }
                point2 = value;
                if (point2 != null)
                {
                    point2.AddConnection(this);
                }
                InvalidateDirection();
            }
        }

        /// <summary>
        /// Second location of connection point
        /// </summary>
        public Point SecondPosition
        {
            get
            {
                // Falls back to EmptyPoint when no second point is assigned.
                return SecondPoint?.ConnectToPosition ??
                       EmptyPoint;
            }
        }

        /// <summary>
        /// First location of connection point
        /// </summary>
        public Point FirstPosition
        {
            get
            {
                // Falls back to EmptyPoint when no first point is assigned.
                return FirstPoint?.ConnectToPosition ??
                       EmptyPoint;
            }
        }

        public bool IsBranch
        {
            get => ConnectionItemType == ConnectionDrawingItemTypes.Branch;
        }

        public bool IsVisualLine
        {
            get => ConnectionItemType == ConnectionDrawingItemTypes.Visual;
        }

        public bool IsEditing
        {
            // True while the line is being drawn or while its branch state is in point-editing
            // mode.
            get => IsCreating || branchState.IsEditingPoints;
        }

        [ObservableProperty]
        public bool IsError
        {
            get => isError;
            // Raises PropertyChanged only when the value actually changes.
            set
            {
                if (IsError == value)
                    return;

                isError = value;
                OnPropertyChanged(nameof(IsError));
            }
        }

        [ObservableProperty]
        public bool IsInvalidGeometry
        {
            get => isInvalidGeometry;

            // Unlike IsError, this setter raises PropertyChanged on every assignment, even when
            // the value is unchanged.
            set
            {
                isInvalidGeometry = value;
                OnPropertyChanged(nameof(IsInvalidGeometry));
            }
        }

        public bool IsEditingPoints
        {
            get { return branchState.IsEditingPoints; }
            set { branchState.IsEditingPoints = value; }
        }

        /// <summary>
        /// Collection of connection point to manual editing of branch line
        /// also used to collision detection 
        /// </summary>
        [ObservableProperty]
        public CornerPointItem[] PathPoints
        {
            get { return branchState.PathPoints; }

            // Keeps PathBounds derived from PathPoints: null gives an empty array. Otherwise the
            // corner positions are turned into obstacle rectangles by GetPathObstacles, and
            // GetCollisionBounds returns those rectangles while the branch is being edited.
            set
            {
                branchState.PathPoints = value;

                if (branchState.PathPoints == null)
                {
                    branchState.PathBounds = CollectionHelper.Empty<Rect>();
                }
                else
                {
                    var points = value.Select(c => c.Position).ToArray();
                    branchState.PathBounds = GraphicConnectionHelper.GetPathObstacles(points).ToArray();
                }

                OnPropertyChanged(nameof(PathPoints));
            }
        }

        /// <summary>
        /// Gets a value indicating if the parent branch editing points
        /// </summary>
        public bool IsParentEditing => BranchItem?.IsEditingPoints ?? false;

        public bool IsLineHorizontal
        {
            // These three tests all read the cached LineDirection and use the same
            // VisualPointTolerance.
            get => LineDirection.IsHorizontal(VisualPointTolerance);
        }

        public bool IsLineVertical
        {
            get => LineDirection.IsVertical(VisualPointTolerance);
        }

        public bool IsLineZero
        {
            get => LineDirection.IsZero(VisualPointTolerance);
        }

        public override bool IsSelected
        {
            // Only a branch stores selection. A segment reports its branch's value, or false when
            // it has no branch parent.
            get
            {
                if (IsBranch)
                {
                    return isSelected;
                }

                var item = BranchItem;
                return item?.IsSelected ?? false;
            }

            set
            {
                // Assigning IsSelected on a non-branch segment does nothing. On a branch the value
                // is stored, each child is told to re-read IsSelected, and the value is pushed to
                // both endpoints.
                if (IsBranch)
                {
                    isSelected = value;

                    foreach (DrawingDocumentItem child in Children)
                    {
                        child.NotifyPropertyChanged("IsSelected");
                    }

                    if (FirstPoint != null)
                    {
                        FirstPoint.IsSelected = value;
                    }


                    if (SecondPoint != null)
                    {
                        SecondPoint.IsSelected = value;
                    }

                    OnPropertyChanged(nameof(IsSelected));
                }
            }
        }

        public override DrawingDocumentItemType ItemType
        {
            get => DrawingDocumentItemType.Connection;
        }

        public Vector LineDirection
        {
            // Computes the direction from SecondPosition toward FirstPosition and caches it until
            // the point setters or InvalidateDirection mark it invalid. A point that moves without
            // either of these keeps the old direction.
            get
            {
                if (isDirectionInvalid)
                {
                    Point firstPoint = FirstPosition;
                    Point secondPoint = SecondPosition;
                    lastDirection = (firstPoint - secondPoint).ToOrthoNormalized(VisualPointTolerance);
                    isDirectionInvalid = false;
                }

                return lastDirection;
            }
        }

        public double VisualPointTolerance { get; }

        #endregion // Properties

        #region Public methods


        /// <summary>
        /// The clone gets a new id from the target document and a cloned LineStyle. Assigning
        /// FirstPoint and SecondPoint registers the clone with the same point objects. branchState
        /// is a struct, so its fields are copied, but the two arrays in it are the same arrays as
        /// the source's.
        /// </summary>
        public override DrawingDocumentItem CloneToDocument(DrawingDocument document)
        {
            return new ConnectionDocumentItem(document.GenItemId(), ConnectionItemType)
            {
                Document = document,
                Parent = Parent,
                LineStyle = LineStyle.Clone(),
                branchState = branchState,
                FirstPoint = FirstPoint,
                SecondPoint = SecondPoint,
            };
        }

        /// <summary>
        /// Expects FirstPoint to be set. When SecondPoint is null the result is an empty-size
        /// rectangle at the first point.
        /// </summary>
        public override Rect GetBounds()
        {
            return new Rect(FirstPoint.ConnectToPosition, SecondPoint == null ? FirstPoint.ConnectToPosition : SecondPoint.ConnectToPosition);
        }

        /// <summary>
        /// Grows the endpoint rectangle to cover every collision rectangle, for example the child
        /// segments of a branch.
        /// </summary>
        public override Rect GetMaximumBounds()
        {
            Rect bounds = GetBounds();

            foreach (Rect collisionBound in GetCollisionBounds())
            {
                bounds.Union(collisionBound);
            }

            return bounds;
        }

        /// <summary>
        /// Get connection point is common with item 
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public ConnectionPointDocumentItem GetIntersectionPoint(ConnectionDocumentItem item)
        {
            // The first point is checked first. For this A-B and item B-C the result is B; for
            // this A-B and item B-A it is A; with no shared point it is null.
            if (item.FirstPoint == FirstPoint || item.SecondPoint == FirstPoint)
            {
                return FirstPoint;
            }

            if (item.FirstPoint == SecondPoint || item.SecondPoint == SecondPoint)
            {
                return SecondPoint;
            }

            return null;
        }

        /// <summary>
        /// Get collection of rects simplified collision detection objects
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Rect> GetCollisionBounds()
        {
            // A branch being edited returns the rectangles derived from PathPoints, or nothing
            // when none were set.
            if (IsEditingPoints && IsBranch)
            {
                if (branchState.PathBounds == null)
                {
                    yield break;
                }

                foreach (var item in branchState.PathBounds)
                {
                    yield return item;
                }
            }
            else
            {
                // A branch not being edited returns one rectangle per child segment.
                if (IsBranch)
                {
                    foreach (ConnectionDocumentItem pathPoint in Children.OfType<ConnectionDocumentItem>())
                    {
                        yield return pathPoint.GetBounds();
                    }
                }

                // A segment returns its own bounds unless its branch is being edited; in that case
                // the branch's path rectangles stand in for it.
                if (!IsBranch && !IsParentEditing)
                {
                    yield return GetBounds();
                }
            }
        }

        /// <summary>
        /// Get connection points included to this connection
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<ConnectionDocumentItemBase> GetNodes()
        {
            // Yields both endpoints even when one is null.
            yield return point1;
            yield return point2;
        }

        public void InvalidateDirection()
        {
            isDirectionInvalid = true;
        }

        /// <summary>
        /// Also sets IsInvalidGeometry, so listeners see that the geometry needs rebuilding.
        /// </summary>
        public override void InvalidateVisual()
        {
            base.InvalidateVisual();
            IsInvalidGeometry = true;
        }

        public override string ToString()
        {
            return $"{this.ConnectionItemType}Line connect " +
                   $"{FirstPoint?.ConnectionItemType}:{FirstPoint?.Id}----" +
                   $"{SecondPoint?.ConnectionItemType}:{SecondPoint?.Id} " +
                   $"EditingPoints:{IsEditingPoints} " +
                   $"Editing:{IsEditing} " +
                   $"ParentEditing :{IsParentEditing}";
        }
        #endregion // Public methods

        #region Protected methods

        /// <summary>
        /// When the line leaves its page, the endpoints drop the line from their connection lists.
        /// The point fields keep their references.
        /// </summary>
        protected override void OnPageChanged(DrawingDocumentPage oldPage, DrawingDocumentPage newPage)
        {
            // remove line from points if line is removed from page
            if (newPage == null)
            {
                point1?.RemoveConnection(this);
                point2?.RemoveConnection(this);
            }
        }
        #endregion // Protected methods

        #region Private fields

        /// <summary>
        /// Path points, their obstacle rectangles and the editing flag, as used for manual editing
        /// of a branch line.
        /// </summary>
        private ConnectionBranchState branchState;

        private ConnectionPointDocumentItem point1;
        private ConnectionPointDocumentItem point2;
        private Vector lastDirection;
        /// <summary>
        /// Set to true whenever an endpoint changes; LineDirection clears it after recomputing.
        /// </summary>
        private bool isDirectionInvalid;
        private bool isError;
        private bool isInvalidGeometry;

        /// <summary>
        /// Read only when this item is a branch.
        /// </summary>
        private bool isSelected;

        #endregion // Private fields

        private IEnumerable<ConnectionPointDocumentItem> GetConnectionPoints()
        {
            yield return point1;
            yield return point2;
        }

        #region Nested types

        /// <summary>
        /// Held as a value, so copying the struct copies these three fields.
        /// </summary>
        private struct ConnectionBranchState
        {
            internal CornerPointItem[] PathPoints;
            internal Rect[] PathBounds;
            internal bool IsEditingPoints;
        }

        #endregion // Nested types
    }

    /// <summary>
    /// One corner of a manually edited branch path; PathPoints uses its Position to build obstacle
    /// rectangles.
    /// </summary>
    public class CornerPointItem
    {
        public CornerPointItem()
        {

        }

        public Vector Direction { get; set; }

        public Point Position { get; set; }
    }
}
