/*
 * Exposes an object's canvas sub-objects, either one looked up by id, possibly null, or all of
 * them.
 */
using System.Collections.Generic;
using Melnotro.Sch.Layer2Base.Design;

#nullable enable
namespace Melnotro.Har.Base.Design.Interfaces;

public interface IComplexObject<out T> where T : CoreCanvasObject
{
    T? GetSubObject(Layer2Id subObjectId);

    IEnumerable<T> GetSubObjects();
}
