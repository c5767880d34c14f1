/*
 * Declares internal contracts for objects that expose an integer bounding rectangle or an Id.
 */
using System;
using PDNAnalyzer.Contracts.DataModel.Primitives;

namespace PDNAnalyzer.DataModel.Primitives
{
    internal interface IGetBounds
    {
        IntPointBoundRect GetBounds();
    }
    internal interface IObjectWithId
    {
        Int32 Id { get; }
    }
}
