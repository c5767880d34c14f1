/*
 * Wraps a parameterless string delegate as an IStringFunction; GetString calls the stored callback
 * each time, so the value is computed on demand.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    using DXP;
    using DelphiObjects_Interfaces;
    
    using RT_Workspace;

    internal class StringFunction : IStringFunction
    {
        private readonly Callback callback;

        public StringFunction(Callback callback)
        {
            this.callback = callback;
        }

        public string GetString()
        {
            return this.callback();
        }

        public delegate string Callback();
    }
}
