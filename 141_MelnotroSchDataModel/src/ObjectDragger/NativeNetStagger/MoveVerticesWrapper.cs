/*
 * Pairs a wire with a list of (int, location) tuples, storing both exactly as the constructor
 * receives them and checking neither.
 */
using SCHInterfaces;
using System.Collections.Generic;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.Interfaces;

using RT_Basic = rt_basic;

namespace Melnotro.Sch.DataModel.ObjectDragger.NativeNetStagger;

public class MoveVerticesWrapper
{
    public IWire WireToBeChanged { get; }
    /// <summary>
    /// The list reference is shared with the caller, so later changes made through either side are
    /// visible to both.
    /// </summary>
    public List<(int, RT_Basic.TLocation)>  MoveVertexList { get; }

    public MoveVerticesWrapper(IWire wireToBeChanged, List<(int, RT_Basic.TLocation)> moveVertexList)
    {
        MoveVertexList = moveVertexList;
        WireToBeChanged = wireToBeChanged;
    }
}
