using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;
using Rt_Schematic;

using System.Collections.Generic;

namespace Melnotro.Sch.Layer2Base.Router;

/// <summary>
/// Schematic diagram interface.
/// </summary>
public interface IRouteCanvas
{
    /// <summary>
    /// Gets minimal grid size.
    /// </summary>
    int Grid { get; }

    /// <summary>
    /// Gets the minimal X coordinate.
    /// </summary>
    int MinX { get; }

    /// <summary>
    /// Gets the maximum X coordinate.
    /// </summary>
    int MaxX { get; }

    /// <summary>
    /// Gets the minimum Y coordinate.
    /// </summary>
    int MinY { get; }

    /// <summary>
    /// Gets the maximum Y coordinate.
    /// </summary>
    int MaxY { get; }

    /// <summary>
    /// Checks the coordinates in range of diagram.
    /// </summary>
    /// <param name="x">The X coordinate.</param>
    /// <param name="y">The Y coordinate.</param>
    /// <returns>
    /// True - coordinate in range, False - otherwise.
    /// </returns>
    bool IsInRange(int x, int y);
}

/// <summary>
/// Router interface.
/// </summary>
public interface IRouter
{
    /// <summary>
    /// Routes network.
    /// </summary>
    void Route();

    /// <summary>
    /// Creates route between the endpoints - pins or ports
    /// </summary>
    /// <param name="srcLocation">Start location</param>
    /// <param name="srcOrientation">Start orientation</param>
    /// <param name="dstLocation">End location</param>
    /// <param name="dstOrientation">End orientation</param>
    /// <param name="connectionType"><see cref="Rt_Schematic.TObjectId"/></param>
    List<Point> CreateRoute(Point srcLocation, Orientations srcOrientation,
                            Point dstLocation, Orientations dstOrientation,
                            TObjectId connectionType);

    /// <summary>
    /// Registers transformed objects to apply router function
    /// </summary>
    /// <param name="id">Object <see cref="Layer2Id"/></param>
    void RegisterTransformedObject(Layer2Id id);
}
