using System;

namespace SelsaRix.GarmeTia.JSONSerializer
{
    // This is a special marker attribute that can be added to a property or a filed in a class to tell the serializer that we do notser that property if the value is null
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class NonNullSerializedAttribute : Attribute
    {
        /// <summary>
        /// Marker only; it carries no state, so any null-skipping lives in the serializer that
        /// checks for it.
        /// </summary>
        public NonNullSerializedAttribute() { }
    }
}
