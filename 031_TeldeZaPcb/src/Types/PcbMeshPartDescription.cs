/*
 * Wraps a component body and one of its mesh parts, giving a handle, name, DRC flag and opacity
 * read from the body by part name.
 */
using RT_PCB;
using RT_PCB3DInterface;
using PCBInterfaces;

namespace TeldeZa.Pcb.Types
{
    internal class PcbMeshPartDescription
    {
        public IPCB_ComponentBody? ComponentBody { get; set; }
        public IPCB_MeshPart? MeshPart { get; set; }

        public string? GetHandle()
        {
            // String concatenation turns null parts into empty text, so the result always contains
            // "-". A missing body with part "P1" gives "-P1".
            return ComponentBody?.GetModel()?.GetFileName() + "-" + MeshPart?.GetState_Name();
        }

        public string? GetName()
        {
            return MeshPart?.GetState_Name();
        }

        public bool GetDRCEnabled()
        {
            // Bodies that do not implement IPCB_ComponentBody2 give false here and opacity 0
            // below.
            if (ComponentBody is not IPCB_ComponentBody2 meshPartBody)
            {
                return false;
            }

            return meshPartBody.GetPartDRCEnabled(GetName());
        }

        public float GetOpacity()
        {
            if (ComponentBody is not IPCB_ComponentBody2 meshPartBody)
            {
                return 0;
            }

            return meshPartBody.GetPartOpacity(GetName());
        }
    }
}
