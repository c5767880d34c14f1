using Rt_EDMS;

namespace VaultExplorer.Common.Entities.SDK
{
    /// <summary>
    /// A vault parameter the explorer builds itself (from a search hit) to hand to the vault's
    /// records: name, value, type GUID, value as a number and whether it is a system parameter.
    /// </summary>
    public class EDM_Parameter : IEDM_Parameter
    {
        private readonly string name;
        private readonly string value;
        private string parameterType;
        private double realValue;

        public EDM_Parameter(string name, string value)
        {
            this.name = name;
            this.value = value;
        }

        public bool IsSystemParameter { get; private set; }

        public string GetParameterName() => name;

        public string GetParameterValue() => value;

        public string GetParameterType() => parameterType;

        public double GetParameterRealValue() => realValue;

        public void SetParameterType(string argValue) => parameterType = argValue;

        public void SetParameterRealValue(double argValue) => realValue = argValue;

        public void SetIsSystemParameter(bool argValue) => IsSystemParameter = argValue;
    }
}
