using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// A server module's process control: the depth of the editing processes under way, one level
    /// per PreProcess until its PostProcess.
    /// </summary>
    public class ProcessControl : IProcessControl
    {
        private int depth;

        public void PreProcess(object argContext, string argParameters)
        {
            depth++;
        }

        public void PostProcess(object argContext, string argParameters)
        {
            if (depth > 0)
            {
                depth--;
            }
        }

        public int GetProcessDepth() => depth;
    }
}
