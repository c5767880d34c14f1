/*
 * Generates a designator for a block object and writes it into its Designator property through the
 * deferred-change base. The object kind used to select the designator pattern depends on the
 * object's owner. The designator is then produced from the document and that pattern.
 */
using Melnotro.Designer.SystemDesign.Assistants.LogicalAssistants;
using Melnotro.Designer.SystemDesign.Interfaces.Preferences;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using System;
using System.ComponentModel.Composition;
using System.Linq.Expressions;

namespace Melnotro.Designer.SystemDesign.Commands.LogicalCommands
{
    public class GenModuleDesignatorCommand<T> : DeferredPropertyChangeCommand<T, string> where T : BlockObject
    {
        [Import]
        private IPrimitivesDefaultsSettingsService primitivesDefaultsSettings;

        public GenModuleDesignatorCommand(T module) : base(module) { }

        private T Module => Object;
        protected override Expression<Func<T, string>> Projection => m => m.Designator;

        protected override string GetNewValue()
        {
            var document = Module.Document;
            // An object owned by a VirtualModule uses the VirtualModuleEntry pattern; any other
            // owner uses the object's own Kind.
            var logicalObjectKind = Module.Owner is VirtualModule ? LogicalObjectKind.VirtualModuleEntry : Module.Kind;
            var designatorPattern = primitivesDefaultsSettings.GetDesignatorPattern(logicalObjectKind);

            return Generator.GenModuleDesignator(document, document, designatorPattern);
        }
    }
}
