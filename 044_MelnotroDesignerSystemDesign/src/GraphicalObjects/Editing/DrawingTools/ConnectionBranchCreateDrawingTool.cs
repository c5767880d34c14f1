/*
 * Builds a branch connection line that starts on a host item and follows the mouse across a
 * drawing page. InitBehaviors must run first: it registers the hover, snap-highlight and
 * path-finding behaviours and wires the host selector, and every later member reads those fields.
 * SetConnectionType should come before StartToolInternal, so that the two points it creates carry
 * the tool's connection type. From there, MovePoint routes the line with the path finder as the
 * mouse moves. ApplyPoint either adds an intermediate stop or pins the moving end to a host, and
 * IsValid with HasCollisions decides whether the line is shown as an error.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.DrawingTools;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.DrawingTools.Contexts;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.Interfaces.Graphics;
using RT_SystemDesign.ECO;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.DrawingTools
{
	public class ConnectionBranchCreateDrawingTool : DrawingTool<ConnectionDocumentItem>
	{
		[Import]
		private ICollisionService collisionService;

		private HightlightSnapPointBehavior highlightSnapPointBehavior;

		private ItemHostDrawingToolContext hostContext;

		private HostMouseOverBehaviour hostMouseOverBehaviour;

		private MouseDrawingToolContext mouseContext;

		private PathFinderBehaviour pathFinder;

		private TSdConnectionType connectionType;

		public ConnectionDocumentItem Branch => base.Item;

		public CornerPointItem[] CreatedPath => pathFinder.GetPath(false, CollectionHelper.Empty<CornerPointItem>());

		private ConnectionPointDocumentItem EditPoint { get; set; }

		public ConnectionBranchCreateDrawingTool(DrawingDocumentPage page, DrawingToolContext context) : base(page, context)
		{
			// Placeholder point, so that hit testing and snap highlighting in MovePoint have an
			// item to work with before the tool starts; StartToolInternal replaces it with the
			// line's moving end.
			EditPoint = new ConnectionPointDocumentItem(0, ConnectionDrawingItemTypes.Branch)
			{
				IsCreating = true
			};
		}

		public bool ApplyPoint()
		{
			// Several items under the mouse are only accepted when they form the junction point of
			// two lines; any other overlap rejects the click.
			if (mouseContext.IsInsidePage && mouseContext.ItemsOver.Length > 1 && !mouseContext.ItemsOver.IsPointConnectTwoVisualLines())
			{
				return false;
			}
			// A click on empty page space fixes an intermediate stop and returns false, so drawing
			// continues.
			if (mouseContext.IsInsidePage && mouseContext.TopItemOver == null)
			{
				AddTarget();
				return false;
			}
			MovePoint();
			if (!CanConnectToHost())
			{
				return false;
			}
			// Reached only when the host accepts this connection type; pinning the moving end
			// finishes the branch, signalled by returning true.
			EditPoint.PinItem = hostContext.Host;
			return true;
		}

		public bool CanBeHitTest(DrawingDocumentItem item)
		{
			if (!item.GetBehaviours().OfType<IDragDropHost>().Any())
			{
				return false;
			}
			if (base.Item != null)
			{
				// Once a line exists, its own children, the line itself, its two end points and
				// any branch connection are excluded, so the branch cannot attach to itself or to
				// another branch.
				if (item.Parent != base.Item && item != base.Item && (!(item is ConnectionDocumentItem connectionDocumentItem) || !connectionDocumentItem.IsBranch) && item != base.Item.FirstPoint)
				{
					return item != base.Item.SecondPoint;
				}
				return false;
			}
			return true;
		}

		public bool CancelPoint()
		{
			if (!IsValid())
			{
				return false;
			}
			// Ending on empty space leaves a free end whose direction is set here. A free end on a
			// connection gets no direction; otherwise it points against the last path segment, or
			// gets none when there is no path creator.
			if (mouseContext.IsInsidePage && mouseContext.TopItemOver == null)
			{
				if (EditPoint.PinItem is ConnectionDocumentItem)
				{
					EditPoint.Direction = Vectors.Empty;
				}
				else
				{
					ConnectionPointDocumentItem connectionPointDocumentItem = EditPoint;
					OrthogonalLinePath pathCreator = pathFinder.PathCreator;
					connectionPointDocumentItem.Direction = -pathCreator?.LastDirection ?? Vectors.Empty;
				}
				return true;
			}
			if (mouseContext.IsInsidePage)
			{
				return true;
			}
			return false;
		}

		public DrawingDocumentItem HostHitTestSelector(IEnumerable<DrawingDocumentItem> hitTestItems)
		{
			DrawingDocumentItem[] hitItems = hitTestItems.ToArray();
			if (hitItems.Length == 1)
			{
				return hitItems[0];
			}
			// At the junction of two lines the one connection point is chosen; Single throws if
			// that set holds zero or several points.
			if (hitItems.IsPointConnectTwoVisualLines())
			{
				return hitItems.OfType<ConnectionPointDocumentItem>().Single();
			}
			// Any other group of several items yields no host.
			return null;
		}

		public void InitBehaviors()
		{
			hostMouseOverBehaviour = RegisterBehaviour<HostMouseOverBehaviour>(Context);
			if (Context.Has<DocumentEditingDrawingToolContext>())
			{
				highlightSnapPointBehavior = RegisterBehaviour<HightlightSnapPointBehavior>(Context, Page);
			}
			pathFinder = RegisterBehaviour<PathFinderBehaviour>(Page);
			mouseContext = Context.Get<MouseDrawingToolContext>();
			hostContext = Context.Get<ItemHostDrawingToolContext>();
			hostContext.SetHostSelector(HostHitTestSelector);
		}

		public bool IsPinPairOfType<T, T1>()
		{
			return IsPinPairOfType<T, T1>(base.Item.FirstPoint.PinItem, base.Item.SecondPoint.PinItem);
		}

		public bool IsPinPairOfType<T>()
		{
			return IsPinPairOfType<T>(base.Item.FirstPoint.PinItem, base.Item.SecondPoint.PinItem);
		}

		public bool IsPinPairOfType<T, T1>(DrawingDocumentItem pin1, DrawingDocumentItem pin2)
		{
			// True when the pins are a T and a T1, in either order.
			if (!(pin1 is T) || !(pin2 is T1))
			{
				if (pin1 is T1)
				{
					return pin2 is T;
				}
				return false;
			}
			return true;
		}

		public bool IsPinPairOfType<T>(DrawingDocumentItem pin1, DrawingDocumentItem pin2)
		{
			// True only when exactly one pin is a T and the other pin is null, e.g. (T, null) or
			// (null, T); (T, T) gives false.
			if (!(pin1 is T) || pin2 != null)
			{
				if (pin1 == null)
				{
					return pin2 is T;
				}
				return false;
			}
			return true;
		}

		public override bool IsValid()
		{
			// Validity rests on the host and collision check only when this path condition holds;
			// in every other case the result is false.
			if (pathFinder == null || pathFinder.PathCreator == null || pathFinder.PathCreator.Targets.Count < 2 || (pathFinder.HasPath && !pathFinder.HasPathThroughObstacles))
			{
				// Either a valid host is under the mouse, or the started tool is over empty page
				// space with no host.
				if ((hostContext != null && hostContext.ValidHost) || (IsStarted && hostContext?.Host == null && mouseContext.IsInsidePage && mouseContext.TopItemOver == null))
				{
					return !HasCollisions();
				}
			}
			return false;
		}

		public void MovePoint()
		{
			hostMouseOverBehaviour.HostHitTest(EditPoint);
			hostContext.SetPositionLookFrom(mouseContext.Position);
			// Before the tool starts there is no line yet, so the only work is to show or clear
			// the snap highlight for the hovered host.
			if (!IsStarted)
			{
				hostContext.SetDirectionLookFrom(mouseContext.Position);
				if (hostContext.ValidHost && CanConnectToHost())
				{
					highlightSnapPointBehavior?.HighlightSnapPoint();
				}
				else
				{
					highlightSnapPointBehavior?.Release();
				}
			}
			else
			{
				hostContext.SetDirectionLookFrom(pathFinder.LookFrom);
				if (hostContext.ValidHost)
				{
					// A valid host snaps the moving end to the host's connect position and
					// direction; otherwise the end follows the mouse with no direction.
					EditPoint.Position = hostContext.HostConnectPosition.Value;
					EditPoint.Direction = hostContext.HostConnectDirection;
				}
				else
				{
					EditPoint.Position = mouseContext.Position;
					EditPoint.Direction = Vectors.Empty;
				}
				// Ambiguous overlaps make routing ignore obstacles. Start or end points that sit
				// on connection points are excluded from obstacle checks.
				pathFinder.IgnoreObstacles = !IsHitTestValid();
				pathFinder.IgnoreStartPointObstacle = base.Item.FirstPoint.PinItem is ConnectionPointDocumentItem;
				pathFinder.IgnoreEndPointObstacle = hostContext.Host is ConnectionPointDocumentItem;
				pathFinder.MoveLastStopPoint(EditPoint.ConnectToPosition, Vectors.Empty);
				pathFinder.ApplyPathPoints(base.Item);
				// The error flag is recomputed after the path is applied, because IsValid reads
				// the path finder's new state.
				base.Item.IsError = !IsValid();
				if (!base.Item.IsError && hostContext.ValidHost && CanConnectToHost())
				{
					highlightSnapPointBehavior?.HighlightSnapPoint();
				}
				else
				{
					highlightSnapPointBehavior?.Release();
				}
			}
		}

		private bool CanConnectToHost()
		{
			DrawingDocumentItem host = hostContext.Host;
			if (!(host is ConnectionDocumentItem) && !(host is ConnectionPointDocumentItem))
			{
				return true;
			}
			// The host must be a connection or connection point whose type allows branches and
			// equals this tool's type; any other host is accepted.
			TSdConnectionType hostConnectionType = (host as ConnectionDocumentItem)?.ConnectionType ?? (host as ConnectionPointDocumentItem).ConnectionType;
			if (!hostConnectionType.ConnectionTypesAllowBranches())
			{
				return false;
			}
			return hostConnectionType == connectionType;
		}

		public void SetConnectionType(TSdConnectionType type)
		{
			connectionType = type;
			EditPoint.ConnectionType = connectionType;
		}

		protected override bool StartToolInternal()
		{
			if (!hostContext.ValidHost || !CanConnectToHost())
			{
				return false;
			}
			Point hostPosition = hostContext.HostConnectPosition.Value;
			Vector hostDirection = hostContext.HostConnectDirection;
			// The hosted point is pinned to the host; the moving point starts at the same position
			// with no direction and no pin, and becomes EditPoint.
			ConnectionPointDocumentItem hostedPoint = DrawingToolsBuilder.CreateConnectionPoint(hostPosition, hostDirection, hostContext.Host, ConnectionDrawingItemTypes.Branch, null, connectionType);
			ConnectionPointDocumentItem movingPoint = DrawingToolsBuilder.CreateConnectionPoint(hostPosition, Vectors.Empty, null, ConnectionDrawingItemTypes.Branch, null, connectionType);
			Item = DrawingToolsBuilder.CreateConnectionLine(hostedPoint, movingPoint, ConnectionDrawingItemTypes.Branch, null);
			EditPoint = movingPoint;
			hostMouseOverBehaviour.HostConnect(hostedPoint);
			pathFinder.StartNewPath(hostedPoint.ConnectToPosition, hostDirection);
			pathFinder.AddStopPoint(movingPoint.ConnectToPosition, Vectors.Empty, true);
			// The new line's own segments and its moving end are passed to the path finder as
			// items whose obstacles are ignored, so routing does not block on the line being
			// drawn.
			pathFinder.SetEditingItemToIgnoreObstacles(GraphicConnectionHelper.GetSegments(Item), EditPoint);
			return true;
		}

		private void AddTarget()
		{
			// The stop is added with false, unlike the moving stop added in StartToolInternal, so
			// a new moving stop position is set by the next MovePoint.
			pathFinder.AddStopPoint(mouseContext.Position, Vectors.Empty, false);
		}

		private bool HasCollisions()
		{
			// Collisions are checked first for the whole line, then for the moving end with its
			// children ignored.
			if (!collisionService.HasCollisions(Item))
			{
				return collisionService.HasCollisions(EditPoint, ignoreChildren: true);
			}
			return true;
		}

		private bool IsHitTestValid()
		{
			if (mouseContext.ItemsOver.Length <= 1)
			{
				return true;
			}
			return mouseContext.ItemsOver.IsPointConnectTwoVisualLines();
		}
	}
}
