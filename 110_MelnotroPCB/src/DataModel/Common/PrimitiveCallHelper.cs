/*
 * Static hooks that cast a contained object to a primitive and run one operation on it:
 * invalidating connectivity, repositioning in the spatial tree, switching drawing on or off,
 * updating used layers or copying a union index.
 */
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.Common;

// non-wrapper class, we don't want to expose these in the wrapper directly
internal static class PrimitiveCallHelper
{
  public static void Call_ConnectivelyInValidate(ContainedObject p)
  {
    ((Primitive)p).ConnectivelyInValidate();
  }

  internal static void Call_RepositionInSpatialTree(ContainedObject p)
  {
    ((Primitive)p).RepositionInSpatialTree();
  }

  internal static void Call_ResetEnableDraw(ContainedObject p)
  {
    ((Primitive)p).SetEnableDraw(false);
  }

  internal static void Call_SetEnableDraw(ContainedObject p)
  {
    ((Primitive)p).SetEnableDraw(true);
  }

  internal static void Call_SetState_LayersUsed(Primitive p)
  {
    p.SetState_LayersUsed();
  }

  internal static void Call_SetUnionIndex(ContainedObject p)
  {
    if (p == null)
    {
      return;
    }
    var _Primitive = (Primitive)p;
    // A primitive owned by no component, dimension or coordinate keeps its union index and skips
    // the modify bracket.
    if (_Primitive.vComponent == null && _Primitive.vDimension == null && _Primitive.vCoordinate == null)
    {
      return;
    }
    // The finally block makes sure EndModify runs even when the assignment throws.
    _Primitive.BeginModify();
    try
    {
      // The component wins over the dimension, which wins over the coordinate; a primitive with
      // both a component and a dimension takes the component's index.
      if (_Primitive.vComponent != null)
      {
        _Primitive.UnionIndex = ((Primitive)_Primitive.vComponent).UnionIndex;
      }
      else if (_Primitive.vDimension != null)
      {
        _Primitive.UnionIndex = ((Primitive)_Primitive.vDimension).UnionIndex;
      }
      else if (_Primitive.vCoordinate != null)
      {
        _Primitive.UnionIndex = ((Primitive)_Primitive.vCoordinate).UnionIndex;
      }
    }
    finally
    {
      _Primitive.EndModify();
    }
  }
}
