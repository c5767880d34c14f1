/*
 * Lists connection points, each as a pair of a unique id and a point.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;

#nullable enable
namespace Melnotro.Har.Base.Design.Interfaces;

public interface IConnectLocations
{
    IEnumerable<(Layer2Id uniqueId, Point point)> GetConnectLocations();
}
