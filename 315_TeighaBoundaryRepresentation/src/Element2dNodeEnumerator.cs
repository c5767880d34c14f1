/*
 * Exposes a native 2D-element node traverser, reached through UnmanagedObject, as a typed
 * enumerator of Node values.
 */
using System;
using System.Collections.Generic;
using Teigha.Runtime;

namespace Teigha.BoundaryRepresentation
{
  [WrapperAttribute("AcBrElement2dNodeTraverser")]
  public sealed partial class Element2dNodeEnumerator : EnumeratorBase, IEnumerator<Node>
  {
      internal unsafe OdBrElement2dNodeTraverser* GetImpObj() { return (OdBrElement2dNodeTraverser*)((IntPtr)UnmanagedObject).ToPointer(); }

    /// <summary>
    /// The object-typed base member hands back the same value as the typed Current.
    /// </summary>
    protected sealed override object IEnumeratorCurrent => Current;
  }
}
