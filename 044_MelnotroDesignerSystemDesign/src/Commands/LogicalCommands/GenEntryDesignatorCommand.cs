/*
 * Generates the calculated designator for a module entry or a connection entry and applies it
 * through the deferred-change base. The generic command builds an EntryDesignatorGenerator from
 * its imported services on first use and asks it for the entry's value. The non-generic static
 * class picks the correct generic instantiation from the entry's runtime type.
 */
using Melnotro.Designer.SystemDesign.Assistants.LogicalAssistants;
using Melnotro.Designer.SystemDesign.Assistants.LogicalAssistants.Generators;
using Melnotro.Designer.SystemDesign.Interfaces.Preferences;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.ObjectPropertyAccession;
using Melnotro.Infrastructure.Validators;
using System;
using System.ComponentModel.Composition;
using System.Linq.Expressions;

namespace Melnotro.Designer.SystemDesign.Commands.LogicalCommands
{
    public class GenEntryDesignatorCommand<TEntry> : DeferredPropertyChangeCommand<TEntry, string> where TEntry : BaseEntry
    {
        [Import]
        private IPropertyAccessorProvider propertyAccessorProvider;
        [Import]
        private IValidationService validationService;
        [Import]
        private IPrimitivesDefaultsSettingsService primitivesDefaultsSettings;
        /// <summary>
        /// Created on the first GetNewValue call, after the [Import] fields have been filled, and
        /// then reused.
        /// </summary>
        private EntryDesignatorGenerator<TEntry> generator;

        public GenEntryDesignatorCommand(TEntry entry) : base(entry) { }

        private TEntry Entry => Object;
        /// <summary>
        /// The property written is CalculatedDesignator, not Designator.
        /// </summary>
        protected override Expression<Func<TEntry, string>> Projection => e => e.CalculatedDesignator;

        protected override string GetNewValue()
        {
            if (generator == null)
            {
                generator = new EntryDesignatorGenerator<TEntry>(propertyAccessorProvider, validationService, primitivesDefaultsSettings, false);
            }
            return generator.GenerateValue(Entry);
        }
    }

    static class GenEntryDesignatorCommand
    {
        /// <summary>
        /// Maps a ModuleEntry to GenEntryDesignatorCommand&lt;ModuleEntry&gt; and a ConnectionEntry
        /// to GenEntryDesignatorCommand&lt;ConnectionEntry&gt;; any other type throws
        /// NotImplementedException naming that type, and a null entry matches no case and fails at
        /// entry.GetType().
        /// </summary>
        internal static ICommand Create(BaseEntry entry)
        {
            switch (entry)
            {
                case ModuleEntry moduleEntry:
                    return new GenEntryDesignatorCommand<ModuleEntry>(moduleEntry);
                case ConnectionEntry connectionEntry:
                    return new GenEntryDesignatorCommand<ConnectionEntry>(connectionEntry);
            }
            throw new NotImplementedException($"{entry.GetType()}");
        }
    }

}
