using System.Collections.Generic;
using System.Windows;
using SharpDX.Mathematics.Interop;

namespace Melnotro.GeometryMaker
{
    /// <summary>
    /// Owns the tree of named geometry groups and renders, measures and hit-tests them.
    /// </summary>
    public interface I2DGeometryMaker
    {


        /// <summary>
        /// includeExtent and withWhiteChars decide whether the glyph extent and white characters
        /// are counted in the result.
        /// </summary>
        RawVector2 MeasureString(string text, FontInfo font, bool includeExtent, bool withWhiteChars = false);

        /// <summary>
        /// Draws all groups into drawRect; zoom is the current view scale given to every item.
        /// </summary>
        void Present(I2DGraphics graphics, RawRectangleF drawRect, float zoom);

        /// <summary>
        /// Delete group with passed id. Subgroups will not be removed
        /// </summary>
        void ClearGroup(string parent, string id);

        /// <summary>
        /// Clear cached bitmaps.
        /// </summary>
        void ClearCache();

        /// <summary>
        /// Check group presentor
        /// </summary>
        /// <param name="parentId">Parent group name. If parentId == null or "" return true if the group is present.</param>
        /// <param name="groupId">Group name</param>
        /// <param name="iterateAllLevels">if iterateAllLevels is false, then only direct childs of parent group is querying, else childs of all levels</param>
        bool HasGroup(string parentId, string groupId = "", bool iterateAllLevels = false);

        /// <summary>
        /// Delete group and all subgroups
        /// </summary>
        void DeleteGroup(string parentId, string groupId, bool iterateAllLevels = false);

        /// <summary>
        /// Delete group and all subgroups if does not have elements
        /// </summary>
        void DeleteEmptyGroup(string parentId, string groupId, bool iterateAllLevels = false);

        /// <summary>
        /// Make new geometry group context. If context for passed id is already exist, than this will be returned.
        /// </summary>
        /// <param name="id">group id (name)</param>
        IGeometryGroupContext CreateOrFindGroup(IGeometryGroupContext parent, string id);

        /// <summary>
        /// Make new geometry group context in passed context. If context for passed id is already exist, than context.Group == null is returned and method return false
        /// </summary>
        /// <param name="id">group id (name)</param>
        /// <param name="context">created context. If context with passed id is already present, then context.Group == null and method returns false.</param>
        /// <returns>false if passed id is already present</returns>
        bool CreateOrFindEmptyGroup(IGeometryGroupContext parent, string id, out IGeometryGroupContext context);

        /// <summary>
        /// Adds a new group ordered directly after the named group.
        /// </summary>
        void CreateGroupAfter(string insertAfterGroupId, string id);

        /// <summary>
        /// Set alpha channel for all group element if group exist
        /// </summary>
        void MakeGroupTransparent(string name, byte alpha);

        /// <summary>
        /// Transform applied to coordinates as items are added, not when they are drawn.
        /// </summary>
        IDrawTransform WorldTransform { get; set; }

        RawRectangleF GetBounds();

        /// <summary>
        /// Returns only one matching group, while HitTestFull yields every group that matches the
        /// point.
        /// </summary>
        IGeometryItemsGroup HitTest(RawVector2 point);

        IEnumerable<IGeometryItemsGroup> HitTestFull(RawVector2 point);
    }
}
