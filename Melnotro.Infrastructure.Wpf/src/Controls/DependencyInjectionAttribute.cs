using System;

namespace Melnotro.Infrastructure.Wpf.Controls
{
    /// <summary>
    /// Marks a property of a <see cref="DIControl"/> that the control takes from the DI container
    /// of its element tree (the service registered for the property's type) while the property is
    /// not set or bound by the control's user. A required one must be there for the control to run.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public sealed class DependencyInjectionAttribute : Attribute
    {
        public DependencyInjectionAttribute(bool required)
        {
            Required = required;
        }

        public bool Required { get; }
    }
}
