/*
 * Exposes a native face-loop traverser, reached through UnmanagedObject, as a typed enumerator of
 * BoundaryLoop values.
 */
using System;
using Teigha.Runtime;
using System.Collections;
using System.Collections.Generic;

namespace Teigha.BoundaryRepresentation
{
  public sealed partial class FaceLoopEnumerator : EnumeratorBase, IEnumerator<BoundaryLoop>
  {
    /// <summary>
    /// Reinterprets the stored handle as a typed native pointer without copying anything.
    /// </summary>
    internal unsafe OdBrFaceLoopTraverser* GetImpObj() { return (OdBrFaceLoopTraverser*)((IntPtr)UnmanagedObject).ToPointer(); }

    protected sealed override object IEnumeratorCurrent => Current;
  }
}
