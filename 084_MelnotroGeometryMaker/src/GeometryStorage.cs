/*
 * Keeps a tree of drawing groups under one root group whose id is empty, and resolves group ids
 * against it. Lookups start at a caller's context group or at the root. Create requests wrap the
 * found or newly added group in a fresh GeometryGroupContext that carries the given transform.
 * Clearing, deleting, transparency, bounds, drawing and hit tests are forwarded to the root, so
 * they act on the whole tree.
 */
using System;
using System.Collections.Generic;
using Melnotro.GeometryMaker.GeometryItem;
using SharpDX.Mathematics.Interop;

namespace Melnotro.GeometryMaker
{
  /// <summary>
  /// Класс хранения графических групп
  /// </summary>
  public class GeometryStorage
  {
    protected GeometryItemsGroup Root { get; private set; }

    private void InitDefaultGroup()
    {
      Root = new GeometryItemsGroup(null, String.Empty);
    }

    public GeometryStorage()
    {
      InitDefaultGroup();
    }

    private GeometryItemsGroup FindGroup(IGeometryGroupContext parent, String id)
    {
      var root = parent?.Group ?? Root;
      // If the id equals the starting group's own id, that group is returned; with no parent and
      // an empty id, this gives Root itself.
      if (root.GroupId == id)
      {
        return root;
      }

      return root.FindChild(id) ?? root.AddGroup(id);
    }

    public GeometryGroupContext CreateOrFindGroup(IGeometryGroupContext parent, String id, IDrawTransform transform, I2DGeometryMaker maker)
    {
      return new GeometryGroupContext(FindGroup(parent, id), transform, maker);
    }

    public bool CreateOrFindEmptyGroup(IGeometryGroupContext parent, String id, out IGeometryGroupContext context, IDrawTransform transform, I2DGeometryMaker maker)
    {
      var group = FindGroup(parent, id);
      // A group that did not exist before this call was just added by FindGroup, so it is empty
      // and the call returns true; an existing non-empty group gives false and a null context.
      if (group.IsEmpty)
      {
        context = new GeometryGroupContext(group, transform, maker);
        return true;
      }
      context = null;
      return false;
    }

    public GeometryItemsGroup CreateGroupAfter(string insertAfterGroupId, string id)
    {
      // The anchor group is searched at every level; if it is not found, or its parent is not a
      // GeometryItemsGroup, nothing is created and null is returned.
      var parent = Root.FindGroup(insertAfterGroupId, true)?.Parent as GeometryItemsGroup;
      if (parent == null)
      {
        return null;
      }
      // A child that already has this id is moved instead of being added twice.
      if (parent.FindChild(id) != null)
      {
        return parent.MoveGroup(id, insertAfterGroupId);
      }
      return parent.AddGroup(id, insertAfterGroupId);
    }

    public bool HasGroup(String parentId, String groupId, bool iterateAllLevels)
    {
      var group = Root;
      if (!String.IsNullOrEmpty(parentId))
      {
        group = group.FindGroup(parentId, iterateAllLevels);
      }
      if (group == null)
      {
        return false;
      }

      if (!String.IsNullOrEmpty(groupId))
      {
        group = group.FindGroup(groupId, iterateAllLevels);
      }

      // An empty parentId starts the search at Root, and an empty groupId tests that starting
      // group itself.
      return group is { IsEmpty: false };
    }

    public void ClearGroup(string parent, string groupId)
    {
      var group = Root.FindGroup(parent, true);
      if (group != null)
      {
        // An empty groupId clears the parent group itself.
        if (String.IsNullOrEmpty(groupId))
        {
          group.Clear();
        }
        else
        {
          group.FindGroup(groupId, true)?.Clear();
        }
      }
    }

    public void ClearCache()
    {
      Root.ClearCache();
    }

    public void DeleteGroup(string parent, string groupId, bool iterateAllLevels = false)
    {
      Root.FindGroup(parent, true)?.DeleteChild(groupId, iterateAllLevels, false);
    }

    public void DeleteEmptyGroup(string parent, string groupId, bool iterateAllLevels = false)
    {
      Root.FindGroup(parent, true)?.DeleteChild(groupId, iterateAllLevels, true);
    }

    public void Draw(I2DGraphics graphics, RawRectangleF drawRect, float zoom)
    {
      Root.Draw(graphics, drawRect, zoom);
    }

    public void MakeGroupTransparent(String id, byte alpha)
    {
      Root.FindGroup(id, true)?.MakeTransparent(alpha);
    }

    public RawRectangleF GetBounds()
    {
      // When the root reports no bounds, an all-zero rectangle is returned.
      return Root.GetBounds(out var result) ? result : new RawRectangleF(0, 0, 0, 0);
    }

    public IGeometryItemsGroup HitTest(RawVector2 point)
    {
      return Root.HitTest(point);
    }

    public List<IGeometryItemsGroup> HitTestFull(RawVector2 point)
    {
      var listItems = new List<IGeometryItemsGroup>();
      Root.HitTestFull(point, listItems);
      return listItems;
    }
  }
}
