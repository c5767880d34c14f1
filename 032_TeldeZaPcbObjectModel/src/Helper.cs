/*
 * Extension methods that turn the comparison interfaces' index-and-count accessors into lazy
 * sequences and derive the values the comparers display. The enumerators walk layer stacks,
 * substacks, primitive lists and parameter lists by index. They can filter with an optional
 * predicate, and a null predicate accepts every item. Geometry helpers return 0 instead of failing
 * when a shape, hole or rectangle is missing or empty. Layer helpers return null or -1 when the
 * object is not of the expected kind. Location and rotation helpers turn a child primitive's local
 * values into board values through its parent primitive.
 */
using System;
using System.Collections.Generic;
using RT_Comparison.Interfaces;

namespace TeldeZa.PcbObjectModel
{
    /// <summary>
    /// Objects extensions
    /// </summary>
    internal static class Helper
    {
        /// <summary>
        /// Get Dielectric Constant of layer if the type is the dielectric layer, otherwise return null
        /// </summary>
        public static double? GetDielectricConstant(this ICMP_PhysicalLayer layer)
        {
            // The pattern match gives null for every non-dielectric layer, rather than a default
            // constant such as 0.
            if (layer is ICMP_DielectricLayer l)
                return l.GetDielectricConstant();

            return null;
        }

        /// <summary>
        /// Get Loss Tangent of layer if the type is the dielectric layer, otherwise return null
        /// </summary>
        public static double? GetLossTangent(this ICMP_PhysicalLayer layer)
        {
            // Same rule as the dielectric constant: only dielectric layers have a loss tangent,
            // and all other layers give null.
            if (layer is ICMP_DielectricLayer l)
                return l.GetLossTangent();

            return null;
        }

        /// <summary>
        /// Enumerates sub stacks found in layer stack.
        /// </summary>
        public static IEnumerable<ICMP_SubStack> GetAllSubstacks(this ICMP_LayerStack layerStack,
            Predicate<ICMP_SubStack> acceptFunc = null)
        {
            // The count is re-read on every pass. Iteration is lazy, so nothing runs until the
            // sequence is enumerated, and the predicate is then applied to each substack.
            for (var i = 0; i < layerStack.GetSubStackCount(); ++i)
            {
                var substack = layerStack.GetSubStack(i);

                if (acceptFunc is null || acceptFunc(substack))
                {
                    yield return substack;
                }
            }
        }

        /// <summary>
        /// Enumerates physical layers found in layer stack.
        /// </summary>
        public static IEnumerable<ICMP_PhysicalLayer> GetAllPhysicalLayers(this ICMP_LayerStack layerStack,
            Predicate<ICMP_PhysicalLayer> acceptFunc = null)
        {
            // Layers come out substack by substack in stack order, then in layer order within each
            // substack; a null predicate accepts every layer.
            for (var i = 0; i < layerStack.GetSubStackCount(); ++i)
            {
                ICMP_SubStack subStack = layerStack.GetSubStack(i);

                for (var j = 0; j < subStack.GetLayerCount(); ++j)
                {
                    ICMP_PhysicalLayer layer = subStack.GetLayer(j);

                    if (acceptFunc is null || acceptFunc(layer))
                    {
                        yield return layer;
                    }
                }
            }
        }

        /// <summary>
        /// Extract a parent substack index from the substack object.
        /// </summary>
        public static int GetSubstackIndex(this ICMP_SubStack substack)
        {
            // A substack whose parent is not a layer stack, or that is not found among its
            // parent's substacks, gives -1. The comparison is by reference on interface types, so
            // the first position holding the same object wins.
            if (substack.GetParentObject() is ICMP_LayerStack layerStack)
            {
                for (int loop = 0; loop < layerStack.GetSubStackCount(); ++loop)
                {
                    if (layerStack.GetSubStack(loop) == substack)
                        return loop;
                }
            }

            return -1;
        }

        /// <summary>
        /// Get GUID string associated with layer type.
        /// </summary>
        public static string GetLayerTypeGuid(this ICMP_PhysicalLayer layer)
        {
            // Maps the layer kind to a fixed GUID string. Conductive layers split further into
            // non-plane and plane by GetIsPlane. Dielectric and cover share one GUID, and any kind
            // not listed falls to the default GUID.
            switch (layer.GetLayerKind())
            {
                case TCMP_LayerKind.Conductive:
                {
                    var l = layer as ICMP_ConductiveLayer;
                    if (!l.GetIsPlane())
                    {
                        return "{F4ECCD87-2CFB-4F37-BE50-4F3A272B4D01}";
                    }

                    return "{F59FAB94-C5ED-467D-94CD-F60A323C5D5B}";
                }
                case TCMP_LayerKind.Dielectric:
                case TCMP_LayerKind.Cover:
                    return "{56EB1CA5-014A-4387-A43E-1485F44F081E}";
                case TCMP_LayerKind.LAYER_KIND_DRILL:
                    return "{136C62EF-1FA6-4897-AE71-7E797B632B92}";
                case TCMP_LayerKind.SolderMask:
                    return "{1A79611A-039D-4D40-A204-53C26C50F8B5}";
                case TCMP_LayerKind.PasteMask:
                    return "{7B384237-13D8-4318-8BCB-ACCD8D9A51E7}";
                case TCMP_LayerKind.SilkScreen:
                    return "{E6A36257-B90F-45E5-9F8D-A213ECDB687C}";
                case TCMP_LayerKind.LAYER_KIND_SURFACE_FINISH:
                    return "{C7EF040E-8D00-490B-B00C-A7E7823FF174}";
                default:
                    return "{DAA9ECCC-0064-462D-854E-0B9E829EF563}";
            }
        }

        /// <summary>
        /// Get name of layer type. 
        /// </summary>
        public static string GetLayerTypeName(this ICMP_PhysicalLayer layer)
        {
            // The type name is looked up from the GUID, so this method follows the same kind
            // mapping as GetLayerTypeGuid.
            string layerType = layer.GetLayerTypeGuid();

            return Helpers.LsmHelper.GetLayerTypeName(layerType);
        }

        /// <summary>
        /// Enumerates objects found in object list.
        /// </summary>
        public static IEnumerable<ICMP_Object> AsEnumerable(this ICMP_ObjectList objectList)
        {
            // The count is taken once before the loop, so the sequence covers only the items
            // present when enumeration starts.
            int objectCount = objectList.GetCount();

            for (var i = 0; i < objectCount; ++i)
            {
                yield return objectList.Get(i);
            }
        }

        /// <summary>
        /// Enumerates group objects.
        /// </summary>
        public static IEnumerable<ICMP_Primitive> GetGroupObjects(this ICMP_Group group,
            Predicate<ICMP_Primitive> acceptFunc = null)
        {
            // Yields the group's primitives in list order, filtered by the optional predicate.
            ICMP_PrimitiveList primList = group.GetPrimitives();
            int primCount = primList.GetCount();

            for (var i = 0; i < primCount; ++i)
            {
                ICMP_Primitive prim = primList.Get(i);

                if (acceptFunc is null || acceptFunc(prim))
                {
                    yield return prim;
                }
            }
        }

        /// <summary>
        /// Enumerates board objects.
        /// </summary>
        public static IEnumerable<ICMP_Primitive> GetBoardObjects(this ICMP_Board board,
            Predicate<ICMP_Primitive> acceptFunc = null)
        {
            // Same walk as for groups, over the board's own primitive list.
            ICMP_PrimitiveList primList = board.GetPrimitives();
            int primCount = primList.GetCount();

            for (var i = 0; i < primCount; ++i)
            {
                ICMP_Primitive prim = primList.Get(i);

                if (acceptFunc is null || acceptFunc(prim))
                {
                    yield return prim;
                }
            }
        }

        /// <summary>
        /// Enumerates board objects of target kind.
        /// </summary>
        public static IEnumerable<ICMP_Primitive> GetBoardObjects(this ICMP_Board board, string objectKind)
        {
            // Keeps only primitives whose object kind equals the given string exactly, using
            // case-sensitive string equality.
            return board.GetBoardObjects(p => p.GetObjectKind() == objectKind);
        }

        /// <summary>
        /// Enumerates component parameters.
        /// </summary>
        public static IEnumerable<ComponentParameter> GetComponentParameters(this ICMP_Component comp)
        {
            // Each index gives one name and value pair. Nothing is filtered, so a duplicated name
            // appears once per entry.
            ICMP_ParameterList paramList = comp.GetParameters();
            int classCount = paramList.GetCount();

            for (var i = 0; i < classCount; ++i)
            {
                var name = paramList.GetName(i);
                var value = paramList.GetValue(i);

                yield return new ComponentParameter { Name = name, Value = value };
            }
        }

        /// <summary>
        /// Returns the name of the layer. If the begin and end layers are the same returns them, not the range.
        /// </summary>
        public static string GetLayerName(this ICMP_Primitive prim)
        {
            // Start and end are compared by reference. The same layer gives its name, e.g. "Top",
            // and different layers give "Top-Bottom". Both null gives null, and a single null
            // leaves that side empty, as in "-Bottom".
            ICMP_Layer startLayer = prim.GetStartLayer();
            ICMP_Layer endLayer = prim.GetEndLayer();

            if (startLayer == endLayer)
            {
                return startLayer?.GetName();
            }
            else
            {
                return startLayer?.GetName() + "-" + endLayer?.GetName();
            }
        }

        /// <summary>
        /// Check if Bounding Rectangle is empty.
        /// </summary>
        public static bool IsEmpty(this TCMP_Rect rect)
        {
            // Only the X extent is checked: MinX 5 with MaxX 5 counts as empty whatever the Y
            // values are.
            return rect.MinX >= rect.MaxX;
        }

        /// <summary>
        /// X-size of Bounding Rectangle.
        /// </summary>
        public static double GetSizeX(this TCMP_Rect rect)
        {
            // Empty or inverted rectangles report 0, so MinX 10 with MaxX 2 gives 0 rather than
            // -8.
            if (rect.IsEmpty())
                return 0;

            return rect.MaxX - rect.MinX;
        }

        /// <summary>
        /// Y-size of Bounding Rectangle.
        /// </summary>
        public static double GetSizeY(this TCMP_Rect rect)
        {
            // Emptiness is judged on X, so a rectangle with valid Y values but MinX >= MaxX also
            // gives 0 here.
            if (rect.IsEmpty())
                return 0;

            return rect.MaxY - rect.MinY;
        }

        /// <summary>
        /// Full name of pad with component name and array designator.
        /// </summary>
        public static string GetFullName(this ICMP_Pad pad)
        {
            // Pads owned by a component and having a name are prefixed with the designator, so U1
            // and 3 give "U1-3". Free pads and pads with empty names return the pad name
            // unchanged.
            if (pad.GetParentObject() is ICMP_Component comp && !string.IsNullOrEmpty(pad.GetName()))
            {
                return comp.GetDesignator().GetStr() + "-" + pad.GetName();
            }

            return pad.GetName();
        }

        /// <summary>
        /// Shape kind of stack geometry.
        /// </summary>
        public static string GetShapeName(this ICMP_StackGeometry stackGeometry)
        {
            // A null geometry and a missing shape both give "No shape" rather than null.
            return stackGeometry?.GetShape()?.GetGeometryKind() ?? "No shape";
        }

        /// <summary>
        /// X-size of shape.
        /// </summary>
        public static double GetShapeSizeX(this ICMP_StackGeometry stackGeometry)
        {
            // Circles use their diameter, so radius 5 gives 10. Rectangles use their own X size,
            // and any other shape falls back to the X size of its bounding rectangle.
            var shape = stackGeometry?.GetShape();
            if (shape is null)
                return 0;

            if (shape is ICMP_CircleGeometry circle)
            {
                return circle.GetRadius() * 2;
            }

            if (shape is ICMP_RectGeometry rect)
            {
                return rect.GetSizeX();
            }

            return shape.GetBoundingRect().GetSizeX();
        }

        /// <summary>
        /// Y-size of shape.
        /// </summary>
        public static double GetShapeSizeY(this ICMP_StackGeometry stackGeometry)
        {
            // Same cases as the X size with Y in place of X, so a circle gives the same diameter
            // on both axes.
            var shape = stackGeometry?.GetShape();
            if (shape is null)
                return 0;

            if (shape is ICMP_CircleGeometry circle)
            {
                return circle.GetRadius() * 2;
            }

            if (shape is ICMP_RectGeometry rect)
            {
                return rect.GetSizeY();
            }

            return shape.GetBoundingRect().GetSizeY();
        }

        /// <summary>
        /// Size of hole
        /// </summary>
        public static double GetHoleSize(this ICMP_StackGeometry stackGeometry)
        {
            // No hole gives 0. A circular hole gives its diameter, while rectangles and other
            // shapes give their Y size, either directly or from the bounding rectangle.
            var hole = stackGeometry?.GetHole();
            if (hole is null)
                return 0;

            if (hole is ICMP_CircleGeometry circle)
            {
                return circle.GetRadius() * 2;
            }

            if (hole is ICMP_RectGeometry rect)
            {
                return rect.GetSizeY();
            }
            
            return hole.GetBoundingRect().GetSizeY();
        }

        /// <summary>
        /// Get text describing the component.
        /// </summary>
        public static string GetDisplayText(this ICMP_Component comp)
        {
            // Designator R5 on layer Top gives "R5" on "Top", with the quotes included in the
            // text.
            return $"\"{comp.GetDesignator().GetStr()}\" on \"{comp.GetLayerName()}\"";
        }

        /// <summary>
        /// Get text describing the pad.
        /// </summary>
        public static string GetDisplayText(this ICMP_Pad pad)
        {
            // Quotes the full pad name, e.g. "U1-3" when the pad belongs to a component.
            return $"\"{pad.GetFullName()}\"";
        }

        /// <summary>
        /// Get value of component parameter
        /// </summary>
        public static string GetParameterValue(this ICMP_Component comp, string paramName)
        {
            ICMP_ParameterList paramList = comp.GetParameters();
            // Existence is checked first, so an absent parameter gives null instead of calling
            // GetValueByName with a missing name.
            if (paramList.Exists(paramName))
                return paramList.GetValueByName(paramName);

            return null;
        }

        /// <summary>
        /// Get absolute location of primitive on board.
        /// </summary>
        public static TCMP_Point GetAbsLocation(this ICMP_Primitive prim)
        {
            // The parent's GetWorldPoint maps the child's location into board coordinates; a
            // primitive whose parent is not a primitive returns its location unchanged.
            if (prim.GetParentObject() is ICMP_Primitive parentPrim)
            {
                return parentPrim.GetWorldPoint(prim.GetLocation());
            }

            return prim.GetLocation();
        }

        /// <summary>
        /// Get absolute rotation of primitive on board.
        /// </summary>
        public static double GetAbsRotation(this ICMP_Primitive prim)
        {
            // Rotation follows the same rule: the parent's GetWorldRotation combines its rotation
            // with the child's, and otherwise the primitive's own rotation is returned.
            if (prim.GetParentObject() is ICMP_Primitive parentPrim)
            {
                return parentPrim.GetWorldRotation(prim.GetRotation());
            }

            return prim.GetRotation();
        }
    }
}
