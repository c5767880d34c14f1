/*
 * Abstract base for violations about a component template rather than a server component. It keeps
 * the template for subclasses and makes them supply a short description.
 */
using LibraryMigrator.Contracts.Violations;
using LibraryMigrator.Engine.ComponentTemplateManager.Types;

namespace LibraryMigrator.Engine.Violations
{
    public abstract class ViolationComponentTemplateBase : ViolationBase
    {
        protected ComponentTemplate ComponentTemplate { get; }

        /// <summary>
        /// Declared here so that every template violation must give its own short text.
        /// </summary>
        public abstract string ShortDescription { get; }

        public ViolationComponentTemplateBase(ComponentTemplate componentTemplate, ViolationLevel? level)
            : base(level)
        {
            ComponentTemplate = componentTemplate;
        }
    }
}
