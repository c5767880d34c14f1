/*
 * Exposes a native shell-face traverser, reached through UnmanagedObject, as a typed enumerator of
 * Face values.
 */
using System;
using Teigha.Runtime;
using System.Collections;
using System.Collections.Generic;

namespace Teigha.BoundaryRepresentation
{
  public sealed partial class ShellFaceEnumerator : EnumeratorBase, IEnumerator<Face>
  {
    /// <summary>
    /// Reinterprets the stored handle as a typed native pointer without copying anything.
    /// </summary>
    internal unsafe OdBrShellFaceTraverser* GetImpObj() { return (OdBrShellFaceTraverser*)((IntPtr)UnmanagedObject).ToPointer(); }

    protected sealed override object IEnumeratorCurrent => Current;
  }
}
