/*
 * Exposes a native mesh-element traverser, reached through UnmanagedObject, as a typed enumerator
 * of Element2d values.
 */
using System;
using Teigha.Runtime;
using System.Collections.Generic;

namespace Teigha.BoundaryRepresentation
{
  [WrapperAttribute("AcBrMesh2dElement2dTraverser")]
  public sealed partial class Mesh2dElement2dEnumerator : EnumeratorBase, IEnumerator<Element2d>
  {
    internal unsafe OdBrMesh2dElement2dTraverser* GetImpObj() { return (OdBrMesh2dElement2dTraverser*)((IntPtr)UnmanagedObject).ToPointer(); }

    /// <summary>
    /// The object-typed base member yields whatever the typed Current yields, so both views agree.
    /// </summary>
    protected sealed override object IEnumeratorCurrent => Current;
  }
}
