/*
 * Builds a tree of named groups, each holding drawable items and child groups, and walks that tree
 * to draw, hit-test, measure, fade and release caches. Each group keeps its direct children in a
 * list, which sets drawing order, and in a dictionary keyed by id for lookup, so both must change
 * together. Bounds are computed on demand and cached; changes call BoundsChanged, which clears the
 * cached bounds up the parent chain. Draw brackets each non-empty group between BeginGroup and
 * EndGroup and draws its own items before its child groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SharpDX.Mathematics.Interop;

namespace Melnotro.GeometryMaker.GeometryItem
{
    public class GeometryItemsGroup : IGeometryItemsGroup
    {
        /// <summary>
        /// Direct children only, keyed by GroupId; deeper levels are reached through the children's
        /// own dictionaries.
        /// </summary>
        private readonly Dictionary<string, GeometryItemsGroup> groupsCache = new Dictionary<string, GeometryItemsGroup>();
        private GeometryItemsGroup parent;
        
        private RawRectangleF bounds;
        /// <summary>
        /// hasBounds tells whether anything contributed a rectangle; checkedBounds tells whether
        /// the bounds have been computed since the last change.
        /// </summary>
        private bool hasBounds;
        private bool checkedBounds;
        /// <summary>
        /// Created on the first SetExtendedParameter call, so groups without parameters carry no
        /// dictionary.
        /// </summary>
        private Dictionary<string, string> extendedParameters;

        protected List<GeometryItemBase> Items { get; } = new List<GeometryItemBase>();
        protected List<GeometryItemsGroup> Groups { get; } = new List<GeometryItemsGroup>();

        public GeometryItemsGroup(GeometryItemsGroup parent, string id)
        {
            GroupId = id;
            this.parent = parent;
        }

        public string GroupId { get; set; }

        public IGeometryItemsGroup Parent => parent;

        public bool IsEmpty => Items.Count == 0 && Groups.Count == 0;

        public void AddItem(GeometryItemBase item)
        {
            Items.Add(item);
            BoundsChanged();
        }

        public GeometryItemsGroup AddGroup(string id)
        {
            GeometryItemsGroup itemsGroup = new GeometryItemsGroup(this, id);
            Groups.Add(itemsGroup);
            // Ids must be unique among this group's direct children; Dictionary.Add throws
            // ArgumentException on a repeated id.
            groupsCache.Add(itemsGroup.GroupId, itemsGroup);
            BoundsChanged();
            return itemsGroup;
        }

        public GeometryItemsGroup AddGroup(string id, string insertAfterGroupId)
        {
            GeometryItemsGroup itemsGroup = new GeometryItemsGroup(this, id);
            // An unknown insertAfterGroupId returns null before anything is added, leaving the new
            // group unattached.
            int i = Groups.FindIndex(g => g.GroupId.Equals(insertAfterGroupId));
            if (i < 0)
            {
                return null;
            }
            Groups.Insert(i + 1, itemsGroup);
            groupsCache.Add(itemsGroup.GroupId, itemsGroup);
            BoundsChanged();
            return itemsGroup;
        }

        public GeometryItemsGroup MoveGroup(string id, string moveAfterGroupId)
        {
            if (!groupsCache.TryGetValue(id, out GeometryItemsGroup itemsGroup))
            {
                return null;
            }

            // The id was found in the dictionary, so the list holds it and removeIndex is not
            // negative.
            int removeIndex = Groups.FindIndex(g => g.GroupId.Equals(id));
            Groups.RemoveAt(removeIndex);
            // The anchor is looked up after the removal, so indices refer to the shortened list;
            // if the anchor is missing, the group goes back to its old index and null is returned.
            int existingIndex = Groups.FindIndex(g => g.GroupId.Equals(moveAfterGroupId));
            if (existingIndex < 0)
            {
                Groups.Insert(removeIndex, itemsGroup);
                return null;
            }
            Groups.Insert(existingIndex + 1, itemsGroup);
            return itemsGroup;
        }

        public void BoundsChanged()
        {
            // Propagation stops at a group whose bounds were not computed: a parent measures
            // itself only through its children's GetBounds, so an unchecked child means its
            // ancestors were already invalidated or never measured.
            if (checkedBounds)
            {
                checkedBounds = false;
                hasBounds = false;
                parent?.BoundsChanged();
            }
        }

        public bool HasParent(string id)
        {
            if (parent == null)
            {
                return false;
            }
            if (parent.GroupId == id)
            {
                return true;
            }
            // Climbs one ancestor per call and compares ids only; the group's own id is never
            // tested.
            return parent.HasParent(id);
        }

        public GeometryItemsGroup FindChild(string id)
        {
            if (groupsCache.TryGetValue(id, out GeometryItemsGroup child))
            {
                return child;
            }
            return null;
        }

        public void ClearCache()
        {
            for (var index = 0; index < Items.Count; ++index)
            {
                var item = Items[index];
                item.ClearCache();
            }
            for (var index = 0; index < Groups.Count; ++index)
            {
                var group = Groups[index];
                group.ClearCache();
            }
        }

        public void Draw(I2DGraphics graphics, RawRectangleF drawRect, float zoom)
        {
            // Empty groups emit no BeginGroup and EndGroup pair.
            if (Items.Count == 0 && Groups.Count == 0)
            {
                return;
            }
            graphics.BeginGroup(this, GroupId);
            for (var index = 0; index < Items.Count; ++index)
            {
                var item = Items[index];
                var clip = item.Clip;
                if (clip.HasValue)
                {
                    var rawRectangleF = clip.Value;
                    // An item whose clip cannot be drawn is skipped entirely rather than drawn
                    // unclipped.
                    if (rawRectangleF.CanDraw())
                    {
                        var left = rawRectangleF.Left;
                        var top = rawRectangleF.Top;
                        var right = rawRectangleF.Right;
                        var bottom = rawRectangleF.Bottom;
                        // The using block disposes the PushClip result right after this item, so
                        // the clip covers only this one item.
                        using (graphics.PushClip(left, top, right, bottom))
                        {
                            item.Draw(graphics, drawRect, zoom);
                        }
                    }
                }
                else
                {
                    item.Draw(graphics, drawRect, zoom);
                }
            }
            // Child groups draw after the items, so they paint over this group's own items.
            for (var index = 0; index < Groups.Count; ++index)
            {
                var group = Groups[index];
                group.Draw(graphics, drawRect, zoom);
                
            }
            graphics.EndGroup();
        }

        public bool GetBounds(out RawRectangleF result)
        {
            if (!checkedBounds)
            {
                // Items seed the union first; without items, the first child group that has bounds
                // seeds it. A group with no items and only empty child groups reports false, and
                // result then holds whatever rectangle was last stored.
                if (Items.Count > 0)
                {
                    bounds = Items[0].GetBounds();
                    for (int i = 1; i < Items.Count; i++)
                    {
                        bounds = RawRectangleFHelper.Union(bounds, Items[i].GetBounds());
                    }
                    hasBounds = true;
                }
                for (int i = 0; i < Groups.Count; ++i)
                {
                    GeometryItemsGroup group = Groups[i];
                    if (group.GetBounds(out RawRectangleF groupBounds))
                    {
                        if (hasBounds)
                        {
                            bounds = RawRectangleFHelper.Union(bounds, groupBounds);
                        }
                        else
                        {
                            bounds = groupBounds;
                            hasBounds = true;
                        }
                    }
                }
                // Set even when nothing was found, so an empty subtree is not walked again until
                // BoundsChanged runs.
                checkedBounds = true;
            }
            result = bounds;
            return hasBounds;
        }

        public GeometryItemsGroup FindGroup(string id, bool iterateAllLevels = true)
        {
            if (id == GroupId)
            {
                return this;
            }
            var geometryItemsGroup = null as GeometryItemsGroup;
            if (groupsCache.TryGetValue(id, out geometryItemsGroup))
            {
                return geometryItemsGroup;
            }
            if (!iterateAllLevels)
            {
                return null;
            }
            // After this group's own id and its direct children, each child subtree is searched
            // depth first in list order; the recursive call always uses iterateAllLevels true.
            var findGroup = null as GeometryItemsGroup;
            for (var index = 0; index < Groups.Count; ++index)
            {
                var group = Groups[index];
                findGroup = group.FindGroup(id);
                if (findGroup != null)
                {
                    break;
                }
            }
            return findGroup;
        }

        public bool DeleteChild(string groupId, bool iterateAllLevels = false, bool emptyOnly = false)
        {
            // Returns true whenever a direct child has the id, even if emptyOnly leaves a
            // non-empty child in place.
            if (groupsCache.ContainsKey(groupId))
            {
                DeleteChildInternal(groupId, emptyOnly);
                return true;
            }
            if (!iterateAllLevels)
            {
                return false;
            }
            // Stops at the first subtree that holds the id, so at most one matching group is
            // deleted.
            for (var index = 0; index < Groups.Count; ++index)
            {
                var group = Groups[index];
                if (group.DeleteChild(groupId, true, emptyOnly))
                {
                    return true;
                }
            }
            return false;
        }

        private void DeleteChildInternal(string groupId, bool emptyOnly)
        {
            for (var index = 0; index < Groups.Count; ++index)
            {
                var group = Groups[index];
                if (group.GroupId != groupId)
                {
                    continue;
                }
                // The child is cleared before removal, which disposes its items and empties its
                // whole subtree.
                if (!emptyOnly || group.IsEmpty)
                {
                    group.Clear();
                    Groups.RemoveAt(index);
                    groupsCache.Remove(groupId);
                    BoundsChanged();
                }
                break;
            }
        }

        public void MakeTransparent(byte alpha)
        {
            for (var index = 0; index < Items.Count; ++index)
            {
                var item = Items[index];
                item.MakeTransparent(alpha);
            }
            for (var index = 0; index < Groups.Count; ++index)
            {
                var group = Groups[index];
                group.MakeTransparent(alpha);
            }
        }

        public void Clear()
        {
            // Invalidation runs before the lists are emptied; child groups are cleared
            // recursively, disposing every item in the subtree.
            BoundsChanged();
            for (var index = 0; index < Items.Count; ++index)
            {
                Items[index].Dispose();
            }
            Items.Clear();
            for (var index = 0; index < Groups.Count; ++index)
            {
                Groups[index].Clear();
            }
            Groups.Clear();
            groupsCache.Clear();
        }

        public void SetExtendedParameter(string name, string value)
        {
            if (extendedParameters == null)
            {
                extendedParameters = new Dictionary<string, string>();
            }
            extendedParameters[name] = value;
        }

        public bool TryGetExtendedParameter(string name, out string value)
        {
            value = null;
            // value is set to null first, so a group without parameters returns false with a null
            // value.
            return extendedParameters?.TryGetValue(name, out value) ?? false;
        }

        public IEnumerable<KeyValuePair<string, string>> ExtendedParameters()
        {
            // Returns the live dictionary rather than a copy when parameters exist.
            return extendedParameters ?? Enumerable.Empty<KeyValuePair<string, string>>();
        }
        
        public GeometryItemsGroup HitTest(RawVector2 point)
        {
            // Items are tested last to first, so the one drawn last wins; a hit returns this
            // group, not the item.
            for (var i = Items.Count - 1; i >= 0; i--)
            {
                var item = Items[i];
                if (item.HitTest(point))
                {
                    return this;
                }
            }
            // Child groups are searched only when no own item matched, again last to first, and
            // the group whose item was hit is returned from however deep it sits.
            for (var i = Groups.Count - 1; i >= 0; i--)
            {
                var group = Groups[i];
                var res = group.HitTest(point);
                if (res != null)
                {
                    return res;
                }
            }
            return null;
        }

        public void HitTestFull(RawVector2 point, List<IGeometryItemsGroup> result)
        {
            // This group is added at most once however many of its items contain the point; child
            // groups are then always visited, so result can hold several groups, each parent
            // before its children.
            for (var i = Items.Count - 1; i >= 0; i--)
            {
                var item = Items[i];
                if (item.HitTest(point))
                {
                    result.Add(this);
                    break;
                }
            }

            for (var i = Groups.Count - 1; i >= 0; i--)
            {
                var group = Groups[i];
                group.HitTestFull(point, result);
            }
        }
    }
}
