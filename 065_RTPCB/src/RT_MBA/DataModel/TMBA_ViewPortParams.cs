/*
 * Value struct holding a matrix, a vector, a float, an int and three float fields. Sequential
 * layout with 8-byte packing keeps the field order and alignment fixed for native callers.
 */
using System.Runtime.InteropServices;
using F3Dutils;

namespace RT_MBA.DataModel;

[StructLayout(LayoutKind.Sequential, Pack = 8)]
public struct TMBA_ViewPortParams {
    public TMat4 OptionalTransformMatrix;
    public TVec3 OptionalVecParam;
    public float OptionalDblParam;
    public int OptionalIntParam;
    public float OptionalColorParam1;
    public float OptionalColorParam2;
    public float OptionalColorParam3;
};
