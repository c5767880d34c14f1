using System.Linq;
using TeldeZa.Helpers;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    internal partial class TextChangesApplier
    {
        /// <summary>
        /// A component's designator and comment are its own texts, outside its group members; they
        /// are looked at first, then the texts the component holds.
        /// </summary>
        private IPCB_Text FindInParentComponent(string handle, object parentObject)
        {
            var comp = (IPCB_Component)parentObject;
            foreach (var text in new[] { comp.GetState_Name(), comp.GetState_Comment() })
            {
                if (text != null && PcbHandles.GetHandle(text) == handle)
                    return text;
            }

            return FindInParent<IPCB_Text>(handle, comp);
        }

        /// <summary>
        /// A dimension's texts are its children, named by their place in it.
        /// </summary>
        private IPCB_Text FindInParentDimension(string handle, object parentObject)
        {
            return FindInParent<IPCB_Text>(handle, (IPCB_Dimension)parentObject);
        }
    }
}
