/*
 * Holds a project parameter's name and value as plain strings, and its setters change only these
 * fields.
 */
using Melnotro.VariantManager.Contracts.Integration;

namespace Melnotro.VariantManager.IppIntegration.Adapters
{
    internal class ProjectParameterAdapter : IProjectParameter
    {
        private string name;
        private string value;

        public ProjectParameterAdapter(string name, string value)
        {
            this.name = name;
            this.value = value;
        }

        public string GetState_Name()
        {
            return name;
        }

        public void SetState_Name(string name)
        {
            this.name = name;
        }

        public string GetState_Value()
        {
            return value;
        }

        public void SetState_Value(string value)
        {
            this.value = value;
        }
    }
}
