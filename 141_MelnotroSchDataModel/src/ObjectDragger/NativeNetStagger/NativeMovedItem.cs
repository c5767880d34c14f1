/*
 * Makes a wire follow a hot spot during a drag. Each Update call reads the hot spot's current
 * location and either places the vertex at VertexIndex on it or shifts every vertex of the wire by
 * the same offset, so that this vertex lands on it. Wires that report being schematic block
 * objects are left unchanged. The wire and hot spot array are held by reference, so each call acts
 * on their current state.
 */
using Melnotro.Sch.DataModel.Interfaces;
using RT_ClientServerInterface;

using RT_Basic = rt_basic;

namespace Melnotro.Sch.DataModel.ObjectDragger.NativeNetStagger;

public class NativeMovedItem : IDraggedItem
{
    public SCHInterfaces.IWire WireToBeChanged { get; }
    public int VertexToBeChangedIndex { get; }
    public bool WasReset { get; }

    private readonly SCHInterfaces.IHotSpotArray hotSpotArray;
    private readonly int hotSpotIndex;
    private readonly bool moveWire;

    public int VertexIndex { get; }

    public NativeMovedItem(SCHInterfaces.IWire wireToBeChanged, int vertexIndex,
        SCHInterfaces.IHotSpotArray hotSpotArray, int hotSpotIndex, bool moveWire)
    {
        WireToBeChanged = wireToBeChanged;
        VertexIndex = vertexIndex;
        this.hotSpotArray = hotSpotArray;
        this.hotSpotIndex = hotSpotIndex;
        this.moveWire = moveWire;
    }

    public void Update()
    {
        if (WireToBeChanged.GetState_IsSchematicBlockObject())
        {
            return;
        }
        
        // The hot spot is read again on every call, so repeated calls track it as it moves.
        var hotSpot = hotSpotArray.GetState_HotSpot(hotSpotIndex);
        if (moveWire)
        {
            // The offset is measured at VertexIndex. For example, a vertex at (10,20) and a hot
            // spot at (30,25) give an offset of (20,5), which is then added to every vertex.
            int offsetX = hotSpot.X - WireToBeChanged.GetState_Vertex(VertexIndex).X;
            int offsetY = hotSpot.Y - WireToBeChanged.GetState_Vertex(VertexIndex).Y;
            // Indices run from 1 to the vertex count inclusive, so vertices are addressed 1-based
            // here.
            for (int i = 1, moveover = WireToBeChanged.GetState_VerticesCount(); i <= moveover; i++)
            {
                // hotSpot is reused as a scratch variable for each vertex. The offset was already
                // computed, so overwriting it does no harm.
                hotSpot = WireToBeChanged.GetState_Vertex(i);
                hotSpot.X = hotSpot.X + offsetX;
                hotSpot.Y = hotSpot.Y + offsetY;
                WireToBeChanged.SetState_Vertex(i, hotSpot);
            }
        }
        else
        {
            WireToBeChanged.SetState_Vertex(VertexIndex, hotSpot);
        }
    }
}
