/*
 * Per-object drawing record that wraps a graphical object and reads each state flag (selection,
 * dimming, transparency, bounds and so on) from the object only on first access. The answer is
 * kept in a nullable or Unknown-valued field for later calls. GetObjectInfo hands out one shared
 * instance per object through the context's DrawObjectsCache, so cached values last as long as
 * that entry; ExternalComponentPainter clears the cache before each draw. EnableDraw also writes
 * back to the object, and GetUniqueIdentifier may give the object a new id.
 * NonAccessibleChildrenBounds unions the bounds of children whose state marks them as not
 * accessible.
 */
using System;
using System.Drawing;
using Melnotro.DelphiWinFormsGlue;
using Melnotro.Rt.Basic;
using Rt_Basic;
using Rt_Schematic;
using SCHInterfaces;
using WFDocument;
using WFObject;

namespace Melnotro.Sch.Painter
{
    public class DrawObjectInfo
    {
        public IGraphicalObject DrawObj { get; }

        public TObjectId ObjectId { get; }

        /// <summary>
        /// obj must be non-null, because its object id is read at once and later drives
        /// GetObjTransparent.
        /// </summary>
        protected DrawObjectInfo(IGraphicalObject obj)
        {
            DrawObj = obj;
            ObjectId = obj.GetState_ObjectId();
        }

        /// <summary>
        /// A null obj gives null. Without a context, each call returns a fresh, uncached instance.
        /// Otherwise the instance is looked up by object in the context's cache and created and
        /// stored on a miss, so repeated calls for one object within a context share cached state.
        /// </summary>
        public static DrawObjectInfo GetObjectInfo(ISchPainterContext context, IGraphicalObject obj)
        {
            if (obj is null)
            {
                return null;
            }

            if (context is null)
            {
                return new DrawObjectInfo(obj);
            }

            if (!context.DrawProperties.DrawObjectsCache.TryGetValue(obj, out DrawObjectInfo info))
            {
                info = new DrawObjectInfo(obj);
                context.DrawProperties.DrawObjectsCache.Add(obj, info);
            }

            return info;
        }

        private Transparency transparent;
        public Transparency Transparent
        {
            get
            {
                // After the first computation the field holds Set, NotSet or NotPossible, the only
                // values GetObjTransparent returns, so the object is not queried again.
                if (transparent == Transparency.Unknown)
                {
                    transparent = GetObjTransparent(DrawObj);
                }
                return transparent;
            }
        }

        /// <summary>
        /// Only ellipses, rectangles and polygons report a transparent flag; a polyline is excluded
        /// even when it implements IPolygon, and every other kind gets NotPossible. The ObjectId
        /// test uses this instance's id, which matches obj because the getter always passes
        /// DrawObj.
        /// </summary>
        private Transparency GetObjTransparent(IGraphicalObject obj)
        {
            if (obj is IEllipse circ)
            {
                if (circ.GetState_Transparent())
                {
                    return Transparency.Set;
                }
                return Transparency.NotSet;
            }

            if (obj is IRectangle rect)
            {
                if (rect.GetState_Transparent())
                {
                    return Transparency.Set;
                }
                return Transparency.NotSet;
            }

            if (obj is IPolygon poly && ObjectId != TObjectId.ePolyline)
            {
                if (poly.GetState_Transparent())
                {
                    return Transparency.Set;
                }
                return Transparency.NotSet;
            }

            return Transparency.NotPossible;
        }

        /// <summary>
        /// Null means not yet read; the first access stores the object's selection state, and later
        /// changes on the object are not seen by this instance. The other nullable flags below
        /// follow the same pattern.
        /// </summary>
        private bool? selected;
        public bool Selected
        {
            get
            {
                if (selected is null)
                {
                    selected = DrawObj.GetState_Selection();
                }
                return selected.Value;
            }
        }

        /// <summary>
        /// True for objects whose state reports them as schematic block objects.
        /// </summary>
        private bool? isReadOnly;
        public bool IsReadOnly
        {
            get
            {
                if (isReadOnly is null)
                {
                    isReadOnly = DrawObj.GetState_IsSchematicBlockObject();
                }
                return isReadOnly.Value;
            }
        }

        /// <summary>
        /// Takes the owner document from the context, so context must be non-null.
        /// </summary>
        public bool IsEditableInCurrentView(ISchPainterContext context)
        {
            return IsEditableInCurrentView(context, context.DrawProperties.OwnerDocument);
        }

        public bool IsEditableInCurrentView(ISchPainterContext context, ISchDocument ownerDocument)
        {
            // True without an owner document or in editor view, tested in that order so the
            // document is asked about DrawObj only when both fail; unlike the flags, this is not
            // cached.
            return ownerDocument is null || context.DrawProperties.IsInEditorView || ownerDocument.IsEditableInCurrentView(DrawObj);
        }

        /// <summary>
        /// On first need, gives DrawObj a new GUID as its unique id, so the call can change the
        /// object. In metafile mode the stored id is returned bare; otherwise it is prefixed with
        /// the object kind, so an eRectangle with id abc gives eRectangle_abc.
        /// </summary>
        public string GetUniqueIdentifier(ISchPainterContext context)
        {
            string id = DrawObj.GetState_UniqueId();
            if (string.IsNullOrEmpty(id))
            {
                id = Guid.NewGuid().ToString();
                DrawObj.SetState_UniqueId(id);
            }

            if (context.Settings.IsMetaFile)
            {
                string idMetafile = DrawObj.GetState_UniqueId();
                if (!string.IsNullOrEmpty(idMetafile))
                {
                    return idMetafile;
                }
            }

            return $"{DrawObj.GetState_ObjectId()}_{id}";
        }

        public string GetTransparentBackId(ISchPainterContext context)
        {
            // A fixed suffix keeps this id distinct from GetUniqueIdentifier's result while still
            // derived from it.
            return GetUniqueIdentifier(context) + "TransparentBackSuffix";
        }

        private bool? dimmed;
        public bool Dimmed
        {
            get
            {
                if (dimmed is null)
                {
                    dimmed = DrawObj.GetState_Dimmed();
                }
                return dimmed.Value;
            }
        }

        private bool? enableDraw;
        public bool EnableDraw
        {
            get
            {
                if (enableDraw is null)
                {
                    enableDraw = DrawObj.GetState_EnableDraw();
                }
                return enableDraw.Value;
            }
            set
            {
                // Writes through to the object only when nothing is cached yet or the value
                // differs, then caches it; a set before any read therefore always writes.
                if (enableDraw is null || enableDraw.Value != value)
                {
                    DrawObj.SetState_EnableDraw(value);
                }
                enableDraw = value;
            }
        }

        private bool? disabled;
        public bool Disabled
        {
            get
            {
                if (disabled is null)
                {
                    disabled = DrawObj.GetState_Disabled();
                }
                return disabled.Value;
            }
        }

        private bool? compilationMasked;
        public bool CompilationMasked
        {
            get
            {
                if (compilationMasked is null)
                {
                    compilationMasked = DrawObj.GetState_CompilationMasked();
                }
                return compilationMasked.Value;
            }
        }

        private Basic.TCoordRect? ownBoundingRectangle;
        public Basic.TCoordRect OwnBoundingRectangle
        {
            get
            {
                if (ownBoundingRectangle is null)
                {
                    ownBoundingRectangle = DrawObj.GetState_OwnBoundingRectangle();
                }
                return ownBoundingRectangle.Value;
            }
        }

        /// <summary>
        /// The bounding rectangle of child graphical objects, that are inaccessible in the sens of their graphical state (GetState_IsAccessible())
        /// </summary>
        private Rectangle? nonAccessibleChildrenBounds;

        /// <summary>
        /// Get a valid rectangle surrouding child graphical objects, which are not accessible.
        /// </summary>
        private void AddNonAccessibleBounds(ISch_BasicContainer container, ref Rectangle bounds, bool all)
        {
            // Non-graphical containers have no bounds and are ignored.
            if (!(container is IGraphicalObject child))
            {
                return;
            }

            // With all false, accessible children are skipped, so only inaccessible ones count.
            if (!all && child.GetState_IsAccessible())
            {
                return;
            }

            if (!child.HasOwnBoundingRectangle())
            {
                return;
            }
            Rectangle chBounds = child.GetState_OwnBoundingRectangle().ToRectangle();

            TObjectId objectId = child.GetState_ObjectId();
            // The first rectangle found, or any project object, replaces the running bounds
            // instead of widening them, so a project's bounds discard whatever was gathered before
            // it.
            if (bounds.IsEmpty || objectId == TObjectId.ieProject)
            {
                bounds = chBounds;
            }
            else
            {
                bounds = Rectangle.Union(bounds, chBounds);
            }
        }

        /// <summary>
        /// Containers other than sheets, schematic libraries and groups count their own bounds
        /// first, whatever their accessibility. Each first-level spatial child that is not
        /// accessible is then unioned in.
        /// </summary>
        protected Rectangle CalcNonAccessibleChildrenBounds(IGraphicalObject obj)
        {
            Rectangle bounds = Rectangle.Empty;

            if (obj is ISch_BasicContainer container)
            {
                TObjectId objectId = obj.GetState_ObjectId();
                if (objectId != TObjectId.eSheet && objectId != TObjectId.eSchLib && objectId != TObjectId.eGroup) //all directly contained objects are visible by default...
                {
                    AddNonAccessibleBounds(container, ref bounds, true);
                }

                DrawGraphObjectBase.IterateContainer(container, x =>
                    {
                        AddNonAccessibleBounds(x, ref bounds, false);
                    }, SchematicConstants.SpatialObjectsSet, TIterationDepth.eIterateFirstLevel, true);
            }

            // With nothing found at location (0, 0), the result is Rectangle(-500000, 500000,
            // 500000, 500000), a square whose right edge lies on the original X.
            if (bounds == Rectangle.Empty)
            {
                // no children, ad fallback size
                rt_basic.TLocation l = obj.GetState_Location();
                l.X -= 500000;
                l.Y += 500000;
                bounds = new Rectangle(l.X, l.Y, 500000, 500000);
            }

            return bounds;
        }

        public Rectangle NonAccessibleChildrenBounds
        {
            get
            {
                // Computed from DrawObj on first access and kept for the life of this instance.
                if (nonAccessibleChildrenBounds is null)
                {
                    nonAccessibleChildrenBounds = CalcNonAccessibleChildrenBounds(DrawObj);
                }
                return nonAccessibleChildrenBounds.Value;
            }
        }
    }
}
