/*
 * A fixed, indexable list of full components that COM callers read by count and position.
 */
using RT_PCB;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Melnotro.PCB.FullComponents
{
    /// <summary>
    /// Contains list of full components for selected board and all configurations.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class FullComponentList : IPCB_FullComponentList
    {
        private readonly IPCB_FullComponent[] _components;
    
        public FullComponentList(List<IPCB_FullComponent> componentList)
        {
            // ToArray copies the references, so later changes to the caller's list do not alter
            // this one. An index outside 0..Count-1 makes GetItem throw.
            _components = componentList.ToArray();
        }

        public int GetCount()
        {
            return _components.Length;
        }

        public IPCB_FullComponent GetItem(int index)
        {
            return _components[index];
        }
   }
}
