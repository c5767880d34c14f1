/*
 * Moves a schematic parameter off any visible neighbour it overlaps, and maps workspace parameter
 * kinds to schematic parameter types. RepositionParameter collects obstacle rectangles from the
 * owner: its body, its visible designator and comment or a sheet symbol's visible file name and
 * sheet name, and every other visible first-level parameter. It sorts them along the one direction
 * the parameter may move, then makes a single pass that shifts the parameter past each rectangle
 * it still touches. The document's snap grid is required, so a parameter outside a document is
 * left where it is.
 */
namespace Melnotro.Sch.DataModel.EngineObjects.Utils;

using Melnotro.Sch.Base;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Basic;
using SCHInterfaces;

/// <summary>
/// Provides convenient methods for working with parameters.
/// </summary>
public static class SchParameterUtils
{
    /// <summary>
    /// Places the parameter somewhere near its owner component.
    /// <para>
    /// If the parameter belongs to a pin, or has no graphical owner, then nothing happens.
    /// </para>
    /// </summary>
    /// <param name="parameter">The parameter</param>
    /// <param name="considerNonParameters">
    /// If <see langword="true"/>, then non-parameter graphical objects will be considered for overlapping when repositioning the parameter.
    /// </param>
    public static void RepositionParameter(SchParameter parameter, bool considerNonParameters = true)
    {
        if (parameter.Container is SchPin)
        {
            return;
        }

        // Falls back to the container itself when no owner component is found, so parameters of
        // other graphical containers are handled too.
        var component =
            parameter.GetOwnerComponent() ?? parameter.Container as IGraphicalObject;

        if (component == null)
        {
            return;
        }

        var brParameter = parameter.GetState_OwnBoundingRectangle();

        var doc = parameter.GetOwnerDocumentExt();

        if (doc == null)
        {
            return;
        }

        // Every new coordinate computed below is snapped to this grid.
        var gridSize = doc.GetState_SnapGridSize();

        var overlapRects = new List<TCoordRect>();

        if (considerNonParameters)
        {
            // One rectangle for the owner's body, built from everything except rectangles,
            // parameters, sheet entries, sheet file names, sheet names and hidden objects; the
            // visible labels are added separately below.
            var brNonParameters = new BoundingRectangle.BrExcludeObjectSetAndHiddenObjects(
                component,
                new Rt_Schematic.TObjectSet([Rt_Schematic.TObjectId.eRectangle, Rt_Schematic.TObjectId.eParameter, Rt_Schematic.TObjectId.eSheetEntry, Rt_Schematic.TObjectId.eSheetFileName, Rt_Schematic.TObjectId.eSheetName])
            );

            overlapRects.Add(brNonParameters.Calculate());

            if (component is SchComponent schComponent)
            {
                var designator = schComponent.GetState_Designator();

                // The parameter being moved may itself be the designator or comment; the reference
                // comparison keeps it from counting as its own obstacle.
                if (!designator.GetState_IsHidden() && parameter != designator)
                {
                    overlapRects.Add(designator.GetState_OwnBoundingRectangle());
                }

                var comment = schComponent.GetState_Comment();

                if (!comment.GetState_IsHidden() && parameter != comment)
                {
                    overlapRects.Add(comment.GetState_OwnBoundingRectangle());
                }
            }
            else
            {
                if (component is SchSheetSymbol sheetSymbol)
                {
                    var sheetFileName = sheetSymbol.GetState_SchSheetFileName();

                    if (!sheetFileName.GetState_IsHidden())
                    {
                        overlapRects.Add(sheetFileName.BoundingRectangle());
                    }

                    var sheetName = sheetSymbol.GetState_SchSheetName();

                    if (!sheetName.GetState_IsHidden())
                    {
                        overlapRects.Add(sheetName.BoundingRectangle());
                    }
                }
            }
        }

        // Sibling parameters come from the owner's first level only, and hidden ones take no
        // space.
        foreach (var existingParameter in SchIterator.GetObjects<ISchParameter>(component, RT_SchDataModel.TLookupDepth.eLookupFirstLevel, Rt_Schematic.TObjectId.eParameter))
        {
            if (!existingParameter.GetState_IsHidden() && parameter != existingParameter)
            {
                var brExistingParameter = existingParameter.GetState_OwnBoundingRectangle();

                overlapRects.Add(brExistingParameter);
            }
        }

        Func<TCoordRect, int> getNewX;
        Func<TCoordRect, int> getNewY;

        // Horizontal text (0° or 180°) only moves down, so rectangles are sorted by Bottom,
        // highest first; e.g. a touching rectangle with Bottom 100, parameter YSize 30 and grid 10
        // gives new Y = snap(70) = 70 while X is kept.
        if (parameter.GetState_Orientation() == Rt_Schematic.TRotationBy90.eRotate0 ||
            parameter.GetState_Orientation() == Rt_Schematic.TRotationBy90.eRotate180)
        {
            overlapRects.Sort((r1, r2) => r2.Bottom - r1.Bottom);

            getNewX = other => parameter.GetState_Location().X;
            getNewY = other =>
                GeomUtils.SnapToGrid(other.Bottom - parameter.GetState_YSize(), gridSize);
        }
        else
        {
            // Vertical text moves right instead, with rectangles sorted by Right ascending and the
            // parameter's YSize used as its horizontal extent; Right 200 with YSize 30 gives X =
            // snap(230).
            overlapRects.Sort((r1, r2) => r1.Right - r2.Right);

            getNewX = other => GeomUtils.SnapToGrid(other.Right + parameter.GetState_YSize(), gridSize);
            getNewY = other => parameter.GetState_Location().Y;
        }

        foreach (var overlapRect in overlapRects)
        {
            // The touch test uses the rectangle shrunk by one unit on each axis, while the new
            // position is computed from the full rectangle.
            var rectToTouch = GeometryUtils.DeflateRect(overlapRect, 1, 1);

            if (GeometryUtils.RectTouchRect(brParameter, rectToTouch))
            {
                var newX = getNewX(overlapRect);
                var newY = getNewY(overlapRect);

                parameter.MoveToXY(newX, newY);
                // Re-reading the bounds after a move makes later rectangles in the sorted list
                // test against the new position; rectangles already passed are not checked again.
                brParameter = parameter.GetState_OwnBoundingRectangle();
            }
        }
    }

    /// <summary>
    /// Converts workspace's <see cref="RT_Workspace.TParameterKind">parameter kind</see> to schematic's <see cref="Rt_Schematic.TParameterType">parameter type</see>.
    /// </summary>
    /// <exception cref="System.ArgumentOutOfRangeException"></exception>
    public static Rt_Schematic.TParameterType Convert(RT_Workspace.TParameterKind parameterKind) =>
        parameterKind switch
        {
            RT_Workspace.TParameterKind.UserDefined => Rt_Schematic.TParameterType.eParameterType_String,
            RT_Workspace.TParameterKind.Template => Rt_Schematic.TParameterType.eTypeTemplate,
            RT_Workspace.TParameterKind.Device => Rt_Schematic.TParameterType.eTypeUndefined,
            RT_Workspace.TParameterKind.Component => Rt_Schematic.TParameterType.eTypeComponent,

            _ => throw new ArgumentOutOfRangeException($"Unhandled value for parameter kind: {parameterKind}")
        };
}
