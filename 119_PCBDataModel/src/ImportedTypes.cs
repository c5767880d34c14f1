// Types that files of this part import by `using static`, and of which they use nothing; declared
// here, empty, so that those directives resolve.

namespace RT_PCB
{
    // using static RT_PCB.Constants (PCBDataModel/Interfaces/LayerObj/IPCBDM_BoardLayerStack.cs)
    internal static class Constants
    {
    }
}
