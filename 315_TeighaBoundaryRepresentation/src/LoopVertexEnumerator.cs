/*
 * Exposes a native loop-vertex traverser, reached through UnmanagedObject, as a typed enumerator
 * of Vertex values.
 */
using System;
using Teigha.Runtime;
using System.Collections;
using System.Collections.Generic;

namespace Teigha.BoundaryRepresentation
{
  public sealed partial class LoopVertexEnumerator : EnumeratorBase, IEnumerator<Vertex>
  {
    /// <summary>
    /// Converts the stored handle to IntPtr and then to the typed native pointer.
    /// </summary>
    internal unsafe OdBrLoopVertexTraverser* GetImpObj() { return (OdBrLoopVertexTraverser*)((IntPtr)UnmanagedObject).ToPointer(); }

    protected sealed override object IEnumeratorCurrent => Current;
  }
}
