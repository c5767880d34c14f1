/*
 * Exposes a native loop-edge traverser, reached through UnmanagedObject, as a typed enumerator of
 * Edge values.
 */
using System;
using Teigha.Runtime;
using System.Collections;
using System.Collections.Generic;

namespace Teigha.BoundaryRepresentation
{
  public sealed partial class LoopEdgeEnumerator : EnumeratorBase, IEnumerator<Edge>
  {
    internal unsafe OdBrLoopEdgeTraverser* GetImpObj() { return (OdBrLoopEdgeTraverser*)((IntPtr)UnmanagedObject).ToPointer(); }

    /// <summary>
    /// The object-typed base member returns the typed Current, boxed as object.
    /// </summary>
    protected sealed override object IEnumeratorCurrent => Current;
  }
}
