using System;

namespace Melnotro.Controls.Wpf.Resources
{
    /// <summary>
    /// Marks a static property as filled from a theme resource: <see cref="Key"/> names the resource,
    /// <see cref="ResourceLocator"/> is the component path of the dictionary that holds it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class ResourceIdAttribute : Attribute
    {
        public ResourceIdAttribute(string key, string resourceLocator)
        {
            Key = key;
            ResourceLocator = resourceLocator;
        }

        public string Key { get; }

        public string ResourceLocator { get; }
    }
}
