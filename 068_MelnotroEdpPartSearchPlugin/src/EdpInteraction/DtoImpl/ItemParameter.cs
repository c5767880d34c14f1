/*
 * Holds a parameter's name, value and unit, fixed at construction, for the host to read back.
 */
namespace Melnotro.Edp.PartSearch.Plugin.EdpInteraction.DtoImpl
{
    /// <summary>A part's parameter as the host reads it: name, value and unit.</summary>
    internal sealed class ItemParameter : Rt_MelnotroLibrary.IItemParameter
    {
        private readonly string name;
        private readonly string value;
        private readonly string unit;

        public ItemParameter(string name, string value, string unit = null)
        {
            this.name = name;
            this.value = value;
            this.unit = unit;
        }

        public string GetState_Name() => name;

        public string GetState_Value() => value;

        /// <summary>
        /// A missing unit reads as an empty string, never null, while name and value are returned
        /// as given, even when null.
        /// </summary>
        public string GetState_Unit() => unit ?? string.Empty;
    }
}
